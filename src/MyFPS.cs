using UnityEngine;
using UnityEngine.UI;

public class MyFPS : MonoBehaviour
{
	float updateInterval = 0.5f;
	Text t;
    float accum = 0; // FPS accumulated over the interval
    float frames = 0; // Frames drawn over the interval
    float timeleft; // Left time for current interval

    // Use this for initialization
    void Start()
    {
		t = GetComponent<Text>();
        timeleft = updateInterval;
    }

    // Update is called once per frame
    void Update()
    {
        timeleft -= Time.deltaTime;
        // Each frame's rate is timeScale over deltaTime, so a paused game (timeScale 0) reports 0.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
			// Shows the mean per-frame rate over roughly half a second, without decimals.
			if(t) t.text = string.Empty + (accum / frames).ToString("f0");
            timeleft = updateInterval;
            accum = frames = 0.0f;
        }
    }
}
