/*
 * Switches a pole between open and closed. Open hides the second child and moves the BoxCollider's
 * center down to y -10; closed shows that child again and puts the center back at y 0.5.
 */
using UnityEngine;

public class PoleTool : MonoBehaviour
{
    public bool isStaticOpen;
    public bool isCurOpen;
    // Start is called before the first frame update
    void Start()
    {
        // isStaticOpen only chooses the starting state, while isCurOpen holds the live state that
        // ChangeState flips.
        if (isStaticOpen)
            Open();
        else
            Close();
    }

    public void Open()
    {
        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetComponent<BoxCollider>().center = new Vector3(0, -10, 0);
        isCurOpen = true;
    }
    public void Close()
    {
        transform.GetChild(1).gameObject.SetActive(true);
        transform.GetComponent<BoxCollider>().center = new Vector3(0, 0.5f, 0);
        isCurOpen = false;
    }

    public void ChangeState()
    {
        if (isCurOpen)
            Close();
        else
            Open();
    }
}
