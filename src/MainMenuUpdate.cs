using UnityEngine;

/// <summary>
/// MainMenuPanel that should be updated in editor mode.
/// </summary>
[ExecuteInEditMode]
public class MainMenuUpdate : MonoBehaviour {

   /// <summary>
   /// Assigned in the inspector and kept with the editor-run component.
   /// </summary>
   public GameObject contentRoot;

}
