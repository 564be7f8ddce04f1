/*
 * Opens the four stages of level 5. Each OpenStageN sets curLevel 5 and its stage on
 * MyGameManager, prepares the stage through OpenStage and finishes with StartGameUI. Stage 1
 * always enters directly and turns holdBack1 on. Stages 2 to 4 branch on isDirectorSelect. Direct
 * entry turns off every holdBack group below the stage. The animated branch raises the land,
 * waits, shows the destination, then the NPCs and environment, and turns off only the previous
 * stage's group.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class Level5 : MonoBehaviour
{
    public GameObject[] holdBack1;
    public GameObject[] holdBack2;
    public GameObject[] holdBack3;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    #region 五关第一块选关绑定的方法
    public void OpenStage1()
    {
        MyGameManager.instance.curLevel = 5;
        MyGameManager.instance.curStage = 1;
        // Stage 1 ignores isDirectorSelect and starts the UI in the same call.
        OpenStage.instance.SelectLevel();
        for (int i = 0; i < holdBack1.Length; i++)
        {
            holdBack1[i].gameObject.SetActive(true);
        }
        UIManager.instance.StartGameUI();
    }

    public void OpenStage2()
    {
        MyGameManager.instance.curLevel = 5;
        MyGameManager.instance.curStage = 2;
        StartCoroutine(OpenStage2Coro());

    }
    IEnumerator OpenStage2Coro()
    {
        // Direct entry has no yields, so the coroutine finishes inside StartCoroutine.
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
            // ActiveDestina runs at goUpTime, ActiveNpc and ActiveEnv 0.5 s later, and StartGameUI
            // 1.5 s after that. With goUpTime 1.2, the UI starts at 3.2 s of scaled time.
            OpenStage.instance.CurStageLandGoUp(1.5f,0.2f, out var goUpTime);
            yield return new WaitForSeconds(goUpTime);
            OpenStage.instance.ActiveDestina();
            yield return new WaitForSeconds(0.5f);
            OpenStage.instance.ActiveNpc();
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
        MyGameManager.instance.curLevel = 5;
        MyGameManager.instance.curStage = 3;
        // The stage values are written first, so the OpenStage calls in the coroutine run after
        // them.
        StartCoroutine(OpenStage3Coro());

    }
    IEnumerator OpenStage3Coro()
    {
        if (MyGameManager.instance.isDirectorSelect)
        {
            // Direct entry to stage 3 hides holdBack1 and holdBack2.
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
            // The animated branch hides only holdBack2.
            for (int i = 0; i < holdBack2.Length; i++)
            {
                holdBack2[i].gameObject.SetActive(false);
            }
            UIManager.instance.StartGameUI();
        }

    }

    public void OpenStage4()
    {
        MyGameManager.instance.curLevel = 5;
        MyGameManager.instance.curStage = 4;
        // Stage 4 uses holdBack3, the last group this script holds.
        StartCoroutine(OpenStage4Coro());

    }
    IEnumerator OpenStage4Coro()
    {
        if (MyGameManager.instance.isDirectorSelect)
        {
            // Direct entry to stage 4 hides all three groups, holdBack1 to holdBack3.
            OpenStage.instance.SelectLevel();
            for (int i = 0; i < holdBack1.Length; i++)
            {
                holdBack1[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < holdBack2.Length; i++)
            {
                holdBack2[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < holdBack3.Length; i++)
            {
                holdBack3[i].gameObject.SetActive(false);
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
            // The animated branch hides only holdBack3 and leaves holdBack1 and holdBack2 as they
            // were.
            for (int i = 0; i < holdBack3.Length; i++)
            {
                holdBack3[i].gameObject.SetActive(false);
            }
            // Unlike level 1 stage 4, no extra object is turned on before the UI starts.
            UIManager.instance.StartGameUI();
        }
    }
    #endregion
}
