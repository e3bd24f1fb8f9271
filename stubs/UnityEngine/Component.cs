// Stand-in for the Unity engine: Component, Behaviour and Transform.
namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		bool is_enabled = true;
		internal bool awoken;
		internal bool started;
		// OnEnable has run and OnDisable has not since: the behaviour is live and gets Update.
		internal bool live;

		public bool enabled
		{
			get { return is_enabled; }
			set
			{
				if (is_enabled == value)
					return;
				is_enabled = value;
				Host.Enabled_Changed(this);
			}
		}
	}

	/// <summary>Position only: parents carry their children along, rotation is not modelled
	/// beyond the direction LookAt last faced.</summary>
	public class Transform : Component
	{
		Vector3 local_position;
		Transform parent_transform;
		public Vector3 forward = new Vector3(0, 0, 1);

		public Vector3 position
		{
			get { return parent_transform != null ? parent_transform.position + local_position : local_position; }
			set { local_position = parent_transform != null ? value - parent_transform.position : value; }
		}

		/// <summary>Changing the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return parent_transform; }
			set
			{
				Vector3 world = position;
				parent_transform = value;
				position = world;
			}
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 to = worldPosition - position;
			float length = to.magnitude;
			if (length > 0f)
				forward = to * (1f / length);
		}
	}
}
