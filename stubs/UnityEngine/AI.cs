// Stand-in for the engine: navigation agents that walk in a straight line.
namespace UnityEngine.AI
{
    /// <summary>
    /// Moves its object straight toward its destination, by at most speed per second, until it is
    /// nearer than stoppingDistance. There is no mesh, no avoidance and no acceleration: the floor
    /// it walks on is the plane at its own height, and its destination is the requested point on it.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        private Vector3 target;
        private bool hasDestination;

        public float speed { get; set; } = 3.5f;

        public float acceleration { get; set; } = 8f;

        public float stoppingDistance { get; set; }

        /// <summary>
        /// Only stored when set; after each move it is the move divided by the frame time.
        /// </summary>
        public Vector3 velocity { get; set; }

        /// <summary>
        /// While stopped the agent does not move and desiredVelocity is zero.
        /// </summary>
        public bool isStopped { get; set; }

        public Vector3 destination
        {
            get { return target; }
            set { SetDestination(value); }
        }

        public bool SetDestination(Vector3 target)
        {
            this.target = new Vector3(target.x, transform.position.y, target.z);
            hasDestination = true;
            return true;
        }

        /// <summary>
        /// Distance to the destination, or 0 without one.
        /// </summary>
        public float remainingDistance
        {
            get { return hasDestination ? Vector3.Distance(transform.position, target) : 0f; }
        }

        /// <summary>
        /// True while there is a destination not yet reached.
        /// </summary>
        public bool hasPath
        {
            get
            {
                if (!hasDestination)
                {
                    return false;
                }
                float distance = remainingDistance;
                return distance >= stoppingDistance && distance > 0f;
            }
        }

        /// <summary>
        /// Direction to the destination times speed; zero when arrived or stopped.
        /// </summary>
        public Vector3 desiredVelocity
        {
            get
            {
                if (isStopped || !hasPath)
                {
                    return Vector3.zero;
                }
                return (target - transform.position).normalized * speed;
            }
        }

        public void Stop()
        {
            isStopped = true;
        }

        public void Resume()
        {
            isStopped = false;
        }

        void Update()
        {
            if (isStopped || speed <= 0f || !hasPath)
            {
                return;
            }
            float deltaTime = Time.deltaTime;
            if (deltaTime <= 0f)
            {
                return;
            }
            Vector3 position = transform.position;
            Vector3 toTarget = target - position;
            float distance = toTarget.magnitude;
            float step = Mathf.Min(speed * deltaTime, distance);
            Vector3 move = toTarget / distance * step;
            // Lands exactly on the destination instead of adding up rounding errors.
            transform.position = step >= distance ? target : position + move;
            velocity = move / deltaTime;
        }
    }

    /// <summary>
    /// Result of a NavMesh query.
    /// </summary>
    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
    }

    /// <summary>
    /// Queries on the walkable area. With no mesh, every point is walkable.
    /// </summary>
    public static class NavMesh
    {
        /// <summary>
        /// Always finds the source point itself.
        /// </summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition };
            return true;
        }
    }
}
