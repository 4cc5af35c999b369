using UnityEngine;

/// <summary>
/// Logs screenName through GA when the object is destroyed.
/// </summary>
public class GALogScreenOnDestroy : MonoBehaviour 
{
    public string screenName;
    public bool addCurrentLevelNum = false;
    /// <summary>
    /// Not read by this component.
    /// </summary>
    public bool addPurchaseState = false; // Добавлять ли к названию Free или Full (+0 сек по профайлеру)

    void OnDestroy()
    {
        doLogScreen();
    }
	
    private void doLogScreen() 
    {
        GA.LogScreen(screenName);
    }
}
