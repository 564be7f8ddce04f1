/*
 * Lets an enemy's trigger volume track nearby walls and end the game when the player is inside it.
 * Walls that enter are collected in addObjs. While one stays inside, the nearest is moved to index
 * 0 and its distance sets the material's chang value. A collider whose parent is tagged Player
 * starts FailedGame when no walls are tracked, or when it is no farther than the nearest wall and
 * the 0.5 s turning window from Enemy.CheckDir is closed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyLongTrigger : MonoBehaviour
{
    public bool isTurn;
    public List<GameObject> addObjs;
    /// <summary>
    /// objs_Wall and objs_Player are assigned addObjs itself, not copies, so reordering them
    /// reorders addObjs.
    /// </summary>
    public List<GameObject> objs_Wall;
    public List<GameObject> objs_Player;
    GameObject obj_Wall;
    GameObject obj_Player;
    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.CompareTag("Wall"))
        {
            addObjs.Add(other.gameObject);
        }
    }
    /// <summary>
    /// Disabling the collider stops further trigger calls, then the game is paused and the parent's
    /// child 5 is shown and turned toward the player at y 0. The 1 s wait uses real time, so
    /// Time.timeScale does not stretch it.
    /// </summary>
    IEnumerator FailedGame()
    {
        GetComponent<BoxCollider>().enabled = false;
        Handheld.Vibrate();
        MyGameManager.instance.isFailed = true;
        MyGameManager.instance.GamePause();
        UIManager.instance.etcUI.SetActive(false);
        transform.parent.GetChild(5).gameObject.SetActive(true);
        transform.parent.LookAt(new Vector3(MyGameManager.instance.player.transform.position.x, 0, MyGameManager.instance.player.transform.position.z));
        MyGameManager.instance.Audio.GetComponent<AudioManager>().StartBGM(2);
        yield return new WaitForSecondsRealtime(1.0f);
        UIManager.instance.GetTuJianAndGameFailedHideUI();
        UIManager.instance.SetActiveUIAndDim(UIManager.instance.GameFailedUI);
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.transform.CompareTag("Wall"))
        {
            objs_Wall = addObjs;
            if (objs_Wall.Count > 1)
            {
                // Single pass that leaves the closest wall at index 0; distances 3, 1, 2 become 1,
                // 3, 2 and obj_Wall ends as the distance-1 wall.
                for (int i = 1; i < objs_Wall.Count; i++)
                {
                    if ((objs_Wall[0].transform.position - transform.position).magnitude > (objs_Wall[i].transform.position - transform.position).magnitude)
                    {
                        obj_Wall = objs_Wall[i];
                        objs_Wall[i] = objs_Wall[0];
                        objs_Wall[0] = obj_Wall;
                    }
                    else
                    {
                        obj_Wall = objs_Wall[0];
                    }
                }
            }
            else
            {
                obj_Wall = other.gameObject;
            }
            Vector2 dis_Wall = new Vector2(gameObject.transform.position.x - obj_Wall.transform.position.x, gameObject.transform.position.z - obj_Wall.transform.position.z);
            // Half the flat XZ distance minus 0.05, so a wall 2 units away gives 0.95.
            GetComponent<MeshRenderer>().materials[0].SetFloat("chang", dis_Wall.magnitude / 2 - 0.05f);
        }
        if (other.transform.parent)
        {
            if (other.transform.parent.CompareTag("Player"))
            {
                // addObjs holds only walls, so obj_Player below ends as the nearest wall and
                // serves as the cutoff for the player's distance.
                objs_Player = addObjs;
                if (objs_Player.Count > 0)
                {
                    if (objs_Player.Count > 1)
                    {
                        for (int i = 1; i < objs_Player.Count; i++)
                        {
                            if ((objs_Player[0].transform.position - transform.position).magnitude > (objs_Player[i].transform.position - transform.position).magnitude)
                            {
                                obj_Player = objs_Player[i];
                                objs_Player[i] = objs_Player[0];
                                objs_Player[0] = obj_Player;
                            }
                            else
                            {
                                obj_Player = objs_Player[0];
                            }
                        }
                    }
                    else
                    {
                        obj_Player = objs_Player[0];
                    }
                    if ((other.transform.position - transform.position).magnitude <= (obj_Player.transform.position - transform.position).magnitude)
                    {
                        if (isTurn == false&&MyGameManager.instance.isFailed==false)
                        {
                            StartCoroutine(FailedGame());
                        }
                    }

                }
                else
                {
                    // With no walls tracked, failure starts without consulting isTurn.
                    if (MyGameManager.instance.isFailed == false)
                    {
                        StartCoroutine(FailedGame());
                    }
                }
            }
        }


    }
    private void OnTriggerExit(Collider other)
    {
        if (other.transform.CompareTag("Wall"))
        {
            GetComponent<MeshRenderer>().materials[0].SetFloat("chang", 1);
            addObjs.Remove(other.gameObject);
        }
    }
    public void StartTurning()
    {
        StartCoroutine(Turning());
    }
    /// <summary>
    /// Overlapping calls each clear isTurn at their own 0.5 s mark, in scaled time.
    /// </summary>
    IEnumerator Turning()
    {
        isTurn = true;
        yield return new WaitForSeconds(0.5f);
        isTurn = false;
    }
}
