/*
 * Tips the parachute object a further 90 degrees about x per call.
 */
using UnityEngine;

public class Parachute : MonoBehaviour
{
    public GameObject parachute;

    public void rotate_para()
    {
        parachute.transform.Rotate(90, 0, 0);
    }
}
