/*
 * Player controller driven by the events of an ETCJoystick. In the scene with build index 1 the
 * character turns freely toward the stick. In other scenes it faces one of four world axes, and in
 * build index 2 it also eases the Blend float and stays aligned to the lane its PlayDownTrigger
 * child reports. The script never moves the player along its heading; it sets facing, the
 * Animator's Blend float and lane alignment, and Update eases Blend back toward 0 when idle. It
 * also runs the skills, spawning prefabs from PlayerTools, picking up and placing boxes, and the
 * separation/fuse pair that teleports the player to a soul copy left behind.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    private Animator animator;

    public bool isMoveStart;
    /// <summary>
    /// Static, so it is shared by all Players and survives scene loads; Update freezes the Animator
    /// while it is set.
    /// </summary>
    public static bool isPause;

    private GameObject soul1;
    private GameObject soul2;
    private bool hasSoul;

    /// <summary>
    /// Reset to 0 by each Player's Start.
    /// </summary>
    public static int enemyNum;
    public GameObject killPoint;
    public ETCJoystick eTCJoystick;
    private enum Dir
    {
        F,
        R,
        L,
        B
    }

    private enum PlayerAnimStatue
    {
        Idle,
        Run
    }

    private Dir dir;
    private PlayerAnimStatue playerAnimStatue;
    public GameObject getBoxTool;
    public float accelerateSpeed;
    public float decelerateSpeed;

    public float targetSpeed;
    float xAxis;
    float yAxis;
    public float curSpeedBlend;
    /// <summary>
    /// True between GetBoxTool and ReleaseBoxSkill; BoxTool reads it to keep the box button visible
    /// after exit.
    /// </summary>
    public bool isHasBox;
    int speedBlend;

    /// <summary>
    /// Set by FuseSkillCoro and cleared by PlayDownTrigger on reaching soulLand; while set,
    /// PlayerRun skips lane snapping.
    /// </summary>
    public bool isSoul;
    public GameObject soulLand;

    public float H;
    public float V;

    // Use this for initialization
    void Start()
    {
        animator = transform.GetComponent<Animator>();
        enemyNum = 0;
        eTCJoystick.onMoveSpeed.AddListener(OnMoveSpeed);
        eTCJoystick.onMove.AddListener(OnMove);
        eTCJoystick.onMoveStart.AddListener(OnMoveStart);
        eTCJoystick.onMoveEnd.AddListener(OnMoveEnd);
        speedBlend = Animator.StringToHash("Blend"); 
    }

    // Update is called once per frame
    void Update()
    {
        if (isPause)
        {
            animator.speed = 0;
        }
        else
        {
            animator.speed = 1;
        }
        // Lerp with t = deltaTime * decelerateSpeed removes that fraction of the remaining blend
        // each frame: decelerateSpeed 5 at 60 fps removes about 8%. In build index 1 the axes keep
        // their last non-zero values, so only OnMoveEnd starts this slowdown.
        if ((xAxis == 0 && yAxis == 0) || isMoveStart ==false)
        {
            targetSpeed = 0;
            curSpeedBlend = Mathf.Lerp(curSpeedBlend, targetSpeed, Time.deltaTime * decelerateSpeed);
            animator.SetFloat(speedBlend, curSpeedBlend);                                                                          
        }
    }

    private void OnMoveStart()
    {
        isMoveStart = true;
    }

    private void OnMoveEnd()
    {
        isMoveStart = false;
    }

    void OnMove(Vector2 axis)
    {
        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            if (axis.x != 0 || axis.y != 0)
            {
                xAxis = axis.x;
                yAxis = axis.y;

                // Looking at a point offset by the stick vector on the XZ plane turns the player
                // toward the stick direction.
                Vector3 nextStep = transform.position + new Vector3(axis.x, 0, axis.y);
                transform.LookAt(nextStep);

                targetSpeed = 5;
                curSpeedBlend = Mathf.Lerp(curSpeedBlend, targetSpeed, Time.deltaTime * accelerateSpeed);
                animator.SetFloat(speedBlend, curSpeedBlend);
            }
        }
        else
        {
            if (isMoveStart)
            {
                xAxis = axis.x;
                yAxis = axis.y;
                // The dominant axis picks the direction, and ties go to x: (0.5, -0.5) turns
                // right, while (0, 0) changes nothing.
                if (Mathf.Abs(axis.x) >= Mathf.Abs(axis.y))
                {
                    if (axis.x > 0)
                    {
                        TurnTo(Dir.R);
                        PlayerRun();
                    }

                    if (axis.x < 0)
                    {
                        TurnTo(Dir.L);
                        PlayerRun();
                    }
                }
                else if (Mathf.Abs(axis.x) < Mathf.Abs(axis.y))
                {
                    if (axis.y > 0)
                    {
                        TurnTo(Dir.F);
                        PlayerRun();
                    }

                    if (axis.y < 0)
                    {
                        TurnTo(Dir.B);
                        PlayerRun();
                    }
                }
            }
        }
    }

    private bool IsCanWalk()
    {
        // Casts 0.5 units forward from 0.2 above the pivot; only a first hit tagged Wall or
        // WallMagic blocks, and any other hit or no hit allows walking.
        if (Physics.Raycast(transform.position + new Vector3(0, 0.2f, 0), transform.forward, out RaycastHit hit, 0.5f))
        {
            if (hit.transform.gameObject.CompareTag("Wall")||hit.transform.gameObject.CompareTag("WallMagic"))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        else
        {
            return true;
        }
    }

    void TurnTo(Dir _dir)
    {
        switch (_dir)
        {
            case Dir.R:
                transform.LookAt(transform.position + Vector3.right);
                dir = Dir.R;
                break;
            case Dir.L:
                transform.LookAt(transform.position + Vector3.left);
                dir = Dir.L;
                break;
            case Dir.F:
                transform.LookAt(transform.position + Vector3.forward);
                dir = Dir.F;
                break;
            case Dir.B:
                transform.LookAt(transform.position + Vector3.back);
                dir = Dir.B;
                break;
        }
    }

    void ChangePlayerAnimSta(PlayerAnimStatue _playerAnimStatue)
    {
        playerAnimStatue = _playerAnimStatue;
        switch (playerAnimStatue)
        {
            case PlayerAnimStatue.Idle:
                animator.SetTrigger("Idle");
                break;
            case PlayerAnimStatue.Run:
                animator.SetTrigger("Run");
                break;
        }
    }

    void PlayerRun()
    {
        if (SceneManager.GetActiveScene().buildIndex == 2)
        {
            targetSpeed = 5;
            curSpeedBlend = Mathf.Lerp(curSpeedBlend, targetSpeed, Time.deltaTime * accelerateSpeed);
            animator.SetFloat(speedBlend, curSpeedBlend);
            if (!isSoul)
            {
                // TurnTo sets forward to an exact world axis, and Unity's Vector3 == tolerates
                // tiny float error. Moving along Z copies the nearest tile's X, and moving along X
                // copies its Z, keeping the player centred in the lane.
                if ((transform.forward == Vector3.forward) || (transform.forward == Vector3.back))
                {
                    transform.position = new Vector3(transform.GetChild(2).GetComponent<PlayDownTrigger>().GetCurLand().transform.position.x, transform.position.y, transform.position.z);
                }
                if ((transform.forward == Vector3.right) || (transform.forward == Vector3.left))
                {
                    transform.position = new Vector3(transform.position.x, transform.position.y, transform.GetChild(2).GetComponent<PlayDownTrigger>().GetCurLand().transform.position.z);
                }
            }
        }
    }

    void PlayerStop()
    {
    }

    void OnMoveSpeed(Vector2 speed)
    {
    }

    public void ReleaseSeparationSkill()
    {
        StartCoroutine(SeparationSoulCoro());
    }

    IEnumerator SeparationSoulCoro()
    {
        animator.SetTrigger("Soul");
         yield return new WaitForSeconds(0.4f);
         // soulLand is captured only on the first separation, since hasSoul is never reset here;
         // later separations just replace the old soul copy.
         if (hasSoul)
         {
             Destroy(soul1);
         }
         else
         {
             soulLand = transform.GetChild(2).GetComponent<PlayDownTrigger>().GetCurLand();
         }
         soul1 = Instantiate(GetComponent<PlayerTools>().soul, transform.position, Quaternion.identity);
         UIManager.instance.fuseBtn.SetActive(true);
         hasSoul = true;
        // Clears the game manager's isClick flag once the skill finishes, as the box skills also
        // do.
        MyGameManager.instance.isClick = false;
    }

    public void ReleaseFuseSkill()
    {
        StartCoroutine(FuseSkillCoro());
    }

    /// <summary>
    /// Needs an earlier separation so that soul1 exists. A new soul copy is left where the player
    /// stands, the player moves to soul1, soul1 is destroyed and the new copy becomes soul1, so
    /// repeated fuses bounce between two spots.
    /// </summary>
    IEnumerator FuseSkillCoro()
    {    
        animator.SetTrigger("Soul");
        isSoul = true;
        yield return new WaitForSeconds(0.4f);

        soul2 = Instantiate(GetComponent<PlayerTools>().soul, transform.position, Quaternion.identity);
        Physics.autoSyncTransforms = false;
        transform.position = soul1.transform.position;
        Physics.autoSyncTransforms = true;
        Destroy(soul1);
        soul1 = soul2;
        MyGameManager.instance.isClick = false;
    }

    public void ReleaseIceSkill()
    {
        Instantiate(GetComponent<PlayerTools>().iceTool, transform.position, Quaternion.identity);

    }

    public void ReleaseThunderSkill()
    {
        Instantiate(GetComponent<PlayerTools>().thunderTool, transform.position, Quaternion.identity);
        // The thunder UI is hidden after use; TakeToolTrigger shows it again when an object named
        // ThunderTool is touched.
        UIManager.instance.thunderUI.SetActive(false);
    }
     public void GetBoxTool()
    {
        animator.SetTrigger("PutDown");
        // Needs getBoxTool set by BoxTool or TakeToolTrigger; the box is lifted to Y 40 and
        // destroyed 0.5 s later.
        getBoxTool.transform.position = new Vector3(getBoxTool.transform.position.x, 40, getBoxTool.transform.position.z);
        UIManager.instance.SetBoxBtn.SetActive(true);
        UIManager.instance.SetBoxBtn.GetComponent<UnityEngine.UI.Image>().sprite = UIManager.instance.SetBoxBtn.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite;
        isHasBox = true;
        // Invoke looks the method up by its string name, so renaming DestoryBox silently stops the
        // destroy.
        Invoke("DestoryBox", 0.5f);
        MyGameManager.instance.isClick = false;
    }

    //Invoked
    private void DestoryBox()
    {
        Destroy(getBoxTool);
    }

     public void ReleaseBoxSkill()
    {
       // A fresh box prefab is spawned at the player's position, because the picked-up box was
       // destroyed.
       Instantiate(GetComponent<PlayerTools>().boxTool, transform.position, Quaternion.identity);
        isHasBox = false;
        UIManager.instance.SetBoxBtn.SetActive(false);
         animator.SetTrigger("PutDown");
        MyGameManager.instance.isClick = false;
    }
    public void ChangeStepSkill()
    {
        UIManager.instance.stepChangeUI.SetActive(true);
    }
}
