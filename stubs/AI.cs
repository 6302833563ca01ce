// Stand-in for the Unity engine's navigation (UnityEngine.AI): the navmesh is the endless flat
// ground at y = 0, and an agent walks straight to its destination at its speed in the frame loop.
using System;

namespace UnityEngine.AI
{
    public struct NavMeshHit
    {
        public Vector3 position;
    }

    public static class NavMesh
    {
        /// <summary>The nearest ground point, found when it lies within maxDistance.</summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = new Vector3(sourcePosition.x, 0, sourcePosition.z) };
            return Math.Abs(sourcePosition.y) <= maxDistance;
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 destination { get; private set; }
        public bool hasPath { get; private set; }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }

        void Update()
        {
            if (!hasPath) return;
            transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
            hasPath = Vector3.Distance(transform.position, destination) > 0;
        }
    }
}
