/*
 * Sends a NavMesh agent toward a waypoint at start and again every frame; a trigger by a
 * Player-tagged object only sets MoveBool, which repeats the same call.
 */
using UnityEngine;
using UnityEngine.AI;

public class SampleAgentScript : MonoBehaviour
{

    public Transform goal;
    public NavMeshAgent agent;

    public bool MoveBool;

    public Transform waypoint;
    
    void Start()
    {
        agent.destination = waypoint.position;
    }

    void Update()
    {
        agent.SetDestination(waypoint.position);

        if (MoveBool)
        {
            agent.SetDestination(waypoint.position);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            MoveBool = true;
        }

    }

}//SampleAgentScript
