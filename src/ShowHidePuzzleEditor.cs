/*
 * Hides the listed objects at start and toggles them on or off after requiredClickCount taps,
 * seven by default, inside a timeout window.
 */
using UnityEngine;
using UnityEngine.EventSystems;

// Показывает/скрывает редактор пазлов при многократном нажатии в любом месте экрана
public class ShowHidePuzzleEditor : MonoBehaviour, IPointerClickHandler
{
    public GameObject[] GameObjectsToOnOff;

    public int requiredClickCount = 7;
    public float clickTimeout = 5;
    private int clickCount = 0;

    private float startTime;

    private bool isActive = false;

    #region Unity Methods

    // Use this for initialization
    void Start()
    {
        OnOffObjects(false);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (clickCount == 0)
        {
            startTime = Time.realtimeSinceStartup;
        }

        // startTime is passed by ref to MyUtils.IsTimeoutReached; on timeout the count resets and
        // this tap does not count.
        if (MyUtils.IsTimeoutReached(ref startTime, clickTimeout))
        {
            clickCount = 0;
        }
        else
        {
            clickCount++;
        }

        if (clickCount >= requiredClickCount)
        {
            // The toggle uses the stored isActive, so each completed series flips the objects:
            // seven counted taps show them, and another seven hide them.
            OnOffObjects(!isActive);
            clickCount = 0;
        }
    }

    public void OnOffObjects(bool isActive)
    {
        // The parameter shadows the field, so "this." is needed to store it.
        this.isActive = isActive;
        Debug.Log("OnOffObjects: " + isActive);

        // вкл/выкл указанные объекты, в зависимости от isActive
        foreach (GameObject go in GameObjectsToOnOff)
        {
            if (go) go.SetActive(isActive);
        }
    }

    #endregion

}
