using UnityEngine;
using UnityEngine.AI;
public class bl_RandomBot : MonoBehaviour
{
    NavMeshAgent m_Agent;
    /// <summary>
    /// Fetched on first use and cached, so the NavMeshAgent must be on this same GameObject.
    /// </summary>
    NavMeshAgent Agent { get{ if (m_Agent == null) { m_Agent = GetComponent<NavMeshAgent>(); } return m_Agent;} } //get the NavMeshAgent 

    void FixedUpdate()
    {
        if (!Agent.hasPath) { RandomBot();}//wait until the current travel ends
    }

    void RandomBot()
    {
        Vector3 RandomPos = Random.insideUnitSphere * 50;//get a random direction
        RandomPos += transform.position;//realtive to the char position
        // Searches up to 50 units around the random point, within navmesh area mask 1 only.
        NavMeshHit NavHit; NavMesh.SamplePosition(RandomPos, out NavHit, 50f, 1);//get the position on navmesh
        Vector3 FinalPos = NavHit.position;//apply the position
        Agent.SetDestination(FinalPos);//move the char to the position
    }
    
}
