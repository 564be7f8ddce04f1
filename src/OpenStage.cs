/*
 * Drives the level/stage hierarchy under MyGameManager.levels, where curLevel and curStage are
 * 1-based, so level child curLevel - 1 holds stage child curStage - 1. Each public method
 * re-resolves level, stage and land from those counters, so they stay correct after the counters
 * change. A stage's children are used by position: 0 holds land tiles, 2 is toggled by
 * ActiveDestina, 3 by ActiveNpc and 4 by ActiveEnv. It also spins the main camera's skybox every
 * frame and, on Awake, publishes a static instance and forces an asset unload and garbage
 * collection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;

public class OpenStage : MonoBehaviour
{
    public static OpenStage instance;
    public Transform level;
    public Transform stage;
    public Transform land;
    private float skyRota;
    public float speed;

    void Awake()
    {
        // The last component to run Awake becomes the static instance.
        instance = this;

        Object[] objectslistAfter = Resources.FindObjectsOfTypeAll(typeof(GameObject));
        for (var i = 0; i < objectslistAfter.Length; i++)
            objectslistAfter[i] = null;

        // Unload, collect and wait for finalizers, then unload and collect again, so objects
        // released by finalizers are freed in the second pass.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        System.GC.WaitForPendingFinalizers();
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The speed is added once per frame, so the spin depends on frame rate: speed 0.1 at 60
        // fps adds 6 to _Rotation each second.
        skyRota = Camera.main.GetComponent<Skybox>().material.GetFloat("_Rotation");
        Camera.main.GetComponent<Skybox>().material.SetFloat("_Rotation", skyRota + speed);
    }

    public void ActiveCurStage()
    {
        // curLevel or curStage of 0 would make GetChild(-1) throw.
        level = MyGameManager.instance.levels.transform.GetChild(MyGameManager.instance.curLevel - 1);
        stage = level.transform.GetChild(MyGameManager.instance.curStage - 1);
        for (var i = 0; i < level.transform.childCount; i++)
        {
            // Child i has sibling index i, so stages 1..curStage are shown and later ones hidden;
            // with curStage 3, children 0, 1 and 2 become active.
            if (level.transform.GetChild(i).GetSiblingIndex() + 1 <= MyGameManager.instance.curStage)
            {
                level.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
                level.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    // 激活选择关卡
    public void SelectLevel()
    {
        level = MyGameManager.instance.levels.transform.GetChild(MyGameManager.instance.curLevel - 1);
        stage = level.transform.GetChild(MyGameManager.instance.curStage - 1);
        for (var i = 0; i < level.transform.childCount; i++)
        {
            if (level.transform.GetChild(i).GetSiblingIndex() + 1 <= MyGameManager.instance.curStage)
            {
                level.transform.GetChild(i).gameObject.SetActive(true);
                // Earlier stages also hide their child 2, the object ActiveDestina turns on, so
                // among the shown stages only the current one keeps it.
                if (level.transform.GetChild(i).GetSiblingIndex() + 1 <
                    MyGameManager.instance.curStage)
                {
                    level.transform.GetChild(i).GetChild(2).gameObject.SetActive(false);
                }
            }
            else
                level.transform.GetChild(i).gameObject.SetActive(false);
        }
        for (var i = 0; i < stage.transform.childCount; i++)
        {
            stage.transform.GetChild(i).gameObject.SetActive(true);
        }
    }

    // 隐藏关卡的所有子关卡
    public void HideStageAll()
    {
        level = MyGameManager.instance.levels.transform.GetChild(MyGameManager.instance.curLevel - 1);
        stage = level.transform.GetChild(MyGameManager.instance.curStage - 1);
        // The bound counts the children of the same object held in stage, so every child of the
        // current stage is hidden.
        for (var i = 0; i < level.transform.GetChild(MyGameManager.instance.curStage-1).childCount; i++)
        {
            stage.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    public void CurStageLandGoDownAndActive()
    {
        level = MyGameManager.instance.levels.transform.GetChild(MyGameManager.instance.curLevel - 1);
        stage = level.transform.GetChild(MyGameManager.instance.curStage - 1);
        land = stage.GetChild(0);
        for (var i = 0; i < land.childCount; i++)
        {
            // Each tile is parked at world Y -10 and deactivated so CurStageLandGoUpCoro can raise
            // it; the land parent itself ends active.
            land.transform.GetChild(i).position = new Vector3(land.transform.GetChild(i).position.x, -10f,
                land.transform.GetChild(i).position.z);
            land.transform.GetChild(i).gameObject.SetActive(false);
        }
        land.gameObject.SetActive(true);
    }

    public void CurStageLandGoUp(float fastRate, float nextTime, out float time)
    {
        level = MyGameManager.instance.levels.transform.GetChild(MyGameManager.instance.curLevel - 1);
        stage = level.transform.GetChild(MyGameManager.instance.curStage - 1);
        land = stage.GetChild(0);
        // The reported time is an upper bound: with 10 tiles, nextTime 0.1 and fastRate 0.5, the
        // last tile starts at 0.9 and ends at 1.4, while time is 1.5.
        time = land.childCount * nextTime + fastRate;
        StartCoroutine(CurStageLandGoUpCoro(fastRate, nextTime));
    }

    IEnumerator CurStageLandGoUpCoro(float fastRate, float nextTime)
    {
        level = MyGameManager.instance.levels.transform.GetChild(MyGameManager.instance.curLevel - 1);
        stage = level.transform.GetChild(MyGameManager.instance.curStage - 1);
        land = stage.GetChild(0);
        for (var i = 0; i < land.childCount; i++)
        {
            land.transform.GetChild(i).gameObject.SetActive(true);
            // DOMoveY tweens world Y from the current position (-10 after
            // CurStageLandGoDownAndActive) to -0.5 over fastRate seconds; the loop does not wait
            // for it to finish.
            land.transform.GetChild(i).DOMoveY(-0.5f, fastRate);
            yield return new WaitForSeconds(nextTime);
        }
    }

    // 激活关卡的终点
    public void ActiveDestina()
    {
        MyGameManager.instance.levels.transform.GetChild(MyGameManager.instance.curLevel - 1).GetChild(MyGameManager.instance.curStage - 1).GetChild(2).gameObject.SetActive(true);
    }

    // 激活关卡的npc
    public void ActiveNpc()
    {
        MyGameManager.instance.levels.transform.GetChild(MyGameManager.instance.curLevel - 1).GetChild(MyGameManager.instance.curStage - 1).GetChild(3).gameObject.SetActive(true);
        // The player object is activated together with the NPCs.
        MyGameManager.instance.player.SetActive(true);
    }

    // 激活关卡的环境
    public void ActiveEnv()
    {
        MyGameManager.instance.levels.transform.GetChild(MyGameManager.instance.curLevel - 1).GetChild(MyGameManager.instance.curStage - 1).GetChild(4).gameObject.SetActive(true);
    }
}
