/*
 * Shows or hides four direction markers under the first child, one for each of the four rise
 * flags.
 */
using UnityEngine;

public class StepTool : MonoBehaviour
{
    public bool isFRise;
    public bool isBRise;
    public bool isLRise;
    public bool isRRise;

    public bool isFCan;
    public bool isBCan;
    public bool isLCan;
    public bool isRCan;

    // Start is called before the first frame update
    void Start()
    {
        // Start applies the inspector flags once; if a flag changes at run time, ChangeDir must be
        // called again for the markers to match.
        ChangeDir();
    }

    /// <summary>
    /// Each flag drives a grandchild of child 0 by index: F is 0, B is 1, L is 2 and R is 3. The
    /// hierarchy therefore needs those four children in that order.
    /// </summary>
    public void ChangeDir()
    {
        if (isFRise)
            transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
        else
            transform.GetChild(0).GetChild(0).gameObject.SetActive(false);

        if (isBRise)
            transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
        else
            transform.GetChild(0).GetChild(1).gameObject.SetActive(false);

        if (isLRise)
            transform.GetChild(0).GetChild(2).gameObject.SetActive(true);
        else
            transform.GetChild(0).GetChild(2).gameObject.SetActive(false);

        if (isRRise)
            transform.GetChild(0).GetChild(3).gameObject.SetActive(true);
        else
            transform.GetChild(0).GetChild(3).gameObject.SetActive(false);
    }
}
