/*
 * A stone that starts rolling once opened, kills enemies it passes through and destroys itself
 * when it hits a wall.
 */
using UnityEngine;

public class RollStone : MonoBehaviour
{
    public Vector3 dir;
    bool isOpen;
    // Start is called before the first frame update
    void Start()
    {
        isOpen = false;
    }

    public void Open()
    {
        // The flag lets Open run only once, so repeated calls neither add a second Rigidbody nor
        // apply dir again.
        if (!isOpen)
        {
            isOpen = true;
            gameObject.AddComponent<Rigidbody>();
            GetComponent<Rigidbody>().AddForce(dir);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Die is looked up on the collider's parent, so the enemy's collider must sit on a child
        // of the object holding Enemy.
        if (other.gameObject.CompareTag("Enemy"))
            other.transform.parent.gameObject.GetComponent<Enemy>().Die();
    }
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Wall"))
            Destroy(gameObject);
    }
}
