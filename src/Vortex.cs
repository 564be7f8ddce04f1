/*
 * Moves the parent of a collider named EnemyPointTrigger to 0.5 above the vortex parent's second
 * child and makes it face the same way.
 */
using UnityEngine;

public class Vortex : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.name == "EnemyPointTrigger")
        {
            other.transform.parent.position = transform.parent.GetChild(1).position+new Vector3(0,0.5f,0);
            other.transform.parent.forward = transform.parent.GetChild(1).forward;
        }
    }
}
