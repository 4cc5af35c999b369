// Stand-in for the Unity engine: GameObject, its components, activation and messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool isAsset;
		Transform t;

		public string tag = "Untagged";

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Attach(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
			Host.Register(this);
			foreach (Type type in components)
				AddComponent(type);
		}

		internal GameObject(string name, Transform transform)
		{
			this.name = name;
			Attach(transform);
		}

		void Attach(Transform transform)
		{
			t = transform;
			t.go = this;
			components.Insert(0, t);
		}

		public Transform transform
		{
			get { return t; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !isAsset && (t.parent == null || t.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				Host.ActivationChanged(this, !was);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type)) {
				if (type == typeof(RectTransform) && !(t is RectTransform))
					UseRectTransform();
				return t;
			}
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				foreach (Type needed in new Type[] { req.m_Type0, req.m_Type1 }) {
					if (needed != null && GetComponent(needed) == null)
						AddComponent(needed);
				}
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			Host.InitSerializedFields(c);
			components.Add(c);
			if (activeInHierarchy)
				Host.Awake(c);
			return c;
		}

		void UseRectTransform()
		{
			Transform old = t;
			RectTransform rt = new RectTransform();
			rt.go = this;
			rt.localPosition = old.localPosition;
			rt.localScale = old.localScale;
			rt.parentT = old.parentT;
			if (old.parentT != null)
				old.parentT.children[old.parentT.children.IndexOf(old)] = rt;
			foreach (Transform child in old.children) {
				child.parentT = rt;
				rt.children.Add(child);
			}
			components[0] = rt;
			t = rt;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T)
					return (T)(object)c;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T)
					found.Add((T)(object)c);
			return found.ToArray();
		}

		public T GetComponentInParent<T>()
		{
			// Inactive objects are searched too, unlike Unity, which by default skips components
			// on inactive objects.
			for (Transform p = t; p != null; p = p.parent) {
				T c = p.gameObject.GetComponent<T>();
				if (c != null)
					return c;
			}
			return default(T);
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			T[] found = GetComponentsInChildren<T>(includeInactive);
			return found.Length > 0 ? found[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !go.activeInHierarchy)
				return;
			found.AddRange(go.GetComponents<T>());
			foreach (Transform child in go.t.children)
				Collect(child.gameObject, includeInactive, found);
		}

		public void SendMessage(string methodName)
		{
			if (!Send(methodName))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessageUpwards(string methodName)
		{
			bool received = false;
			for (Transform p = t; p != null; p = p.parent)
				received |= p.gameObject.Send(methodName);
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		bool Send(string methodName)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				received |= Host.Call(c, methodName);
			return received;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array here, unlike Unity, which throws.
			return Host.FindWithTag(tag);
		}
	}
}
