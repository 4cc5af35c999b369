// Stand-in for the Unity engine: the player loop. Tests and the start call Frame to run a frame and Reset to clear everything.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float due;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int frame;
			public float resumeAt;
		}

		class Doomed
		{
			public Object target;
			public float due;
		}

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		static readonly List<Component> toStart = new List<Component>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Doomed> doomed = new List<Doomed>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int sceneToLoad = -1;
		static float fixedTimeDue;

		/// <summary>
		/// One frame of dt seconds: pending Start, FixedUpdate once for each whole fixedDeltaTime passed, Update,
		/// due Invokes and coroutines, LateUpdate, then destroys and a requested scene load.
		/// </summary>
		public static void Frame(float dt = 1f / 60f)
		{
			Time.Advance(dt);
			RunStarts();
			// Every whole fixedDeltaTime in dt gets its own FixedUpdate, with no cap, whereas
			// Unity limits a frame's catch-up by Time.maximumDeltaTime. For example, dt 0.05 with
			// fixedDeltaTime 0.02 runs two steps and carries 0.01 into the next frame.
			for (fixedTimeDue += Time.deltaTime; fixedTimeDue >= Time.fixedDeltaTime - 1e-5f; fixedTimeDue -= Time.fixedDeltaTime)
				Broadcast("FixedUpdate");
			Broadcast("Update");
			RunInvokes();
			RunRoutines();
			Broadcast("LateUpdate");
			Input.EndFrame();
			RunDestroys();
			LoadRequestedScene();
		}

		public static void Frames(float seconds, float dt = 1f / 60f)
		{
			for (float t = 0; t < seconds - dt / 2; t += dt)
				Frame(dt);
		}

		/// <summary>
		/// Destroys every object (OnDisable and OnDestroy run) and clears time, settings, input and the scene.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null)
					DestroyNow(go);
			objects.Clear();
			kept.Clear();
			toStart.Clear();
			invokes.Clear();
			routines.Clear();
			doomed.Clear();
			sceneToLoad = -1;
			fixedTimeDue = 0;
			SceneManager.Reset();
			Time.Reset();
			PlayerPrefs.Reset();
			RemoteSettings.Reset();
			Input.Reset();
			Application.Reset();
			Screen.Reset();
			EventSystems.EventSystem.Reset();
		}

		/// <summary>
		/// A prefab asset: never in the scene (no messages, not found by tag), while its clones are.
		/// </summary>
		public static GameObject Prefab(string name, params Type[] components)
		{
			GameObject go = new GameObject(name, new Transform());
			go.isAsset = true;
			foreach (Type type in components)
				go.AddComponent(type);
			return go;
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		internal static GameObject[] FindWithTag(string tag)
		{
			// A tag that no active object carries gives an empty array here, unlike Unity, which
			// throws when the tag is not defined in its tag list.
			return objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m))
				return m;
			for (Type t = type; m == null && t != typeof(Component); t = t.BaseType)
				m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			methods[key] = m;
			return m;
		}

		/// <summary>
		/// Calls the named message, private too, on the component; false when it has none.
		/// </summary>
		internal static bool Call(Component c, string name)
		{
			MethodInfo m = FindMethod(c.GetType(), name);
			if (m == null)
				return false;
			try {
				IEnumerator routine = m.Invoke(c, null) as IEnumerator;
				if (routine != null && c is MonoBehaviour)
					StartCoroutine((MonoBehaviour)c, routine);
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException);
			}
			return true;
		}

		internal static void Awake(Component c)
		{
			c.awakened = true;
			Call(c, "Awake");
			Behaviour b = c as Behaviour;
			if (b != null && b.enabled && c.gameObject.activeInHierarchy && !c.destroyed)
				Call(c, "OnEnable");
			if (c is MonoBehaviour)
				toStart.Add(c);
		}

		internal static void ActivationChanged(GameObject go, bool active)
		{
			foreach (Component c in go.components.ToArray()) {
				if (go.activeInHierarchy != active)
					return;
				if (c.destroyed)
					continue;
				Behaviour b = c as Behaviour;
				if (active) {
					if (!c.awakened)
						Awake(c);
					else if (b != null && b.enabled)
						Call(c, "OnEnable");
				} else if (c.awakened) {
					if (b != null && b.enabled)
						Call(c, "OnDisable");
					if (c is MonoBehaviour)
						StopCoroutines((MonoBehaviour)c);
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf && go.activeInHierarchy == active)
					ActivationChanged(child.gameObject, active);
		}

		static void RunStarts()
		{
			for (int i = 0; i < toStart.Count; i++) {
				Behaviour b = (Behaviour)toStart[i];
				if (b.destroyed) {
					toStart.RemoveAt(i--);
				} else if (b.enabled && b.gameObject.activeInHierarchy) {
					toStart.RemoveAt(i--);
					b.started = true;
					Call(b, "Start");
				}
			}
		}

		static void Broadcast(string message)
		{
			foreach (GameObject go in objects.ToArray()) {
				if (go.destroyed || !go.activeInHierarchy)
					continue;
				foreach (Component c in go.components.ToArray()) {
					Behaviour b = c as Behaviour;
					if (b != null && b.started && b.enabled && !b.destroyed && go.activeInHierarchy)
						Call(b, message);
				}
			}
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float time)
		{
			invokes.Add(new Invocation { target = target, method = method, due = Time.time + time });
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray()) {
				if (i.target.destroyed) {
					invokes.Remove(i);
				} else if (i.due <= Time.time + 1e-5f) {
					invokes.Remove(i);
					if (!Call(i.target, i.method))
						Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
				}
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			if (!owner.gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Routine r = new Routine { owner = owner, steps = steps };
			if (Step(r))
				routines.Add(r);
			// The returned handle is not linked to the routine, while in Unity it identifies that
			// coroutine so it can be stopped or yielded on.
			return new Coroutine();
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			routines.RemoveAll(r => r.owner == (object)owner);
		}

		static bool Step(Routine r)
		{
			try {
				if (!r.steps.MoveNext())
					return false;
			} catch (Exception e) {
				Debug.LogException(e);
				return false;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.frame = Time.frameCount;
			// Only WaitForSeconds delays a routine. Any other yielded value, a Coroutine or
			// WaitForEndOfFrame included, resumes it on the next frame, whereas Unity waits for
			// the nested coroutine to finish or for the end of the frame.
			r.resumeAt = wait != null ? Time.time + wait.seconds : float.MinValue;
			return true;
		}

		static void RunRoutines()
		{
			foreach (Routine r in routines.ToArray()) {
				if (!routines.Contains(r))
					continue;
				if (r.owner.destroyed)
					routines.Remove(r);
				else if (r.frame < Time.frameCount && r.resumeAt <= Time.time + 1e-5f && !Step(r))
					routines.Remove(r);
			}
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (obj)
				doomed.Add(new Doomed { target = obj, due = Time.time + delay });
		}

		static void RunDestroys()
		{
			foreach (Doomed d in doomed.ToArray()) {
				if (d.due <= Time.time + 1e-5f) {
					doomed.Remove(d);
					DestroyNow(d.target);
				}
			}
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			if (go != null) {
				if (go.activeInHierarchy)
					ActivationChanged(go, false);
				DestroyTree(go);
				if (go.transform.parent != null)
					go.transform.parent.children.Remove(go.transform);
			} else if (!(obj is Transform)) {
				Component c = (Component)obj;
				Behaviour b = c as Behaviour;
				if (c.awakened && b != null && b.enabled && c.gameObject.activeInHierarchy)
					Call(c, "OnDisable");
				if (c.awakened)
					Call(c, "OnDestroy");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) {
				if (c.awakened)
					Call(c, "OnDestroy");
				c.destroyed = true;
			}
			go.destroyed = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children.ToArray())
				DestroyTree(child.gameObject);
		}

		internal static void Keep(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : (GameObject)target;
			// A child is kept by keeping its root, so the whole tree survives, unlike Unity, which
			// warns that DontDestroyOnLoad works only on root objects and does not keep the child.
			while (go.transform.parent != null)
				go = go.transform.parent.gameObject;
			kept.Add(go);
		}

		internal static void RequestScene(int buildIndex)
		{
			sceneToLoad = buildIndex;
		}

		static void LoadRequestedScene()
		{
			if (sceneToLoad < 0)
				return;
			int buildIndex = sceneToLoad;
			sceneToLoad = -1;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !kept.Contains(go))
					DestroyNow(go);
			SceneManager.Loaded(buildIndex);
		}

		/// <summary>
		/// Unity's serializer leaves no serialized field null: strings, arrays, lists and serializable classes get a value.
		/// </summary>
		internal static void InitSerializedFields(Component c)
		{
			foreach (FieldInfo f in SerializedFields(c.GetType(), false)) {
				Type type = f.FieldType;
				if (f.GetValue(c) != null || typeof(Object).IsAssignableFrom(type) || typeof(Delegate).IsAssignableFrom(type))
					continue;
				if (type == typeof(string))
					f.SetValue(c, string.Empty);
				else if (type.IsArray)
					f.SetValue(c, Array.CreateInstance(type.GetElementType(), 0));
				else if ((type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) || (type.IsDefined(typeof(SerializableAttribute), false) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null))
					f.SetValue(c, Activator.CreateInstance(type));
			}
		}

		static List<FieldInfo> SerializedFields(Type type, bool allOfEngine)
		{
			List<FieldInfo> fields = new List<FieldInfo>();
			for (Type t = type; t != typeof(Component); t = t.BaseType) {
				bool engine = allOfEngine && t.Assembly == typeof(Host).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && (engine || ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false))))
						fields.Add(f);
			}
			return fields;
		}

		/// <summary>
		/// Instantiate: clones the whole hierarchy of a GameObject or of a component's object, remapping references
		/// that point inside it, and returns the clone's matching object.
		/// </summary>
		internal static Object Clone(Object original)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(source, null, map);
			root.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (!(pair.Key is Component) || pair.Key is Transform)
					continue;
				foreach (FieldInfo f in SerializedFields(pair.Key.GetType(), true))
					f.SetValue(pair.Value, CloneValue(f.GetValue(pair.Key), map));
			}
			if (root.activeInHierarchy)
				ActivationChanged(root, true);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			Transform st = source.transform;
			RectTransform srt = st as RectTransform;
			Transform t = srt != null ? new RectTransform { size = srt.size, pivot = srt.pivot } : new Transform();
			GameObject go = new GameObject(source.name, t);
			go.tag = source.tag;
			go.active = source.active;
			t.localPosition = st.localPosition;
			t.localScale = st.localScale;
			t.rotation = st.rotation;
			t.parentT = parent;
			if (parent != null)
				parent.children.Add(t);
			map[source] = go;
			map[st] = t;
			foreach (Component c in source.components) {
				if (c is Transform)
					continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.go = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			objects.Add(go);
			foreach (Transform child in st.children)
				CloneTree(child.gameObject, t, map);
			return go;
		}

		static object CloneValue(object value, Dictionary<Object, Object> map)
		{
			Object obj = value as Object;
			Object mapped;
			if (obj != null && map.TryGetValue(obj, out mapped))
				return mapped;
			if (value is Events.UnityEventBase)
				return Activator.CreateInstance(value.GetType());
			Array array = value as Array;
			if (array != null) {
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(CloneValue(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList && value.GetType().IsGenericType) {
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value)
					copy.Add(CloneValue(item, map));
				return copy;
			}
			return value;
		}
	}
}
