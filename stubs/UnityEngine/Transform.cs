// Stand-in for the Unity engine: Transform and RectTransform with plain geometry (anchors at the parent's centre, no rotation).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPos = Vector3.zero;
		Vector3 localScl = Vector3.one;

		public Vector3 localPosition
		{
			get { return localPos; }
			set { localPos = value; }
		}

		public Vector3 localScale
		{
			get { return localScl; }
			set { localScl = value; }
		}

		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Transform parent
		{
			get { return parentT; }
			set { SetParent(value); }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public IEnumerator GetEnumerator()
		{
			// Enumerates a copy of the child list taken at this call, unlike Unity, which
			// enumerates the live children, so reparenting during a loop shifts it there.
			return children.ToArray().GetEnumerator();
		}

		public void SetAsLastSibling()
		{
			// A root transform keeps its place here, while in Unity a root moves to the end of its
			// scene's root order.
			if (parentT != null) {
				parentT.children.Remove(this);
				parentT.children.Add(this);
			}
		}

		public Vector3 lossyScale
		{
			get { return parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl); }
		}

		public Vector3 position
		{
			get { return parentT == null ? localPos : parentT.TransformPoint(localPos); }
			set { localPos = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			return position + Vector3.Scale(lossyScale, point);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			return Divide(point - position, lossyScale);
		}

		static Vector3 Divide(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0 ? a.x : a.x / b.x, b.y == 0 ? a.y : a.y / b.y, b.z == 0 ? a.z : a.z / b.z);
		}

		public void SetParent(Transform p)
		{
			SetParent(p, true);
		}

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position;
			Vector3 scale = lossyScale;
			bool wasActive = gameObject.activeInHierarchy;
			if (parentT != null)
				parentT.children.Remove(this);
			parentT = p;
			if (p != null)
				p.children.Add(this);
			if (worldPositionStays) {
				position = pos;
				localScl = p == null ? scale : Divide(scale, p.lossyScale);
			}
			if (wasActive != gameObject.activeInHierarchy)
				Host.ActivationChanged(gameObject, !wasActive);
		}
	}

	public class RectTransform : Transform
	{
		internal Vector2 size = new Vector2(100, 100);

		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}

		public Vector2 sizeDelta
		{
			get { return size; }
			set {
				bool changed = size != value;
				size = value;
				if (changed && gameObject.activeInHierarchy)
					foreach (Component c in gameObject.components.ToArray())
						if (c.awakened)
							Host.Call(c, "OnRectTransformDimensionsChange");
			}
		}

		public Rect rect
		{
			get { return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y); }
		}
	}
}
