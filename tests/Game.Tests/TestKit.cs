using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Shared set-up: a fresh engine stand-in for each test, the log it writes, and builders for scene objects.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly List<string> log = new List<string>();

	protected GameTest()
	{
		Host.Reset();
		InstalledApps.Clear();
		AdMan.crossPromoEnabled = false;
		BackKeyEvent.backKeyLevel = 0;
		PuzzleList.CurrentName = null;
		Application.logMessageReceived += OnLog;
	}

	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
	}

	void OnLog(string condition, string stackTrace, LogType type)
	{
		log.Add(condition);
	}

	protected bool Logged(string part)
	{
		return log.Exists(l => l.Contains(part));
	}

	protected int CountLogged(string part)
	{
		return log.FindAll(l => l.Contains(part)).Count;
	}

	/// <summary>A UI object (RectTransform) with the given components, under parent.</summary>
	protected static GameObject Ui(string name, Transform parent = null, params Type[] components)
	{
		GameObject go = new GameObject(name, typeof(RectTransform));
		if (parent != null)
			go.transform.SetParent(parent, false);
		foreach (Type c in components)
			go.AddComponent(c);
		return go;
	}

	protected static T Ui<T>(string name, Transform parent = null) where T : Component
	{
		return Ui(name, parent, typeof(T)).GetComponent<T>();
	}

	/// <summary>The "Main Canvas" of a w x h screen, centred on it as an overlay canvas is.</summary>
	protected static Canvas MainCanvas(float w = 1024, float h = 768)
	{
		Canvas canvas = Ui<Canvas>("Main Canvas");
		canvas.tag = "Main Canvas";
		RectTransform rt = (RectTransform)canvas.transform;
		rt.sizeDelta = new Vector2(w, h);
		rt.position = new Vector3(w / 2, h / 2, 0);
		return canvas;
	}

	/// <summary>A popup prefab asset (UI, with MyPopup and the given components).</summary>
	protected static GameObject PopupPrefab(string name, params Type[] components)
	{
		GameObject go = Host.Prefab(name, typeof(RectTransform), typeof(MyPopup));
		foreach (Type c in components)
			go.AddComponent(c);
		return go;
	}

	protected static PointerEventData Pointer(float x, float y)
	{
		return new PointerEventData(null) { position = new Vector2(x, y), pressPosition = new Vector2(x, y) };
	}

	protected static AudioClip Clip(string name)
	{
		return AudioClip.Create(name, 1, 1, 44100, false);
	}

	protected static void Frames(float seconds)
	{
		Host.Frames(seconds);
	}

	/// <summary>Sets a private static of a game class, as a new process would have it.</summary>
	protected static void SetStatic(Type type, string field, object value)
	{
		type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(null, value);
	}

	protected static T Call<T>(object target, string method)
	{
		return (T)target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, null);
	}
}
