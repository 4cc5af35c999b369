/*
 * On start, shows the operating system name and the device model on two lines in an optional Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugPanel : MonoBehaviour
{
    public Text panelText;

    // Use this for initialization
    private void Start ()
    {
        if (panelText)
        {
            panelText.text = SystemInfo.operatingSystem + "\n" + MyUtils.GetDeviceModel();
        }
    }	
}
