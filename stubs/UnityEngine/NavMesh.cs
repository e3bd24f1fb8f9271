// Stand-in for the Unity engine's navigation: the ground is one open flat plane at y = 0, so every
// point on it is reachable by a straight path.
namespace UnityEngine
{
	public struct NavMeshHit
	{
		public Vector3 position;
	}

	public enum NavMeshPathStatus
	{
		PathComplete,
		PathPartial,
		PathInvalid
	}

	public class NavMeshPath
	{
		public NavMeshPathStatus status { get; internal set; } = NavMeshPathStatus.PathInvalid;
	}

	public static class NavMesh
	{
		public const int AllAreas = -1;

		/// <summary>The point of the plane under or over sourcePosition, if it lies within maxDistance.</summary>
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit { position = new Vector3(sourcePosition.x, 0, sourcePosition.z) };
			return System.Math.Abs(sourcePosition.y) <= maxDistance;
		}
	}

	/// <summary>Each frame moves its transform straight toward the destination, at speed x deltaTime,
	/// unless Stop() holds it.</summary>
	public class NavMeshAgent : Behaviour
	{
		Vector3 target;
		bool has_path;
		bool is_stopped;
		public float speed = 3.5f;
		public float acceleration = 8f;
		public bool autoRepath = true;
		public NavMeshPath path = new NavMeshPath();

		public Vector3 destination
		{
			get { return target; }
			set { SetDestination(value); }
		}

		public bool SetDestination(Vector3 target)
		{
			this.target = target;
			has_path = true;
			return true;
		}

		public void ResetPath()
		{
			has_path = false;
		}

		public void Stop()
		{
			is_stopped = true;
		}

		public void Resume()
		{
			is_stopped = false;
		}

		public bool CalculatePath(Vector3 targetPosition, NavMeshPath path)
		{
			path.status = NavMeshPathStatus.PathComplete;
			return true;
		}

		void Update()
		{
			if (is_stopped || !has_path)
				return;
			Vector3 to = target - transform.position;
			to.y = 0;
			float distance = to.magnitude;
			float step = speed * Time.deltaTime;
			transform.position = distance <= step ? transform.position + to : transform.position + to * (step / distance);
		}
	}
}
