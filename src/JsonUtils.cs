/*
 * Converts Unity colors and vectors to and from SimpleJSON nodes. Each SetVar overload replaces
 * the named child with a fresh object that holds one numeric field per component. The Get methods
 * read those same keys back, so a value written with SetVar(node, name, v) is restored by passing
 * node[name] to the matching getter.
 */
using SimpleJSON;
using UnityEngine;

public class JsonUtils
{
	public static void SetVar(JSONNode jsonObj, string name, Color color)
	{
		jsonObj [name] = new JSONObject();
		jsonObj [name] ["r"] = color.r;
		jsonObj [name] ["g"] = color.g;
		jsonObj [name] ["b"] = color.b;
		jsonObj [name] ["a"] = color.a;
	}

	public static void SetVar(JSONNode jsonObj, string name, Vector3 vector)
	{
		jsonObj [name] = new JSONObject();
		jsonObj [name] ["x"] = vector.x;
		jsonObj [name] ["y"] = vector.y;
		jsonObj [name] ["z"] = vector.z;
	}

	public static void SetVar(JSONNode jsonObj, string name, Vector2 vector)
	{
		jsonObj [name] = new JSONObject();
		jsonObj [name] ["x"] = vector.x;
		jsonObj [name] ["y"] = vector.y;
	}

	public static Color GetColor(JSONNode jsonObj)
	{
		float r = jsonObj ["r"];
		float g = jsonObj ["g"];
		float b = jsonObj ["b"];
		float a = jsonObj ["a"];
		return new Color (r, g, b, a);
	}

	public static Vector2 GetVector2(JSONNode jsonObj)
	{
		float x = jsonObj ["x"];
		float y = jsonObj ["y"];
		// The two-argument Vector3 gets z = 0 and converts implicitly to the Vector2 return type,
		// which keeps x and y.
		return new Vector3 (x, y);
	}

	public static Vector3 GetVector3(JSONNode jsonObj)
	{
		float x = jsonObj ["x"];
		float y = jsonObj ["y"];
		float z = jsonObj ["z"];
		return new Vector3 (x, y, z);
	}
}
