/*
 * Sets the fire flag on the first Animator in the soldier or its children.
 */
using UnityEngine;

public class enemy_movement1 : MonoBehaviour
{
    public void start_firing()
    {
        GetComponentInChildren<Animator>().SetBool("fire", true);
    }
}
