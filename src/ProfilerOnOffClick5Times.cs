/*
 * Counts taps within a time window and, once requiredClickCount is reached, flips
 * AppInfo.IsProfilerOn. It then shows or hides the listed objects to match and asks StartProfiler
 * to create or remove its canvas. At start, the objects are set from the current flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;

// Включает профайлер при 5-кратном нажатии в любом месте экрана
public class ProfilerOnOffClick5Times : MonoBehaviour, IPointerClickHandler
{
    public GameObject[] GameObjectsToOnOff;

    public int requiredClickCount = 5;
    public float clickTimeout = 5;
    private int clickCount = 0;

    private float startTime;

    // Use this for initialization
    void Start()
    {
        OnOffObjects();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // A series starts at its first tap; startTime is passed by ref to
        // MyUtils.IsTimeoutReached, which decides whether the series has expired.
        if (clickCount == 0)
        {
            startTime = Time.realtimeSinceStartup;
        }

        // On timeout, the count restarts at 0 and this tap is not counted, so the next tap opens a
        // new window.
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
            On5TimesClicked();
            // Resetting after the toggle means another full series is needed to toggle back.
            clickCount = 0;
        }
    }

    private void On5TimesClicked()
    {
        AppInfo.IsProfilerOn = !AppInfo.IsProfilerOn;
        Debug.Log("On5TimesClicked: " + AppInfo.IsProfilerOn);

        OnOffObjects();

        StartProfiler.ProfilerOnOff();
    }

    // вкл/выкл указанные объекты, в зависимости от IsProfilerOn
    private void OnOffObjects()
    {
        foreach (GameObject go in GameObjectsToOnOff)
        {
            // Null entries in the array are skipped.
            if (go) go.SetActive(AppInfo.IsProfilerOn);
        }
    }


}
