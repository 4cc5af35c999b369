/*
 * Logs a block of device and graphics capabilities from SystemInfo once at Start. It also offers a
 * static check for one device model, which matches substrings in the model name and the graphics
 * device name.
 */
using UnityEngine;

public class MySysInfo : MonoBehaviour
{
	void Start()
	{
		Debug.Log ("* ================= SYSINFO ===================");

		L ("* Device Model", SystemInfo.deviceModel);
		L ("* Device Name", SystemInfo.deviceName);
		L ("* graphicsDeviceName", SystemInfo.graphicsDeviceName);
		// Numeric and bool values are turned into strings by concatenating them with an empty
		// string.
		L ("* maxTextureSize", string.Empty + SystemInfo.maxTextureSize);
		L ("* processorType", string.Empty + SystemInfo.processorType);
		L ("* supportedRenderTargetCount", string.Empty + SystemInfo.supportedRenderTargetCount);
		L ("* graphicsMultiThreaded", string.Empty + SystemInfo.graphicsMultiThreaded);
		L ("* graphicsShaderLevel", string.Empty + SystemInfo.graphicsShaderLevel);
		L ("* graphicsMemorySize", string.Empty + SystemInfo.graphicsMemorySize);
		L ("* systemMemorySize", string.Empty + SystemInfo.systemMemorySize);
		Debug.Log ("* =============================================");
	}

	void L(string sname, string svalue)
	{
		Debug.Log (sname + ": " + svalue);
	}

	public static bool IsNexus7_2012()
	{
		// Both substrings must appear, and Indexof(string) matches them case-sensitively using the
		// current culture.
		return SystemInfo.deviceModel.IndexOf ("Nexus 7") >= 0 && (SystemInfo.graphicsDeviceName.IndexOf ("Tegra 3") >= 0);
	}
}
