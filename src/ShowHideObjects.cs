/*
 * Shows or hides a set of objects together, starting from showObjects; the parameterless
 * OnOffObjects flips the stored state.
 */
using UnityEngine;

public class ShowHideObjects : MonoBehaviour
{
    public KeyCode hotKey = KeyCode.None;
    public bool showObjects = false;
    
    public GameObject[] GameObjectsToOnOff;

    // Use this for initialization
    void Start()
    {
        OnOffObjects(showObjects);
    }

    public void OnOffObjects()
    {
        OnOffObjects(!showObjects);
    }

    public void OnOffObjects(bool mShowObjects)
    {
        // The state is stored before it is applied, so the next parameterless call inverts it.
        showObjects = mShowObjects;
        Debug.Log("OnOffObjects: " + mShowObjects);

        foreach (GameObject go in GameObjectsToOnOff)
        {
            if (go) go.SetActive(mShowObjects);
        }
    }


}
