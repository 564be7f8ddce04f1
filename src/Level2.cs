/*
 * Selects stages for level 2 in the same pattern as the other level scripts. OpenStage1 enters
 * directly and turns holdBack1 on. OpenStage2 and OpenStage3 set curLevel 2 and their stage, then
 * branch on isDirectorSelect. Here the animated branch calls ActiveEnv right after ActiveNpc,
 * before the final 1.5-second wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class Level2 : MonoBehaviour
{
    public GameObject[] holdBack1;
    public GameObject[] holdBack2;
    public GameObject[] holdBack3;
    public GameObject NPCPos;



    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    #region 二关第一块选关绑定的方法
    public void OpenStage1()
    {
        // Stage 1 ignores isDirectorSelect and needs no coroutine.
        MyGameManager.instance.curLevel = 2;
        MyGameManager.instance.curStage = 1;
        OpenStage.instance.SelectLevel();
        for (int i = 0; i < holdBack1.Length; i++)
        {
            holdBack1[i].gameObject.SetActive(true);
        }
        UIManager.instance.StartGameUI();
    }
    public void OpenStage2()
    {
        MyGameManager.instance.curLevel = 2;
        MyGameManager.instance.curStage = 2;
        StartCoroutine(OpenStage2Coro());

    }
    IEnumerator OpenStage2Coro()
    {
        // The direct branch has no waits, so holdBack1 is hidden and the game UI starts in the
        // same frame.
        if (MyGameManager.instance.isDirectorSelect)
        {
            OpenStage.instance.SelectLevel();

            for (int i = 0; i < holdBack1.Length; i++)
            {
                holdBack1[i].gameObject.SetActive(false);
            }
            UIManager.instance.StartGameUI();
        }
        else
        {
            OpenStage.instance.ActiveCurStage();
            OpenStage.instance.HideStageAll();
            OpenStage.instance.CurStageLandGoDownAndActive();
            // StartGameUI runs goUpTime + 2 seconds of scaled time after this call.
            OpenStage.instance.CurStageLandGoUp(1.5f,0.2f, out var goUpTime);
            yield return new WaitForSeconds(goUpTime);
            OpenStage.instance.ActiveDestina();
            yield return new WaitForSeconds(0.5f);
            OpenStage.instance.ActiveNpc();
            // ActiveEnv runs in the same frame as ActiveNpc, 0.5 seconds after ActiveDestina.
            OpenStage.instance.ActiveEnv();
            yield return new WaitForSeconds(1.5f);
            for (int i = 0; i < holdBack1.Length; i++)
            {
                holdBack1[i].gameObject.SetActive(false);
            }
            UIManager.instance.StartGameUI();
        }

    }
    public void OpenStage3()
    {
        MyGameManager.instance.curLevel = 2;
        MyGameManager.instance.curStage = 3;
        StartCoroutine(OpenStage3Coro());

    }
    IEnumerator OpenStage3Coro()
    {
        if (MyGameManager.instance.isDirectorSelect)
        {
            OpenStage.instance.SelectLevel();
            for (int i = 0; i < holdBack1.Length; i++)
            {
                holdBack1[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < holdBack2.Length; i++)
            {
                holdBack2[i].gameObject.SetActive(false);
            }

            UIManager.instance.StartGameUI();
        }
        else
        {
            OpenStage.instance.ActiveCurStage();
            OpenStage.instance.HideStageAll();
            OpenStage.instance.CurStageLandGoDownAndActive();
            OpenStage.instance.CurStageLandGoUp(1.5f,0.2f, out var goUpTime);
            yield return new WaitForSeconds(goUpTime);
            OpenStage.instance.ActiveDestina();
            yield return new WaitForSeconds(0.5f);
            OpenStage.instance.ActiveNpc();
            OpenStage.instance.ActiveEnv();
            yield return new WaitForSeconds(1.5f);
            // In level 2 stage 3, both branches turn off holdBack1 and holdBack2. In level 1 the
            // animated branch hides only holdBack2.
            for (int i = 0; i < holdBack1.Length; i++)
            {
                holdBack1[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < holdBack2.Length; i++)
            {
                holdBack2[i].gameObject.SetActive(false);
            }
            // StartGameUI is the last step on every path, so the UI appears only after the groups
            // are set.
            UIManager.instance.StartGameUI();
        }
    }
    #endregion
}
