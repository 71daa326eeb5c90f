/*
 * Sets the fire flag on the tower soldier's Animator when told to start.
 */
using UnityEngine;

public class enemy_movement_tower : MonoBehaviour
{
    public bool is_para;

    public void start_action()
    {
        GetComponentInChildren<Animator>().SetBool("fire", true);
    }
}
