/*
 * Opens level 3 stages. OpenStageN writes curLevel 3 and its stage to MyGameManager, then either
 * enters directly or runs the land animation before starting the game UI. Stage 1 turns holdBack1
 * on. Stages 2 and 3 turn earlier groups off, and their animated branch calls ActiveEnv after
 * ActiveNpc.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class Level3 : MonoBehaviour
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
    #region 三关第一块选关绑定的方法
    public void OpenStage1()
    {
        MyGameManager.instance.curLevel = 3;
        MyGameManager.instance.curStage = 1;
        // Stage 1 always enters directly, whatever isDirectorSelect holds.
        OpenStage.instance.SelectLevel();
        for (int i = 0; i < holdBack1.Length; i++)
        {
            holdBack1[i].gameObject.SetActive(true);
        }
        UIManager.instance.StartGameUI();
    }
    public void OpenStage2()
    {
        MyGameManager.instance.curLevel = 3;
        MyGameManager.instance.curStage = 2;
        StartCoroutine(OpenStage2Coro());

    }
    IEnumerator OpenStage2Coro()
    {
        // When true, the land, destination and NPC steps are skipped and the UI starts in the same
        // frame.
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
            // If goUpTime is 0.8, ActiveDestina runs at 0.8 s, ActiveNpc and ActiveEnv at 1.3 s,
            // and StartGameUI at 2.8 s.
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
        MyGameManager.instance.curLevel = 3;
        MyGameManager.instance.curStage = 3;
        // The stage values are written first, so the OpenStage calls inside the coroutine run
        // after them.
        StartCoroutine(OpenStage3Coro());

    }
    IEnumerator OpenStage3Coro()
    {
        if (MyGameManager.instance.isDirectorSelect)
        {
            OpenStage.instance.SelectLevel();
            // Direct entry to stage 3 hides both holdBack1 and holdBack2.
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
            // The animated branch hides only holdBack2 and leaves holdBack1 as it was.
            for (int i = 0; i < holdBack2.Length; i++)
            {
                holdBack2[i].gameObject.SetActive(false);
            }
            UIManager.instance.StartGameUI();
        }
    }
    #endregion
}
