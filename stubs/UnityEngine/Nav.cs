// Stands in for the engine's navigation: an agent walks straight to its destination at its speed;
// the path (start to destination) is ready the frame after the destination is set.

namespace UnityEngine
{
	/// <summary>
	/// This stub never reports PathPartial or PathInvalid, since every destination counts as
	/// reachable by a straight line, unlike Unity, which returns those statuses for unreachable
	/// targets.
	/// </summary>
	public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }

	public class NavMeshPath
	{
		public Vector3[] corners = new Vector3[0];
		public NavMeshPathStatus status = NavMeshPathStatus.PathInvalid;
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, stoppingDistance;
		public bool pathPending { get; private set; }
		public NavMeshPath path { get; private set; } = new NavMeshPath();
		Vector3 dest;
		bool hasDest;
		float setAt;

		public Vector3 destination
		{
			get { return hasDest ? dest : transform.position; }
			set { dest = value; hasDest = true; pathPending = true; setAt = Time.realtimeSinceStartup; }
		}
		public NavMeshPathStatus pathStatus { get { return path.status; } }
		public float remainingDistance { get { return pathPending ? Mathf.Infinity : hasDest ? Vector3.Distance(transform.position, dest) : 0; } }

		void Update()
		{
			if (!hasDest) return;
			if (pathPending)
			{
				if (Time.realtimeSinceStartup <= setAt) return;
				path = new NavMeshPath { corners = new[] { transform.position, dest }, status = NavMeshPathStatus.PathComplete };
				pathPending = false;
				return;
			}
			Vector3 pos = transform.position, to = dest - pos;
			if (to.magnitude <= stoppingDistance) return;
			transform.position = Vector3.MoveTowards(pos, dest, Mathf.Min(speed * Time.deltaTime, to.magnitude - stoppingDistance));
			Vector3 flat = new Vector3(to.x, 0, to.z);
			if (flat.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(flat);
		}
	}
}
