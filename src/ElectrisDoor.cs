/*
 * Trigger component whose entry check tests the other collider for the Player tag.
 */
using UnityEngine;

public class ElectrisDoor : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if(other.transform.CompareTag("Player"))
        {
        }
    }

    public void PlayerDie()
    {
    }
}
