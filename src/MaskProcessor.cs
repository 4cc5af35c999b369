/*
 * Builds per-piece bounding boxes from a colour-coded puzzle mask and stores them on the current
 * puzzle. The scan samples the mask on a grid to collect each distinct non-white colour whose cell
 * has four equal corners. It then walks every pixel to grow each colour's normalised box and pads
 * each box by two texels. The other public methods forward to the PuzzleControl reached through
 * the parent PlayControl, which Start fetches, so Start must run before any of them.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


/// <summary>
/// Bounds are in 0..1 texture coordinates; the three-argument constructor leaves puzzlePos, uv0 and
/// uv1 at zero.
/// </summary>
[System.Serializable]
public class PuzzlePartInfo
{
  public Color maskColor;
  public Vector2 maskPosLeftBottom;  //0..1 например Vector2(0.1, 0.12)
  public Vector2 maskPosRightUp;
  public Vector2 puzzlePos;
  public Vector2 uv0;
  public Vector2 uv1;
  public bool  flexi = false;

  public PuzzlePartInfo(Color aMaskColor, Vector2 aMaskPosLeftBottom, Vector2 aMaskPosRightUp, Vector2 aPuzzlePos)
  {
    maskColor = aMaskColor;
    maskPosLeftBottom = aMaskPosLeftBottom;
    maskPosRightUp = aMaskPosRightUp;
    puzzlePos = aPuzzlePos;
  }

  public PuzzlePartInfo(Color aMaskColor, Vector2 aMaskPosLeftBottom, Vector2 aMaskPosRightUp)
  {
    maskColor = aMaskColor;
    maskPosLeftBottom = aMaskPosLeftBottom;
    maskPosRightUp = aMaskPosRightUp;
  }
}

public class MaskProcessor : MonoBehaviour 
{
  
  public PuzzlePart prefabPuzzlePart;
  public InputField puzzleName;

  /// <summary>
  /// Replaced by each scan; ApplyMask hands this same list instance to the puzzle info.
  /// </summary>
  public List <PuzzlePartInfo> maskInfo;   // результат работы MaskProcessor


  [Range(0, 100), Tooltip("Размер сетки для определения цветов, 0 = 0.1%, 100 = 10% от разрешения маски")]
  public float gridSize = 10;


  private PlayControl playControl;

  private PuzzleControl puzzleControl {
    get {
      return playControl.GetPuzzleControl ();
    }
  }

  public bool isEditMode {
    get {
      return puzzleControl.isEditMode;
    }
    set {
      puzzleControl.isEditMode = value;
    }
  }

  public bool ShowGrid
  {
    get {
      return puzzleControl.ShowGrid;
    }
    set {
      puzzleControl.ShowGrid = value;
    }
  }


  

	// Use this for initialization
	void Start () 
  {
    playControl = GetComponentInParent<PlayControl>();

    playControl.onPageChanged.AddListener(OnPageChanged);

    OnPageChanged();
	}

  private void OnPageChanged()
  {
    puzzleName.text = puzzleControl.PuzzleName;
  }


  bool CompareColors(Color color1, Color color2)
  {
    return color1 == color2;
  }


  void ScanMaskForColors()
  {
    maskInfo = new List<PuzzlePartInfo>();


    Texture2D mask = puzzleControl.puzzleMask;

    // A gridSize of 10 gives a step of 0.01 of the texture per axis; clamping to 1..100 keeps the
    // step from reaching zero.
    float gridResolution = Mathf.Clamp(gridSize, 1, 100)/1000.0f;

    //находим белые пятна на где цвета не белые (тоже для определения нажатия в альфа канал)
    for (float ry = 0.0f; ry < 1.0f-gridResolution; ry += gridResolution)
    {
      for (float rx = 0.0f; rx < 1.0f-gridResolution; rx += gridResolution)
      {
        Color col_00 = mask.GetPixelBilinear(rx, ry);

        if (col_00 == Color.white) 
        {
          continue;
        }
        
        Color col_10 = mask.GetPixelBilinear(rx+gridResolution, ry);
        Color col_01 = mask.GetPixelBilinear(rx, ry+gridResolution);
        Color col_11 = mask.GetPixelBilinear(rx+gridResolution, ry+gridResolution);

        // A colour counts only where all four corners of a cell match, which skips cells that
        // straddle a border between pieces.
        if ((col_00 == col_10) && (col_00== col_01) && (col_00== col_11))
        { 
          //проверим что такого цвета еще нет
          bool this_color_found = false;

          // Each colour is added once, at the first cell found.
          for (int i = 0; i < maskInfo.Count; i++)
          {
            var data = maskInfo[i];
            if (col_00 == data.maskColor)
            {
              this_color_found = true;
              break;
            }
          }

          if (!this_color_found)
          {
            // The seed box is this one cell; the pixel pass below only widens it.
            PuzzlePartInfo newData = new PuzzlePartInfo(col_00, new Vector2(rx, ry), new Vector2(rx+gridResolution, ry+gridResolution));

            maskInfo.Add(newData);
          }

        }
      }
    }

    int err_cnt = 0;

    int resolutionX = mask.width;
    int resolutionY = mask.height;

    //1. Обработем всю первоначальную MASK
    for (int y = 0; y < resolutionY; y++)
    {
      for (int x = 0; x < resolutionX; x++)
      {
        Color c = mask.GetPixel(x, y);


        bool this_color_found = false;

        for (int i = 0; i < maskInfo.Count; i++)
        {
          // PuzzlePartInfo is a class, so widening data here updates the entry in maskInfo.
          var data = maskInfo[i];

          if (CompareColors(c, data.maskColor))
          {
            // Box edges are pixel edges: pixel x=3 in a width of 100 covers 0.03 to 0.04.
            data.maskPosLeftBottom.x = Mathf.Min((float)x / resolutionX, data.maskPosLeftBottom.x);
            data.maskPosLeftBottom.y = Mathf.Min((float)y / resolutionY, data.maskPosLeftBottom.y);

            data.maskPosRightUp.x = Mathf.Max((float)(x + 1) / resolutionX, data.maskPosRightUp.x);
            data.maskPosRightUp.y = Mathf.Max((float)(y + 1) / resolutionY, data.maskPosRightUp.y);

            this_color_found = true;
            break;
          }
        }

        if (!this_color_found)
        {
          if (c != Color.white)
          {
            // Only the first ten unmatched non-white pixels are logged, with y printed flipped to
            // count from the top.
            if (err_cnt++ < 10)
            {
              Debug.LogError("* Not found color:" + c + " x:" + x + " y:" + (resolutionY - y));
            }
          }
        }
      }
    }

    //увеличиваем размер маски в 2 раза текселя, для определения прикосновения мышкой к маске
    float addSize = 1.0f/mask.width * 2.0f;

    // The padding is two texel widths based on the width for both axes; with a 512-wide mask each
    // side grows by about 0.0039, clamped to 0..1.
    for (int i = 0; i < maskInfo.Count; i++)
    {
      var data = maskInfo[i];
      data.maskPosLeftBottom = new Vector2(
        Mathf.Clamp01(data.maskPosLeftBottom.x - addSize), 
        Mathf.Clamp01(data.maskPosLeftBottom.y - addSize));

      data.maskPosRightUp = new Vector2(
        Mathf.Clamp01(data.maskPosRightUp.x + addSize), 
        Mathf.Clamp01(data.maskPosRightUp.y + addSize));
    }
  }


  /// <summary>
  /// Order matters: ApplyMask publishes whatever maskInfo holds, so it must follow the scan.
  /// </summary>
  public void ProcessMask()
  {
    ScanMaskForColors();
    ApplyMask();
  }

  public void MakePuzzle()
  {
    puzzleControl.MakePuzzle();
  }


  public void Play()
  {
    puzzleControl.Play();
  }
    
  public void UpdatePositions()
  {
    float aspect = puzzleControl.GetCanvasAspect();


    // Only aspect ratios between 1.3 and 1.4 or between 1.9 and 2.2 are accepted (4:3 at 1.33
    // passes, 16:9 at 1.78 does not); any other ratio shows a dialog and throws before Save runs.
    if( (aspect > 1.3f && aspect < 1.4f) ||
    (aspect > 1.9f && aspect < 2.2f)  )
    {
      puzzleControl.UpdatePuzzlePartPositions ();
    }
    else
    {
      MyUtils.DisplayEditorDialog("Error", "UpdatePositions(), Incorrect aspect:" + aspect, "OK");
      throw new System.Exception("UpdatePositions(), Incorrect aspect:" + aspect);
    }

    Save();
  }

  public void UpdatePuzzlePartFlexiState()
  {
    puzzleControl.UpdatePuzzlePartFlexiState ();
    Save ();
  }


  public void ApplyMask()
  {
    puzzleControl.puzzleInfo.puzzlePartInfos = maskInfo;
    Save();
  }

  public void Save()
  {
    puzzleControl.Save();
  }

  public void Load()
  {
    // Loads by the name typed in the input field, which OnPageChanged refills from the current
    // puzzle.
    puzzleControl.Load ( puzzleName.text);
  }


}
