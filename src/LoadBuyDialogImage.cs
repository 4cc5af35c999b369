/*
 * On start, picks a Resources sprite path by app id and shows that sprite on the required Image
 * component.
 */
using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(Image))]
public class LoadBuyDialogImage : MonoBehaviour
{

	// Use this for initialization
	void Start () {
		string puzzleName = "Puzzles/fox/image";

		switch (AppInfo.Id)
		{
			// SafariPuzzles gets the panda image; every other id keeps the fox.
			case AppInfo.ID.SafariPuzzles:
				puzzleName =  "Puzzles/panda/image";

				break;
			default:
				puzzleName = "Puzzles/fox/image";

				break;
		}


		Sprite loadedSprite = Resources.Load<Sprite>(puzzleName);
		if (loadedSprite != null)
		{
			GetComponent<Image>().sprite = loadedSprite;
		}
		else
		{
			Debug.LogError("* Sprite not found: " + puzzleName);
		}
	}
	

}
