// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		internal bool awakened;
		internal bool started;

		public GameObject gameObject
		{
			get { return go; }
		}

		public Transform transform
		{
			get { return go.transform; }
		}

		public override string name
		{
			get { return go.name; }
			set { go.name = value; }
		}

		public string tag
		{
			get { return go.tag; }
			set { go.tag = value; }
		}

		public T GetComponent<T>()
		{
			return go.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return go.GetComponents<T>();
		}

		public T GetComponentInParent<T>()
		{
			return go.GetComponentInParent<T>();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			return go.GetComponentInChildren<T>(includeInactive);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return go.GetComponentsInChildren<T>(includeInactive);
		}
	}

	public class Behaviour : Component
	{
		[SerializeField]
		bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set {
				if (m_Enabled == value)
					return;
				m_Enabled = value;
				if (awakened && go.activeInHierarchy)
					Host.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}

		public bool isActiveAndEnabled
		{
			get { return m_Enabled && go.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Host.AddInvoke(this, methodName, time);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.StartCoroutine(this, routine);
		}

		public void StopAllCoroutines()
		{
			Host.StopCoroutines(this);
		}
	}
}
