using UnityEngine;
using UnityEngine.AI;

public class Zombie : MonoBehaviour
{
    public enum zombieState
    {
        Normal, Alerted, AttackPlayer
    }

    /// <summary>
    /// Per-state settings for a zombie; CurrentID is the animator float written under stateName.
    /// </summary>
    [System.Serializable]
    public class State
    {
        public int CurrentID;
        public int AlertID;
        public int BrokenID;
        public Vector2 totalAnims;
        public bool isRandomPlay;
        public AudioClip[] soundFx;
        public bool isLooped;
        public float agentSpeed;
        public float agentAccel;
        public float agentDistance;

        public string stateName = "Idle";
    }

    public zombieState StateOfZmobie;

    public Animator AnimController;
    public Transform Body;
    public NavMeshAgent agent;
    private NavMeshHit navHit;
    private Transform getPointFromPos;
    private float fromRadius;

    /// <summary>
    /// Picks a random NavMesh point within radius of fromPosition, retrying while the sample yields
    /// infinite coordinates. With no NavMesh within twice the radius, fromPosition's own position
    /// is returned.
    /// </summary>
    public Vector3 findNextPoint(Transform fromPosition, float radius)
    {
        getPointFromPos = fromPosition;
        fromRadius = radius;
        Vector3 randomDirection = Random.insideUnitSphere * radius;
        randomDirection += fromPosition.position;
        // When sampling fails, navHit.position holds infinities, which the following check
        // detects.
        NavMesh.SamplePosition(randomDirection, out navHit, radius, -1);
        // An infinite x triggers a retry only while the agent has no path; an infinite y or z
        // always does. A retry can only succeed where some NavMesh lies within twice the radius.
        if ((!agent.hasPath && float.IsInfinity(navHit.position.x)) || (float.IsInfinity(navHit.position.y) || float.IsInfinity(navHit.position.z)))
        {
            if (!NavMesh.SamplePosition(fromPosition.position, out navHit, radius * 2, -1))
            {
                return fromPosition.position;
            }
            return findNextPoint(getPointFromPos, fromRadius);
        }
        return navHit.position;
    }

    public virtual void OnHit(float dmg, Vector3 dir, string bodyPart)
    {
    }

    public virtual void OnAttack()
    {

    }

    public virtual void OnDead()
    {

    }




}
