/*
 * Menu entry for one puzzle: shows a lock unless the puzzle is free or the app is the full
 * version, loads its icon on request, and opens the play scene for it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuItem : MonoBehaviour {

    public string puzzleName;
    public Image puzzleIcon;
    public Image lockImage;
    public bool isFree = false;
    
    void Start()
    {
        if (lockImage)
            lockImage.gameObject.SetActive(!isFree && !AppInfo.CurrentAppInfo.isFullVersion);
    }

    public void LoadImage()
    {
        Texture2D texture = PuzzleControl.LoadPuzzleTexture(puzzleName);

        // The sprite spans the whole texture, with a centred pivot and 100 pixels per unit.
        puzzleIcon.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100);
    }

    void OnEnable ()

    {
	}



    public void PlayNow()
    {
        PuzzleList.CurrentName = puzzleName;

        AppSceneLoader.LoadSceneTransition(AppScenes.Scene_Play);

    }
}
