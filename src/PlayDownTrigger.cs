/*
 * Tracks the Road-tagged colliders overlapping this trigger, which is the Player's child 2, and
 * picks the one whose position is nearest the parent as the current land. Player uses GetCurLand
 * to snap to a lane and to remember where a soul was left.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayDownTrigger : MonoBehaviour
{
    private int landNum;
    public List<GameObject> curLands;
    public GameObject curLand;
    public GameObject player;

    void Start()
    {
        curLands = new List<GameObject>();
        player = transform.parent.gameObject;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Road"))
        {
            landNum++;
            curLands.Add(other.gameObject);
            curLand = GetCurLand();
            // Landing back on the remembered soul tile clears isSoul, so PlayerRun resumes
            // snapping to lanes.
            if (curLand == transform.parent.GetComponent<Player>().soulLand){
                transform.parent.GetComponent<Player>().isSoul = false;
                transform.parent.GetComponent<Player>().soulLand = curLand;
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Road"))
        {
            landNum--;
            curLands.Remove(other.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    public GameObject GetCurLand()
    {
        // Linear scan seeded with the first entry; on a tie the earlier tile is kept. With an
        // empty list, the previously stored curLand is returned unchanged.
        for (var i = 0; i < curLands.Count; i++)
        {
            if (i == 0)
            {
                curLand = curLands[i];
            }
            if ((curLand.transform.position - player.transform.position).magnitude > (curLands[i].transform.position - player.transform.position).magnitude)
            {
                curLand = curLands[i];
            }
        }
        return curLand;
    }
}
