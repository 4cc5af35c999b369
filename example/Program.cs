/*
 * Drives one run from the console: it takes a puzzle name from the first argument or the first
 * entry of PuzzleList.Names, and rejects a name not in that list. It then loads the main scene,
 * whose objects OnSceneLoaded builds as inactive canvases with their fields set, then activates.
 * Main finds that puzzle's menu item, stops if its lock is shown, calls PlayNow and checks for the
 * play scene through the static puzzleControl. It exits with 0 on success and 1 on each failure.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Unity's part: builds each scene when it loads, loads the main scene, runs frames, taps a menu item's
/// PlayNow unless its lock covers it and runs on into the play scene.
/// </summary>
public static class Program
{
	static PuzzleControl puzzleControl;

	public static int Main(string[] args)
	{
		string puzzleName = args.Length > 0 ? args[0] : PuzzleList.Names[0];
		if (Array.IndexOf(PuzzleList.Names, puzzleName) < 0)
		{
			Console.WriteLine("* Unknown puzzle: " + puzzleName + " (puzzles: " + string.Join(", ", PuzzleList.Names) + ")");
			return 1;
		}

		// Hooked before LoadScene, so loading the main scene already runs BuildMain; without it
		// the tag lookup below finds nothing.
		SceneManager.sceneLoaded += OnSceneLoaded;
		SceneManager.LoadScene((int)AppScenes.Scene_Main);
		Host.Frame();
		Host.Frames(3);

		// Index 0 throws when no object has the tag; BuildMain gives its canvas this tag. Passing
		// true also finds items under inactive objects.
		GameObject mainCanvas = GameObject.FindGameObjectsWithTag("Main Canvas")[0];
		MainMenuItem tapped = null;
		foreach (MainMenuItem item in mainCanvas.GetComponentsInChildren<MainMenuItem>(true))
		{
			Console.WriteLine("* Menu item " + item.puzzleName + ": lock " + (item.lockImage.gameObject.activeSelf ? "shown" : "hidden"));
			// BuildMain makes one item per entry of PuzzleList.Names with that puzzleName, and the
			// name was checked against that list above, so tapped ends up set.
			if (item.puzzleName == puzzleName)
			{
				tapped = item;
			}
		}
		if (tapped.lockImage.gameObject.activeSelf)
		{
			Console.WriteLine("* Locked in this edition: " + puzzleName);
			return 1;
		}
		Console.WriteLine("* Tap: PlayNow " + puzzleName);
		tapped.PlayNow();
		Host.Frames(2);

		// puzzleControl is set only in BuildPlay, so a missing object here means the play scene
		// was not built within the frames run after PlayNow.
		if (!puzzleControl)
		{
			Console.WriteLine("* No play scene");
			return 1;
		}
		// Counts only active pieces under the board; MakePuzzle activates each copy it makes, so
		// this equals the number of pieces it made.
		int pieces = puzzleControl.board.GetComponentsInChildren<PuzzlePart>().Length;
		Console.WriteLine("* Play scene: " + puzzleControl.PuzzleName + ", " + pieces + " pieces");
		return 0;
	}

	static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
	{
		if (scene.buildIndex == (int)AppScenes.Scene_Main)
		{
			BuildMain();
		}
		else if (scene.buildIndex == (int)AppScenes.Scene_Play)
		{
			BuildPlay();
		}
	}

	/// <summary>
	/// Under an inactive parent the components wake when the scene is activated, their fields set, as
	/// in a loaded scene.
	/// </summary>
	static GameObject Make(string name, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject(name, typeof(RectTransform));
		if (parent)
		{
			go.transform.SetParent(parent, false);
		}
		else
		{
			// Only a root is deactivated; children made under it are inactive in the hierarchy
			// too, so their Awake waits until the root's SetActive(true).
			go.SetActive(false);
		}
		foreach (Type type in components)
		{
			go.AddComponent(type);
		}
		return go;
	}

	/// <summary>
	/// A canvas the size of a 4:3 screen, inactive until its scene is built.
	/// </summary>
	static GameObject MakeCanvas()
	{
		GameObject canvas = Make("Canvas", null, typeof(Canvas));
		RectTransform rt = (RectTransform)canvas.transform;
		// With the default centred pivot, placing the centre at half the size, 512 and 384, puts
		// the lower-left corner at the world origin.
		rt.sizeDelta = new Vector2(1024, 768);
		rt.position = new Vector3(512, 384, 0);
		return canvas;
	}

	static void BuildMain()
	{
		GameObject canvas = MakeCanvas();
		canvas.tag = "Main Canvas";
		new GameObject("EventSystem", typeof(EventSystem));

		GameObject levelSelectGo = Make("LevelSelect", canvas.transform, typeof(ScrollRect), typeof(MyLevelSelect));
		RectTransform content = (RectTransform)Make("Content", levelSelectGo.transform).transform;
		levelSelectGo.GetComponent<ScrollRect>().content = content;

		Transform page = null;
		for (int i = 0; i < PuzzleList.Names.Length; i++)
		{
			// Three items per page: with the six names, i 0 to 2 go on Page-0 and i 3 to 5 on
			// Page-1, so two pages are logged.
			if (i % 3 == 0)
			{
				page = Make("Page-" + i / 3, content, typeof(TweenMenuPanel)).transform;
			}
			GameObject itemGo = Make(PuzzleList.Names[i], page, typeof(EasyTween), typeof(MenuItemStartTween), typeof(MainMenuItem));
			itemGo.GetComponent<EasyTween>().rectTransform = (RectTransform)itemGo.transform;
			MainMenuItem item = itemGo.GetComponent<MainMenuItem>();
			item.puzzleName = PuzzleList.Names[i];
			item.puzzleIcon = Make("Icon", itemGo.transform, typeof(Image)).GetComponent<Image>();
			item.lockImage = Make("Lock", itemGo.transform, typeof(Image)).GetComponent<Image>();
			item.isFree = i / 3 == 0;
			item.LoadImage();
		}

		MyLevelSelect levelSelect = levelSelectGo.GetComponent<MyLevelSelect>();
		levelSelect.btnLeft = Make("Left", canvas.transform, typeof(MyTweenButton)).GetComponent<MyTweenButton>();
		levelSelect.btnRight = Make("Right", canvas.transform, typeof(MyTweenButton)).GetComponent<MyTweenButton>();

		MainMenuPageSelector selector = Make("PageSelector", canvas.transform, typeof(ToggleGroup), typeof(MainMenuPageSelector)).GetComponent<MainMenuPageSelector>();
		selector.myLevelSelect = levelSelect;
		selector.pageSelectorPrefab = Host.Prefab("Toggle", typeof(RectTransform), typeof(Toggle)).GetComponent<Toggle>();

		new GameObject("Music", typeof(MyMusic));
		// Activated last, after every field above is set, so the components wake with their
		// references in place.
		canvas.SetActive(true);
		Console.WriteLine("* Main scene built: " + PuzzleList.Names.Length + " puzzles on " + content.childCount + " pages");
	}

	static void BuildPlay()
	{
		GameObject canvas = MakeCanvas();
		GameObject play = Make("PlayControl", canvas.transform, typeof(PlayControl));
		GameObject puzzle = Make("PuzzleControl", play.transform, typeof(PuzzleControl));
		puzzleControl = puzzle.GetComponent<PuzzleControl>();
		puzzleControl.background = Make("Background", puzzle.transform, typeof(Image)).GetComponent<Image>();
		puzzleControl.grid = Make("Grid", puzzle.transform, typeof(Image));
		puzzleControl.board = (RectTransform)Make("Board", puzzle.transform).transform;
		// The same size as the canvas; MakePuzzle sizes the pieces and Play scatters them by this
		// board's rect.
		puzzleControl.board.sizeDelta = new Vector2(1024, 768);
		puzzleControl.prefabPuzzlePart = Host.Prefab("Piece", typeof(RectTransform), typeof(Image), typeof(PuzzlePart), typeof(DragHandeler), typeof(CanDragPuzzlePart)).GetComponent<PuzzlePart>();
		canvas.SetActive(true);
		Console.WriteLine("* Play scene built");
	}
}
