/*
 * Builds one toggle per level-select page and keeps the toggles and the current page in step in
 * both directions. Start replaces all children with fresh toggles in one ToggleGroup, then turns
 * on the toggle for the current page. A toggle switching on asks MyLevelSelect to select its page.
 * The onCurrentPageChanged event, subscribed only while this component is enabled, turns on the
 * matching toggle.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MainMenuPageSelector : MonoBehaviour {

    public MyLevelSelect myLevelSelect;
    public Toggle pageSelectorPrefab;

    /// <summary>
    /// Get returns the index of the first toggle that is on, or 0 if none is. Set turns on the
    /// toggle at that index and throws if the index is out of range.
    /// </summary>
    public int CurrentToggle {
        get {
            int retVal = 0;
            for (int i = 0; i < pageSelectors.Count; i++) {
                if (pageSelectors[i].isOn) {
                    retVal = i;
                    break;
                }
            }
            return retVal;
        }
        set {
            pageSelectors[value].isOn = true;
        }
    }

    public List<Toggle> pageSelectors;

    // Use this for initialization
    void Start() {
        MakeToggles();
        CurrentToggle = myLevelSelect.CurrentPageIdx;
    }

    void MakeToggles() {
        foreach (Transform t in transform) {
            // Destroy takes effect at the end of the frame, so the old children stay under the
            // transform until then.
            Destroy(t.gameObject);
        }

        ToggleGroup group = GetComponent<ToggleGroup>();

        pageSelectors = new List<Toggle>();
        for (int i = 0; i < myLevelSelect.PageCount; i++) {
            Toggle toggle = Instantiate(pageSelectorPrefab);
            toggle.transform.SetParent(transform);
            toggle.transform.localScale = new Vector3(1, 1, 1);
            toggle.name = "Toggle-" + i;
            toggle.group = group;
            toggle.onValueChanged.AddListener(OnToggleClicked);
            pageSelectors.Add(toggle);
        }
    }

    private void OnToggleClicked(bool isOn) {        
        if (isOn) {
            // The toggle switching off in the group also fires, with false, and is ignored here.
            myLevelSelect.SelectPage(CurrentToggle);
        }
    }

    void OnEnable() {
        myLevelSelect.onCurrentPageChanged.AddListener(OnCurrentPageChanged);
    }

    void OnDisable() {
        myLevelSelect.onCurrentPageChanged.RemoveListener(OnCurrentPageChanged);
    }

    void OnCurrentPageChanged() {
        // When this changes a toggle's state, OnToggleClicked fires and calls SelectPage with the
        // same index.
        CurrentToggle = myLevelSelect.CurrentPageIdx;
    }

}
