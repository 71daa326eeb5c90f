/*
 * Handles a soldier with a cover point: it sets the hit flag on its Animator, retags the cover
 * free_cover, and starts or stops its NavMeshAgent.
 */
using UnityEngine;
using UnityEngine.AI;

public class enemy_movement2 : MonoBehaviour
{
    public GameObject cover_point;

    public void hit_play_2()
    {
        GetComponentInChildren<Animator>().SetBool("hit", true);
    }

    public void release_position()
    {
        cover_point.tag = "free_cover";
    }

    public void start_action()
    {
        NavMeshAgent agent = GetComponent<NavMeshAgent>();
        agent.isStopped = false;
        // Aims at where the first active Player-tagged object is now; with none, this throws.
        agent.SetDestination(GameObject.FindGameObjectWithTag("Player").transform.position);
    }

    public void stop_movement()
    {
        GetComponent<NavMeshAgent>().isStopped = true;
    }
}
