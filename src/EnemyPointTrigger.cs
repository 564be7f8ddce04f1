/*
 * Stores the Road object this trigger enters as the parent Enemy's curLand.
 */
using UnityEngine;

public class EnemyPointTrigger : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Road"))
        {
            transform.parent.GetComponent<Enemy>().curLand = other.gameObject;
        }
    }
}
