/*
 * Converts a puzzle's piece list to and from JSON with SimpleJSON. ToJson writes one object per
 * piece under the root key puzzlePartInfos, and FromJson reads the same keys back into new
 * PuzzlePartInfo entries, so the two methods must keep their key names in step.
 */
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// The pieces of one puzzle, as the editor (MaskProcessor) makes them and puzzle.json keeps them.
/// </summary>
[System.Serializable]
public class PuzzleInfo
{
  public List<PuzzlePartInfo> puzzlePartInfos = new List<PuzzlePartInfo>();


  public string ToJson()
  {
    JSONArray parts = new JSONArray();

    foreach (PuzzlePartInfo info in puzzlePartInfos)
    {
      JSONObject part = new JSONObject();
      JsonUtils.SetVar(part, "maskColor", info.maskColor);
      JsonUtils.SetVar(part, "maskPosLeftBottom", info.maskPosLeftBottom);
      JsonUtils.SetVar(part, "maskPosRightUp", info.maskPosRightUp);
      JsonUtils.SetVar(part, "puzzlePos", info.puzzlePos);
      JsonUtils.SetVar(part, "uv0", info.uv0);
      JsonUtils.SetVar(part, "uv1", info.uv1);
      // flexi is stored as a JSON boolean, unlike the vector and colour fields written through
      // JsonUtils.
      part["flexi"] = info.flexi;

      parts.Add(part);
    }

    JSONObject root = new JSONObject();
    root["puzzlePartInfos"] = parts;

    return root.ToString();
  }

  public static PuzzleInfo FromJson(string json)
  {
    PuzzleInfo puzzleInfo = new PuzzleInfo();

    JSONArray parts = JSONNode.Parse(json)["puzzlePartInfos"].AsArray;

    for (int i = 0; i < parts.Count; i++)
    {
      JSONNode part = parts[i];

      // The colour and the three positions go through the constructor; uv0, uv1 and flexi are set
      // afterwards.
      PuzzlePartInfo info = new PuzzlePartInfo(
        JsonUtils.GetColor(part["maskColor"]),
        JsonUtils.GetVector2(part["maskPosLeftBottom"]),
        JsonUtils.GetVector2(part["maskPosRightUp"]),
        JsonUtils.GetVector2(part["puzzlePos"]));
      info.uv0 = JsonUtils.GetVector2(part["uv0"]);
      info.uv1 = JsonUtils.GetVector2(part["uv1"]);
      // SimpleJSON's implicit conversion turns the node into a bool.
      info.flexi = part["flexi"];

      puzzleInfo.puzzlePartInfos.Add(info);
    }

    return puzzleInfo;
  }
}
