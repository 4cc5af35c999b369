using UnityEngine;

/// <summary>
/// MainMenu panel that should be updated in editor mode.
/// </summary>
[ExecuteInEditMode]
public class MainMenuPanel : MonoBehaviour {
}
