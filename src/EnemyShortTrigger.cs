/*
 * Ends the game when a player body inside this trigger is closer than the nearest wall, and shades
 * this object's material by wall distance. OnTriggerEnter and OnTriggerExit keep addObjs as the
 * walls now inside the trigger. OnTriggerStay moves the nearest wall to index 0, writes its flat
 * distance into the shader value chang, and compares the player's distance with it. StartTurning
 * opens a half-second isTurn window in which the distance check cannot fail the game. FailedGame
 * sets isFailed and disables the collider before its first yield, so later Stay calls do not
 * restart it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyShortTrigger : MonoBehaviour
{
    public bool isTurn;
    /// <summary>
    /// Walls now overlapping this trigger, added on enter and removed on exit. objs_Wall and
    /// objs_Player are set to this same list, so their swaps reorder it too.
    /// </summary>
    public List<GameObject> addObjs;
    public List<GameObject> objs_Wall;
    public List<GameObject> objs_Player;
    GameObject obj_Wall,obj_Player;

    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.CompareTag("Wall"))
        {
            addObjs.Add(other.gameObject);
        }

        if (other.transform.parent)
        {
            if (other.transform.parent.CompareTag("Enemy"))
            {
                Enemy.EnemyState enemyState = other.transform.parent.GetComponent<Enemy>().enemyState;
            }
        }
    }


    IEnumerator FailedGame()
    {
        // A coroutine runs in the same call up to its first yield, so the collider is off and
        // isFailed is set before the next physics callback.
        this.GetComponent<BoxCollider>().enabled = false;
        Handheld.Vibrate();
        MyGameManager.instance.isFailed = true;
        MyGameManager.instance.GamePause();
        UIManager.instance.etcUI.SetActive(false);
        this.transform.parent.GetChild(5).gameObject.SetActive(true);
        this.transform.parent.LookAt(new Vector3(MyGameManager.instance.player.transform.position.x, 0, MyGameManager.instance.player.transform.position.z));
        MyGameManager.instance.Audio.GetComponent<AudioManager>().StartBGM(2);
        // A realtime wait is not stretched by Time.timeScale.
        yield return new WaitForSecondsRealtime(1);
        UIManager.instance.GetTuJianAndGameFailedHideUI();
        UIManager.instance.SetActiveUIAndDim(UIManager.instance.GameFailedUI);
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.transform.CompareTag("Wall"))
        {
            // With distances 5, 3, 4, step 1 swaps to 3, 5, 4 and step 2 keeps index 0, so
            // obj_Wall ends as the wall at distance 3.
            objs_Wall = addObjs;
            if (objs_Wall.Count > 1)
            {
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

            var dis_Wall = new Vector2(this.gameObject.transform.position.x - obj_Wall.transform.position.x,this.gameObject.transform.position.z - obj_Wall.transform.position.z);
            // A flat XZ distance of 4 gives 4 / 1.6 - 0.16 = 2.34; OnTriggerExit sets chang back
            // to 1.
            this.GetComponent<MeshRenderer>().materials[0].SetFloat("chang", dis_Wall.magnitude / 1.6f-0.16f);
        }


        if (other.transform.parent)
        {
            if (other.transform.parent.CompareTag("Player"))
            {
                // The player is measured against the nearest wall in the same list. With an empty
                // list, the else branch fails the game whatever isTurn holds.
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

                    // A tie counts as a failure: a player exactly as far away as the nearest wall
                    // fails the game.
                    if ((other.transform.position - transform.position).magnitude<= (obj_Player.transform.position - transform.position).magnitude && isTurn == false)
                    {
                        if (!MyGameManager.instance.isFailed)
                        {
                            StartCoroutine(FailedGame());
                        }

                    }
                }
                else
                {
                    if (!MyGameManager.instance.isFailed)
                    {
                        StartCoroutine(FailedGame());
                    }
                }


            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.transform.parent)
        {
            if (other.transform.parent.CompareTag("Player"))
            {

            }
        }
        if (other.transform.CompareTag("Wall"))
        {
            this.GetComponent<MeshRenderer>().materials[0].SetFloat("chang",1);
            addObjs.Remove(other.gameObject);
        }
    }


    public void StartTurning()
    {
        StartCoroutine(Turning());
    }


    /// <summary>
    /// isTurn stays true for 0.5 scaled seconds and blocks only the distance comparison.
    /// </summary>
    IEnumerator Turning()
    {
        isTurn = true;
        yield return new WaitForSeconds(0.5f);
        isTurn = false;
    }
}
