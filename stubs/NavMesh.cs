// Stand-in for Unity's NavMeshAgent: no navigation mesh; the agent walks in a straight line toward its
// destination at speed while not stopped, facing where it goes.
namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, stoppingDistance;
		public bool isStopped;
		public Vector3 destination { get; private set; }
		bool hasPath;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return hasPath = true;
		}

		public float remainingDistance => hasPath ? Vector3.Distance(transform.position, destination) : 0;

		internal override void Tick()
		{
			if (!hasPath || isStopped || remainingDistance <= stoppingDistance) return;
			Vector3 next = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
			Vector3 flat = next - transform.position;
			flat.y = 0;
			if (flat.sqrMagnitude > 1e-8f) transform.rotation = Quaternion.LookRotation(flat);
			transform.position = next;
		}
	}
}
