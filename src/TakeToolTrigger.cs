/*
 * Pickup trigger for a Player-tagged collider: an object named ThunderTool reveals the thunder
 * skill UI, and a trigger whose parent is tagged Box registers that parent as the Player's
 * getBoxTool, as BoxTool also does.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TakeToolTrigger : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            if (gameObject.name == "ThunderTool")
            {
                UIManager.instance.thunderUI.SetActive(true);
            }
            if (gameObject.transform.parent.CompareTag("Box"))
            {
                MyGameManager.instance.player.GetComponent<Player>().getBoxTool = transform.parent.gameObject;
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
        }
    }
}
