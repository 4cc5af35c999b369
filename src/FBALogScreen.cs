/*
 * On start, logs screenName through FBA.LogScreen, appending " FULL" only when addPurchaseState is
 * set and AppInfo.IsFullVersion is true.
 */
using UnityEngine;

public class FBALogScreen : MonoBehaviour 
{

    public string screenName;
    public bool addCurrentLevelNum = false;
    public bool addPurchaseState = false; // Добавлять ли к названию Free или Full (+0 сек по профайлеру)

    void Start()
    {
        doLogScreen();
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
        FBA.LogScreen(resScreenName);
    }
}
