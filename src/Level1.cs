/*
 * Selects stages for level 1. Each OpenStageN writes curLevel 1 and its stage to MyGameManager,
 * prepares the stage through OpenStage, sets the holdBack groups and calls StartGameUI. Stage 1
 * always enters through SelectLevel and turns holdBack1 on. Stages 2 to 4 branch on
 * isDirectorSelect. Direct entry turns off every holdBack group below the chosen stage. The other
 * branch plays the land sequence and turns off only the previous stage's group. Stage 4 turns
 * activeObj on in both branches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;

public class Level1 : MonoBehaviour
{
    /// <summary>
    /// OpenStage1 turns holdBack1 on, and later stages turn holdBack1 to holdBack3 off.
    /// </summary>
    public GameObject[] holdBack1;
    public GameObject[] holdBack2;
    public GameObject[] holdBack3;
    public GameObject[] holdBack4;
    public GameObject activeObj;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    #region 一关第一块选关绑定的方法
    public void OpenStage1()
    {
        MyGameManager.instance.curLevel = 1;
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
        MyGameManager.instance.curLevel = 1;
        MyGameManager.instance.curStage = 2;
        // curLevel and curStage are written before the coroutine starts, so every OpenStage call
        // inside it runs after them.
        StartCoroutine(OpenStage2Coro());

    }
    IEnumerator OpenStage2Coro()
    {
        // The direct branch has no yields, so it finishes inside StartCoroutine.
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
            // The out parameter fills goUpTime at once, so the wait below matches it. StartGameUI
            // follows goUpTime + 2 seconds later, for example 3 seconds when goUpTime is 1.
            OpenStage.instance.CurStageLandGoUp(1.5f,0.2f, out var goUpTime);
            // WaitForSeconds counts scaled time, so these waits follow Time.timeScale.
            yield return new WaitForSeconds(goUpTime);
            OpenStage.instance.ActiveDestina();
            yield return new WaitForSeconds(0.5f);
            OpenStage.instance.ActiveNpc();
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
        MyGameManager.instance.curLevel = 1;
        MyGameManager.instance.curStage = 3;
        // The sequence runs on this component, so deactivating its GameObject partway stops it
        // before StartGameUI.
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
            yield return new WaitForSeconds(1.5f);
            // Unlike the direct branch, this one leaves holdBack1 alone and turns off only
            // holdBack2.
            for (int i = 0; i < holdBack2.Length; i++)
            {
                holdBack2[i].gameObject.SetActive(false);
            }
            UIManager.instance.StartGameUI();
        }
    }
    public void OpenStage4()
    {
        MyGameManager.instance.curLevel = 1;
        MyGameManager.instance.curStage = 4;
        StartCoroutine(OpenStage4Coro());

    }
    IEnumerator OpenStage4Coro()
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
            for (int i = 0; i < holdBack3.Length; i++)
            {
                holdBack3[i].gameObject.SetActive(false);
            }

            // activeObj is turned on after the holdBack groups are hidden, in both branches of
            // stage 4.
            activeObj.gameObject.SetActive(true);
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
            yield return new WaitForSeconds(1.5f);
            for (int i = 0; i < holdBack3.Length; i++)
            {
                holdBack3[i].gameObject.SetActive(false);
            }
            activeObj.gameObject.SetActive(true);
            UIManager.instance.StartGameUI();
        }
    }
    #endregion
}
