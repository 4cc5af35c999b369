using UnityEngine;

/// <summary>
/// LogScreenNow only reports an error; nothing is sent.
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
        Debug.LogError("* LogScreenNow() - not implemented");
    }
}
