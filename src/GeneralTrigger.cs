/*
 * A configurable floor trigger. In Player mode it shows the step button and makes contact the game
 * manager's current step tool while a Player-tagged collider is inside. In All mode it counts
 * Players, Boxes and colliders named EnemyPointTrigger that are inside it, and acts according to
 * tool: it opens a RollStone, hides a magic wall, or flips the pole tools in toolList away from
 * their resting state. On exit it restores the wall and the poles only once the count falls to
 * zero or below, so several occupants can share one plate without an early release.
 */
using UnityEngine;

public class GeneralTrigger : MonoBehaviour
{
    public GameObject contact;
    /// <summary>
    /// Number of qualifying occupants inside the trigger in All mode, incremented on enter and
    /// decremented on exit.
    /// </summary>
    private int num = 0;
    public enum TriggerType
    {
        All,
        Player
    }

    public enum Tool
    {
        Stone,
        WallMagic,
        StepTool,
        PoleTool,
    }
    
	public TriggerType triggerType;
    public Tool tool;
    /// <summary>
    /// Pole tools switched by the PoleTool case; each entry needs a PoleTool component, at least
    /// three children, and a parent whose child 2 holds indicator objects.
    /// </summary>
    public GameObject[] toolList;
    bool isStart;

    void Update()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if (triggerType == TriggerType.Player)
        {
            if (other.CompareTag("Player"))
            {
                if (tool == Tool.StepTool)
                {
                    UIManager.instance.stepBtn.SetActive(true);
                    MyGameManager.instance.curStepTool = contact;
                }
            }
        }

        if (triggerType == TriggerType.All)
        {
            if (other.transform.CompareTag("Player") || other.name == "EnemyPointTrigger" ||
                other.transform.CompareTag("Box"))
            {
                num += 1;

                // This also holds after any increment from zero or above, so a second occupant
                // (num 1 → 2) runs the entry action again; the Stone case therefore calls Open
                // once per entry.
                if (num > 0)
                {
                    switch (tool)
                    {
                        case Tool.Stone:
                            contact.GetComponent<RollStone>().Open();
                            break;

                        case Tool.WallMagic:
                            contact.SetActive(false);
                            break;

                        // In All mode a step tool does nothing; the step button is handled only in
                        // Player mode above.
                        case Tool.StepTool:
                            break;

                        case Tool.PoleTool:
                            transform.GetChild(0).gameObject.SetActive(true);
                            transform.GetChild(1).gameObject.SetActive(false);
                            for (int i = 0; i < toolList.Length; i++)
                            {
                                // Only poles still in their static state are flipped, so repeated
                                // entries never toggle a pole back. The flipped pole enables its
                                // child 2, and every indicator under its parent's child 2 switches
                                // from child 0 to child 1.
                                if (toolList[i].GetComponent<PoleTool>().isStaticOpen == toolList[i].GetComponent<PoleTool>().isCurOpen)
                                {
                                    toolList[i].GetComponent<PoleTool>().ChangeState();
                                    toolList[i].transform.GetChild(2).gameObject.SetActive(true);
                                    for (int j = 0; j < toolList[i].transform.parent.GetChild(2).childCount; j++)
                                    {
                                        toolList[i].transform.parent.GetChild(2).GetChild(j).GetChild(0).gameObject
                                            .SetActive(false);
                                        toolList[i].transform.parent.GetChild(2).GetChild(j).GetChild(1).gameObject
                                            .SetActive(true);
                                    }
                                }
                            }

                            break;
                    }
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (triggerType == TriggerType.Player)
        {
            if (other.CompareTag("Player"))
            {
                if (tool == Tool.StepTool)
                {
                    // Only the button is hidden; MyGameManager.curStepTool keeps the last contact.
                    UIManager.instance.stepBtn.SetActive(false);
                }
            }
        }
        if (triggerType == TriggerType.All)
        {
            if (other.transform.CompareTag("Player") || other.name == "EnemyPointTrigger" ||
                other.transform.CompareTag("Box"))
            {
                num -= 1;

                // Exit actions need every tracked occupant gone: with two boxes on the plate, num
                // goes 2 → 1 and nothing happens, and only at 0 does the reset run. Stone has no
                // case here, so an opened stone stays opened.
                if (num <= 0)
                {
                    switch (tool)
                    {
                        case Tool.WallMagic:
                            contact.SetActive(true);
                            break;

                        case Tool.PoleTool:
                            transform.GetChild(0).gameObject.SetActive(false);
                            transform.GetChild(1).gameObject.SetActive(true);
                            for (int i = 0; i < toolList.Length; i++)
                            {
                                // This mirrors the entry loop: only poles that were moved off
                                // their static state are flipped back, and their indicators return
                                // from child 1 to child 0.
                                if (toolList[i].GetComponent<PoleTool>().isStaticOpen != toolList[i].GetComponent<PoleTool>().isCurOpen)
                                {
                                    toolList[i].GetComponent<PoleTool>().ChangeState();
                                    toolList[i].transform.GetChild(2).gameObject.SetActive(false);
                                    for (int j = 0; j < toolList[i].transform.parent.GetChild(2).childCount; j++)
                                    {
                                        toolList[i].transform.parent.GetChild(2).GetChild(j).GetChild(0).gameObject
                                            .SetActive(true);
                                        toolList[i].transform.parent.GetChild(2).GetChild(j).GetChild(1).gameObject
                                            .SetActive(false);
                                    }
                                }
                            }

                            break;
                    }
                }
            }
        }
    }
}
