/*
 * Keeps one profiler canvas alive across scene loads while AppInfo.IsProfilerOn is set, and
 * destroys it when the flag is off. The first StartProfiler to start becomes the static reference
 * whose profilerCanvas prefab the static ProfilerOnOff uses.
 */
using UnityEngine;

public class StartProfiler : MonoBehaviour 
{
    public Canvas profilerCanvas;
    private static Canvas currentProfilerCanvas;

    private static StartProfiler startProfiler;

	// Use this for initialization
	void Start () 
    {
        if (startProfiler == null)
        {
            startProfiler = this;
        }

        ProfilerOnOff();
	}
	
    public static void ProfilerOnOff()
    {
        // ProfilerOnOff reads startProfiler, so it must run after some StartProfiler has started.
        if (AppInfo.IsProfilerOn && startProfiler.profilerCanvas)
        {
            if (!currentProfilerCanvas)
            {
                // The copy is kept in a static field and marked DontDestroyOnLoad, so a later call
                // only logs and creates no duplicate.
                currentProfilerCanvas = GameObject.Instantiate(startProfiler.profilerCanvas);
                DontDestroyOnLoad(currentProfilerCanvas);
                Debug.Log("Create ProfilerCanvas:" + currentProfilerCanvas);
            }
            else
            {
                Debug.Log("currentProfilerCanvas already exists:" + currentProfilerCanvas);
            }
        }
        else if (currentProfilerCanvas)
        {
            Debug.Log("DestroyObject(currentProfilerCanvas);");
            DestroyObject(currentProfilerCanvas.gameObject);
        }

    }

    public void ProfilerOff()
    {
        // The flag is cleared first so that ProfilerOnOff takes the destroy branch.
        AppInfo.IsProfilerOn = false;
        ProfilerOnOff();
    }

}
