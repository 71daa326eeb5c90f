/*
 * Base for any component that takes damage at a point from a direction.
 */
using UnityEngine;

public abstract class HealthManager : MonoBehaviour
{
    public abstract void TakeDamage(Vector3 location, Vector3 direction, float damage);
}
