/*
 * Holds one puzzle in the play scene. Load reads the image, the mask and an optional puzzle.json
 * from Resources; MakePuzzle cuts one piece per PuzzlePartInfo and sizes it against the board;
 * Play scatters the pieces, in the order PlayControl.Start calls them. The Update methods copy
 * piece state back into puzzleInfo, which Save writes out.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The puzzle in the play scene: loads a puzzle from Resources/Puzzles/<name>, makes its pieces
/// and scatters them over the board.
/// </summary>
public class PuzzleControl : MonoBehaviour
{
  public PuzzlePart prefabPuzzlePart;

  /// <summary>
  /// Parent of the pieces; this object when unset.
  /// </summary>
  public RectTransform board;
  public GameObject grid;
  public Image background;

  public string PuzzleName;
  public Texture2D puzzleImage;
  public Texture2D puzzleMask;
  public PuzzleInfo puzzleInfo = new PuzzleInfo();

  public bool isEditMode;

  private List<PuzzlePart> parts = new List<PuzzlePart>();

  private bool showGrid;

  public bool ShowGrid
  {
    get {
      return showGrid;
    }
    set {
      showGrid = value;
      if (grid)
      {
        grid.SetActive(showGrid);
      }
    }
  }

  private RectTransform Board
  {
    get {
      return board ? board : (RectTransform)transform;
    }
  }


  void Start()
  {
    // The settings are read once here, so later changes reach this scene only when ShowGrid or
    // background.enabled is set again.
    ShowGrid = AppSettings.ShowPuzzleGrid;

    if (background)
    {
      background.enabled = AppSettings.ShowPuzzleBackground;
    }
  }

  public static Texture2D LoadPuzzleTexture(string name)
  {
    return Resources.Load<Texture2D>("Puzzles/" + name + "/image");
  }

  public void Load(string aName)
  {
    Debug.Log("* PuzzleControl.Load: " + aName);

    PuzzleName = aName;
    puzzleImage = LoadPuzzleTexture(aName);
    puzzleMask = Resources.Load<Texture2D>("Puzzles/" + aName + "/mask");

    if (!puzzleImage || !puzzleMask)
    {
      Debug.LogError("* PuzzleControl.Load: no image or mask for " + aName);
    }

    TextAsset puzzleText = Resources.Load<TextAsset>("Puzzles/" + aName + "/puzzle");
    // Without puzzle.json the info is empty, so MakePuzzle makes no pieces.
    puzzleInfo = puzzleText ? PuzzleInfo.FromJson(puzzleText.text) : new PuzzleInfo();

    if (background && puzzleImage)
    {
      background.sprite = Sprite.Create(puzzleImage, new Rect(0, 0, puzzleImage.width, puzzleImage.height), new Vector2(0.5f, 0.5f), 100);
    }
  }

  /// <summary>
  /// Writes puzzle.json into the project's Resources, where Load finds it.
  /// </summary>
  public void Save()
  {
    // In the editor, Application.dataPath is the Assets folder, so the file lands where
    // Resources.Load finds it as Puzzles/<name>/puzzle.
    string folder = Application.dataPath + "/Resources/Puzzles/" + PuzzleName;
    Directory.CreateDirectory(folder);

    string path = folder + "/puzzle.json";
    File.WriteAllText(path, puzzleInfo.ToJson());

    Debug.Log("* PuzzleControl.Save: " + path);
  }

  public void MakePuzzle()
  {
    // Removes the pieces from an earlier call first, so repeated calls do not pile up copies;
    // Destroy takes effect at the end of the frame.
    foreach (PuzzlePart part in parts)
    {
      if (part)
      {
        Destroy(part.gameObject);
      }
    }
    parts.Clear();

    Rect boardRect = Board.rect;

    foreach (PuzzlePartInfo info in puzzleInfo.puzzlePartInfos)
    {
      PuzzlePart part = Instantiate(prefabPuzzlePart);
      part.gameObject.SetActive(true);
      part.transform.SetParent(Board, false);

      Vector2 lb = info.maskPosLeftBottom;
      Vector2 ru = info.maskPosRightUp;

      // Mask bounds are fractions, so the same bounds cut the image and size the piece on the
      // board.
      Rect imageRect = new Rect(lb.x * puzzleImage.width, lb.y * puzzleImage.height,
                                (ru.x - lb.x) * puzzleImage.width, (ru.y - lb.y) * puzzleImage.height);
      // Example: bounds (0.25, 0.5) to (0.5, 0.75) on an 800 by 600 image cut the rect at 200,
      // 300, sized 200 by 150; on the 1024 by 768 board the piece becomes 256 by 192.
      part.GetComponent<Image>().sprite = Sprite.Create(puzzleImage, imageRect, new Vector2(0.5f, 0.5f), 100);

      RectTransform rt = (RectTransform)part.transform;
      rt.sizeDelta = new Vector2((ru.x - lb.x) * boardRect.width, (ru.y - lb.y) * boardRect.height);
      rt.anchoredPosition = info.puzzlePos;

      part.puzzlePartInfo = info;
      part.flexi = info.flexi;

      parts.Add(part);
    }

    Debug.Log("* MakePuzzle: " + parts.Count + " pieces");
  }

  public void Play()
  {
    Rect boardRect = Board.rect;

    // Each coordinate is drawn across the board rect, which is relative to its pivot: for a
    // 1024-wide board with a centred pivot, x falls between -512 and 512.
    foreach (PuzzlePart part in parts)
    {
      ((RectTransform)part.transform).anchoredPosition = new Vector2(
        Random.Range(boardRect.x, boardRect.x + boardRect.width),
        Random.Range(boardRect.y, boardRect.y + boardRect.height));
    }
  }

  public float GetCanvasAspect()
  {
    RectTransform canvasRect = (RectTransform)GetComponentInParent<Canvas>().transform;
    // Uses the size of the nearest parent Canvas; for a 1024 by 768 canvas this is about 1.33.
    return canvasRect.sizeDelta.x / canvasRect.sizeDelta.y;
  }

  public void UpdatePuzzlePartPositions()
  {
    foreach (PuzzlePart part in parts)
    {
      // Copies each piece's current place back, so Save stores the layout as arranged.
      part.puzzlePartInfo.puzzlePos = ((RectTransform)part.transform).anchoredPosition;
    }
  }

  public void UpdatePuzzlePartFlexiState()
  {
    foreach (PuzzlePart part in parts)
    {
      part.puzzlePartInfo.flexi = part.flexi;
    }
  }
}
