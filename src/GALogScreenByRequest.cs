using UnityEngine;

/// <summary>
/// Logs screenName through GA when LogScreenNow is called.
/// </summary>
public class GALogScreenByRequest : MonoBehaviour 
{

    public string screenName;
    /// <summary>
    /// Not read by this component.
    /// </summary>
    public bool addCurrentLevelNum = false;

    public void LogScreenNow()
    {
        GA.LogScreen(screenName);
    }
}
