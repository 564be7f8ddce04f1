/*
 * One script serves two objects told apart by GameObject name. A pickup named ThunderTool shows
 * the thunder UI when the player touches it, and a strike named Thunder sets an enemy's Die
 * trigger and then destroys itself.
 */
using UnityEngine;

public class ThunderTool : MonoBehaviour
{
    GameObject enemy;
    // Start is called before the first frame update
    void Start()
    {    
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (this.gameObject.name == "ThunderTool" && other.gameObject.CompareTag("Player"))
        {
            UIManager.instance.thunderUI.SetActive(true);
        }
        // The parent is checked before its tag is read because a root collider has no parent.
        if (this.gameObject.name == "Thunder" && other.gameObject.transform.parent && other.gameObject.transform.parent.CompareTag("Enemy"))
        {
            enemy = other.transform.parent.gameObject;
            enemy.GetComponent<Animator>().SetTrigger("Die");
            Destroy(gameObject);
        }
    }
}
