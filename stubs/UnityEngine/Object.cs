// Stand-in for the Unity engine: UnityEngine.Object, the base of everything the engine owns.
// A destroyed object compares equal to null and converts to false, as in the engine.
namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b)
				return !a && !b;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name;
		}

		/// <summary>Destroys obj at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			Host.Destroy_Later(obj, 0f);
		}

		/// <summary>Destroys obj after t seconds of game time.</summary>
		public static void Destroy(Object obj, float t)
		{
			Host.Destroy_Later(obj, t);
		}

		/// <summary>Keeps the object (or the object of a component) across scene loads.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		/// <summary>The first component of type T on an active object, or null.</summary>
		public static T FindObjectOfType<T>() where T : Component
		{
			foreach (GameObject go in Host.Live_Objects())
			{
				T found = go.GetComponent<T>();
				if (found != null)
					return found;
			}
			return null;
		}
	}
}
