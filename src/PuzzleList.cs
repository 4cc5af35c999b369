/// <summary>
/// The puzzles in menu order: each name is a folder in Resources/Puzzles.
/// </summary>
public static class PuzzleList
{
  public static readonly string[] Names = { "panda", "lion", "giraffe", "elephant", "zebra", "fox" };

  /// <summary>
  /// The puzzle chosen in the menu, played in the play scene.
  /// </summary>
  public static string CurrentName;

  /// <summary>
  /// CurrentName's position in Names from 1, 0 when none is chosen.
  /// </summary>
  public static int CurrentIdx
  {
    get { return System.Array.IndexOf(Names, CurrentName) + 1; }
  }
}
