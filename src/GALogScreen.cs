using UnityEngine;

/// <summary>
/// GA counterpart of FBALogScreen, but the screen is logged half a second after Start instead of
/// immediately.
/// </summary>
public class GALogScreen : MonoBehaviour 
{

    public string screenName;
    public bool addCurrentLevelNum = false;
    public bool addPurchaseState = false; // Добавлять ли к названию Free или Full (+0 сек по профайлеру)

    void Start()
    {
        // Invoke finds the method by name, so renaming doLogScreen silently stops logging.
        Invoke("doLogScreen", 0.5f); // задержка нужна, т.к. GA пока не проинициализировался
    }
	
    private void doLogScreen() 
    {
        string resScreenName = screenName;
        if (addPurchaseState) 
        {
            if (AppInfo.IsFullVersion) 
            {
                resScreenName += " FULL";
            }
        }
        // A component disabled or destroyed within the delay may never log.
        GA.LogScreen(resScreenName);
    }
}
