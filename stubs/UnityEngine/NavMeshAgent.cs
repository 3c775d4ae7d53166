// Stand-in for the engine's navigation agent: no navigation mesh; the agent walks straight toward
// its destination at its speed each frame (scaled time) and stops within its stopping distance.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        private Vector3 target;
        private bool hasTarget;

        public float speed { get; set; } = 3.5f;
        public float stoppingDistance { get; set; }
        public bool isStopped { get; set; }

        // The path is straight and found at once.
        public bool pathPending { get { return false; } }

        public Vector3 destination
        {
            get { return hasTarget ? target : transform.position; }
            set { SetDestination(value); }
        }

        public float remainingDistance
        {
            get { return hasTarget ? Vector3.Distance(transform.position, target) : 0f; }
        }

        public bool SetDestination(Vector3 target)
        {
            this.target = target;
            hasTarget = true;
            return true;
        }

        // Moved once a frame through the engine's hook (stand-in components get no Update message).
        static NavMeshAgent()
        {
            Engine.AfterLateUpdate += MoveAll;
        }

        static void MoveAll()
        {
            foreach (NavMeshAgent agent in FindObjectsOfType<NavMeshAgent>())
            {
                if (agent != null && agent.isActiveAndEnabled)
                {
                    agent.Move();
                }
            }
        }

        void Move()
        {
            if (!hasTarget || isStopped)
            {
                return;
            }
            Vector3 position = transform.position;
            float distance = Vector3.Distance(position, target);
            if (distance <= stoppingDistance)
            {
                return;
            }
            // Comes to rest a centimetre inside the stopping distance, as a braking agent does.
            float step = Mathf.Min(speed * Time.deltaTime, distance - stoppingDistance + 0.01f);
            transform.position = Vector3.MoveTowards(position, target, step);
        }
    }
}
