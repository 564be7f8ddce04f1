/*
 * Shows the box button when an object whose parent is tagged Player enters this trigger, and
 * records the trigger's parent as the box the Player will take. On exit the button is hidden again
 * unless the Player already carries a box.
 */
using UnityEngine;

public class BoxTool : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.parent)
        {
            if (other.transform.parent.CompareTag("Player"))
            {
                UIManager.instance.gameUI.SetActive(true);
                UIManager.instance.toolAndSkillUI.SetActive(true);
                UIManager.instance.SetBoxBtn.SetActive(true);
                // Copies the second child's sprite onto the button, and Player.GetBoxTool later
                // sets the first child's sprite, so one button serves both for taking and for
                // placing.
                UIManager.instance.SetBoxBtn.GetComponent<UnityEngine.UI.Image>().sprite = UIManager.instance.SetBoxBtn.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite;
                other.transform.parent.GetComponent<Player>().getBoxTool = transform.parent.gameObject;

            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.transform.parent)
        {
            if (other.transform.parent.CompareTag("Player"))
            {
                if (!MyGameManager.instance.player.GetComponent<Player>().isHasBox)
                {
                    UIManager.instance.SetBoxBtn.SetActive(false);
                }
            }
        }
    }
}
