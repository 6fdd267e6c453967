/*
 * Moves a NavMesh agent toward a named target every frame and rotates the object itself: it faces
 * the agent's next path corner, tilts to the terrain normal under it and eases into that pose.
 */
using UnityEngine;
using UnityEngine.AI;

public class AlignScript : MonoBehaviour
{

    public Terrain terrain;
    public NavMeshAgent agent;
    public Transform target;

    public Quaternion lookRotation;

    void Start()
    {
        terrain = GameObject.Find("Terrain_Final").GetComponent<Terrain>();
        target = GameObject.Find("TargetSample").GetComponent<Transform>();
        agent = GetComponent<NavMeshAgent>();
        // Turning off agent rotation leaves Update as the only writer of rotation; lookRotation
        // starts at the current pose so the first Slerp has no jump.
        agent.updateRotation = false;
        lookRotation = transform.rotation;
    }

    /// <summary>
    /// Turns the world position into 0..1 terrain coordinates: x by the terrain's width and z by
    /// its depth (terrainData.size.y is its height).
    /// </summary>
    Vector3 GetTerrainNormal()
    {
        Vector3 terrainLocalPos = transform.position - terrain.transform.position;
        Vector2 normalizedPos = new Vector2(
            terrainLocalPos.x / terrain.terrainData.size.x,
            terrainLocalPos.z / terrain.terrainData.size.z);
        return terrain.terrainData.GetInterpolatedNormal(normalizedPos.x, normalizedPos.y);
    }

    void Update()
    {


        agent.destination = target.position;

        Vector3 normal = GetTerrainNormal();
        Vector3 groundDir = agent.steeringTarget - transform.position;
        groundDir.y = 0;

        // Under 0.1 units of flat distance the last lookRotation is kept, so a near-zero direction
        // never reaches LookRotation.
        if (groundDir.magnitude > 0.1f &&
            normal.magnitude > 0.1f)
        {
            Quaternion horizontalRot = Quaternion.LookRotation(groundDir, Vector3.up);
            Quaternion slopeRot = Quaternion.FromToRotation(Vector3.up, normal);
            lookRotation = slopeRot * horizontalRot;
        }

        // t is deltaTime / 0.2, about 0.083 at 60 fps; Slerp clamps t to 1, so a frame longer than
        // 0.2 s snaps straight to the pose.
        transform.rotation = Quaternion.Slerp(transform.rotation,
            lookRotation,
            Time.deltaTime / 0.2f);
    }
}
