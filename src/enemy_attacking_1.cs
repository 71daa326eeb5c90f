/*
 * Handles an attacking soldier: Start adds it to the static alarm count when flagged, and the
 * other methods set the hit flag on its Animator, retag its cover free_cover and stop its
 * NavMeshAgent.
 */
using UnityEngine;
using UnityEngine.AI;

public class enemy_attacking_1 : MonoBehaviour
{
    public bool i_am_alarmed;
    public GameObject cover_point;

    void Start()
    {
        if (i_am_alarmed)
        {
            enemy_alarm_manager.enemy_alarmed++;
        }
    }

    public void play_hit_2()
    {
        GetComponentInChildren<Animator>().SetBool("hit", true);
    }

    public void release_position()
    {
        cover_point.tag = "free_cover";
    }

    public void stop_movement()
    {
        GetComponent<NavMeshAgent>().isStopped = true;
    }
}
