using UnityEngine;

/// <summary>
/// Intended to log on destruction, but doLogScreen only writes an error each time the object is
/// destroyed.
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
        Debug.LogError("* doLogScreen() - not implemented");
    }
}
