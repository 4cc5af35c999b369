// Stand-in for the Unity engine: the base of engine objects; a destroyed object compares equal to null.
namespace UnityEngine
{
	public class Object
	{
		string objectName = string.Empty;
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		static bool IsNull(Object obj)
		{
			return (object)obj == null || obj.destroyed;
		}

		public static implicit operator bool(Object obj)
		{
			return !IsNull(obj);
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
				return IsNull(a) && IsNull(b);
			return (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object ? this == (Object)other : other == null && destroyed;
		}

		public override int GetHashCode()
		{
			// Hashes by object identity, while Unity's Object hashes by its instance ID.
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Host.Clone(original);
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			Host.Destroy(obj, t);
		}

		public static void DestroyObject(Object obj, float t = 0f)
		{
			Host.Destroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			Host.Keep(target);
		}
	}
}
