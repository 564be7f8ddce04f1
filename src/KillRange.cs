/*
 * Counts Enemy-tagged colliders inside this trigger in the shared Player.enemyNum, adding one on
 * entry and one less on exit.
 */
using UnityEngine;

public class KillRange : MonoBehaviour
{
private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Enemy"))
        {
            Player.enemyNum++;
            Debug.Log("123");
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Enemy"))
        {
            Player.enemyNum--;
            Debug.Log("123");
        }
    }
}
