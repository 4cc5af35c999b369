using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The root of the play scene: plays the puzzle chosen in the menu.
/// </summary>
public class PlayControl : MonoBehaviour
{
  /// <summary>
  /// Raised when a puzzle is loaded.
  /// </summary>
  public UnityEvent onPageChanged;

  private PuzzleControl puzzleControl;


  public PuzzleControl GetPuzzleControl()
  {
    if (!puzzleControl)
    {
      puzzleControl = GetComponentInChildren<PuzzleControl>(true);
    }
    return puzzleControl;
  }

  void Start()
  {
    string puzzleName = string.IsNullOrEmpty(PuzzleList.CurrentName) ? PuzzleList.Names[0] : PuzzleList.CurrentName;

    GetPuzzleControl().Load(puzzleName);
    onPageChanged.Invoke();

    GetPuzzleControl().MakePuzzle();
    GetPuzzleControl().Play();
  }
}
