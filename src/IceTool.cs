/*
 * Slows an enemy on contact by setting the Speed float of the enemy parent's Animator to 0.5. It
 * then attaches a new child object with a Timer, started with 6 and the enemy's OnClearDeBuff, and
 * destroys itself after its first hit.
 */
using UnityEngine;

public class IceTool : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.transform.parent && other.gameObject.transform.parent.CompareTag("Enemy"))
        {
            other.transform.parent.GetComponent<Animator>().SetFloat("Speed", 0.5f);
            GameObject go = new GameObject("123");
            go.transform.parent = other.transform.parent;
            go.AddComponent<Timer>();
            go.GetComponent<Timer>().start(6f, other.transform.parent.GetComponent<Enemy>().OnClearDeBuff);
            Destroy(transform.gameObject);
        }
    }
}
