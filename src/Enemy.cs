/*
 * Drives an enemy through a small state machine run each frame. In go it passes a walking Speed of
 * 1.5 to the Animator until a Wall is close ahead. In Look it stops, picks a new facing from
 * world-axis raycasts, aligns onto the current Road tile's centre line and returns to go. Forward
 * motion is not set here; only the Animator's Speed parameter changes. curLand is filled in by
 * EnemyPointTrigger, and each turn also restarts the turning window on the child EnemyLongTrigger
 * and EnemyShortTrigger.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{   
    public GameObject[] landPoints;
    /// <summary>
    /// Road tile the enemy is over, set by EnemyPointTrigger; UpdatePos skips alignment while it is
    /// null.
    /// </summary>
    public GameObject curLand;
    /// <summary>
    /// Value sent to the Animator's Speed parameter: 0 in Look, 1.5 in go.
    /// </summary>
    public float speed;
    Animator animator;
    /// <summary>
    /// Update runs neither movement branch while this is Die.
    /// </summary>
    public EnemyState enemyState;
    public enum EnemyState { Die, Look,go}
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        enemyState = EnemyState.go;
    }

    // Update is called once per frame
    void Update()
    {
        // Pausing freezes the animator and so halts walking, but the state checks below still run.
        if (Player.isPause == true)
        {
           animator.speed = 0;
        }
        else
        {
           animator.speed = 1;
        }

        // Look and go are checked in sequence, so a Look that clears its path falls straight into
        // the go block and starts walking in the same Update.
        if (enemyState == EnemyState.Look)
        {
            
            speed = 0;
            SetMoveSpeed();
            CheckDir();
            // The forward ray is tested after CheckDir rotates; if it is still blocked the enemy
            // stays in Look and retries next frame.
            if (IsCanGo())
            {
                UpdatePos();
                enemyState = EnemyState.go;
            }
        }
        if (enemyState == EnemyState.go)
        {
            
            speed = 1.5f;
            SetMoveSpeed();
            if (!IsCanGo())
            {
                enemyState= EnemyState.Look;
            }
        }
    }
    /// <summary>
    /// Casts 0.395 units along the enemy's facing from child 2; only a nearest hit tagged Wall
    /// blocks, and any other hit or no hit counts as free.
    /// </summary>
    bool IsCanGo()
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.GetChild(2).position, transform.forward, out hit, 0.395f))
        {
            if (hit.transform.CompareTag("Wall"))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        return true;
    }
    /// <summary>
    /// Tests world +Z whatever the facing, with a longer 0.5 ray; the B, L and R variants below
    /// test -Z, -X and +X the same way.
    /// </summary>
    bool IsCanFDir()
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.GetChild(2).position, Vector3.forward, out hit, 0.5f))
        {
            if (hit.transform.CompareTag("Wall"))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        return true;
    }
    bool IsCanBDir()
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.GetChild(2).position, -Vector3.forward, out hit, 0.5f))
        {
            if (hit.transform.CompareTag("Wall"))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        return true;
    }
    bool IsCanLDir()
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.GetChild(2).position, -Vector3.right, out hit, 0.5f))
        {
            if (hit.transform.CompareTag("Wall"))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        return true;
    }
    bool IsCanRDir()
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.GetChild(2).position, Vector3.right, out hit, 0.5f))
        {
            if (hit.transform.CompareTag("Wall"))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        return true;
    }
    /// <summary>
    /// Counts open world directions and picks a facing from that count, where yaw 0 faces +Z, 90
    /// +X, 180 -Z and 270 -X. It first restarts the 0.5 s turning window on both child triggers and
    /// sets child 4's chang to 0.39.
    /// </summary>
    public void CheckDir()
    {
        transform.GetChild(3).GetComponent<EnemyLongTrigger>().StartTurning();
        transform.GetChild(4).GetComponent<MeshRenderer>().materials[0].SetFloat("chang", 0.39f);
        transform.GetChild(4).GetComponent<EnemyShortTrigger>().StartTurning();
        int dir = 0;
        if(IsCanFDir())
        {
            dir = dir + 1;
        }
        if (IsCanBDir())
        {
            dir = dir + 1;
        }
        if (IsCanLDir())
        {
            dir = dir + 1;
        }
        if (IsCanRDir())
        {
            dir = dir + 1;
        }
        // With no opening the facing is kept.
        if (dir == 0)
        {
            return;
        }
        else if (dir == 1)
        {
            // A single opening is taken whatever the current facing, so a dead end turns the enemy
            // back.
            if (IsCanFDir())
            {
                transform.eulerAngles = new Vector3(0, 0, 0);
            }
            else if(IsCanBDir())
            {
                transform.eulerAngles = new Vector3(0, 180, 0);
            }
            else if (IsCanLDir())
            {
                transform.eulerAngles = new Vector3(0, 270, 0);
            }
            else if (IsCanRDir())
            {
                transform.eulerAngles = new Vector3(0, 90, 0);
            }
        }
        else if (dir == 2)
        {
            // Two openings are handled as a corner: facing 180 with +Z and -X open, the enemy
            // turns to 270. A facing not listed in a branch is left unchanged.
            if (IsCanFDir())
            {
                if (IsCanLDir())
                {
                    if (transform.eulerAngles == new Vector3(0, 180, 0))
                    {
                        transform.eulerAngles = new Vector3(0, 270, 0);
                    }
                    else if (transform.eulerAngles == new Vector3(0, 90, 0))
                    {
                        transform.eulerAngles = new Vector3(0, 0, 0);
                    }
                    return;
                }    
                if (IsCanRDir())
                {
                    if (transform.eulerAngles == new Vector3(0, 180, 0))
                    {
                        transform.eulerAngles = new Vector3(0, 90, 0);
                    }
                    else if (transform.eulerAngles == new Vector3(0, 270, 0))
                    {
                        transform.eulerAngles = new Vector3(0, 0, 0);
                    }
                    return;
                }  
            }
            if (IsCanBDir())
            {
                if (IsCanLDir())
                {
                    if (transform.eulerAngles == new Vector3(0, 0, 0))
                    {
                        transform.eulerAngles = new Vector3(0, 270, 0);
                    }
                    else if (transform.eulerAngles == new Vector3(0, 90, 0))
                    {
                        transform.eulerAngles = new Vector3(0, 180, 0);
                    }
                    return;
                }    
                if (IsCanRDir())
                {
                    if (transform.eulerAngles == new Vector3(0, 0, 0))
                    {
                        transform.eulerAngles = new Vector3(0, 90, 0);
                    }
                    else if (transform.eulerAngles == new Vector3(0, 270, 0))
                    {
                        transform.eulerAngles = new Vector3(0, 180, 0);
                    }
                    return;
                }   
            }  
        }
        else if(dir == 3)
        {
            // With three openings the enemy reverses, e.g. yaw 90 becomes 270.
            if(transform.eulerAngles== new Vector3(0, 0, 0))
            {
                transform.eulerAngles = new Vector3(0, 180, 0);
            }
            else if(transform.eulerAngles == new Vector3(0, 180, 0))
            {
                transform.eulerAngles = new Vector3(0, 0, 0);
            }
            else if (transform.eulerAngles == new Vector3(0, 90, 0))
            {
                transform.eulerAngles = new Vector3(0, 270, 0);
            }
            else if (transform.eulerAngles == new Vector3(0, 270, 0))
            {
                transform.eulerAngles = new Vector3(0, 90, 0);
            }
        }
    }
    /// <summary>
    /// A speed of 0 is passed as 0 even when a Timer child exists; the Timer test relies on Unity's
    /// null check of the found component.
    /// </summary>
    public void SetMoveSpeed()
    {
        // While IceTool's Timer runs under the enemy, walking keeps the slowed Speed of 0.5.
        animator.SetFloat("Speed", speed > 0 && GetComponentInChildren<Timer>() ? 0.5f : speed);
    }
    public void DeBuffSlow()
    {
    }
    /// <summary>
    /// Restores Speed from the current speed field; the timer argument is not read.
    /// </summary>
    public void OnClearDeBuff(Timer timer)
    {
        GetComponent<Animator>().SetFloat("Speed", this.speed);
    }
    public void OnThunder()
    {
        Die();
    }
    /// <summary>
    /// Fires the Animator's Die trigger and sets the state so Update stops steering.
    /// </summary>
    public void Die()
    {
        GetComponent<Animator>().SetTrigger("Die");
        enemyState = EnemyState.Die;
    }
    /// <summary>
    /// Aligns sideways only: facing ±Z copies curLand's x, facing ±X copies its z. Example: at x
    /// 2.03 facing +Z over a tile at x 2, x becomes 2.
    /// </summary>
    public void UpdatePos()
    {
        if (curLand)
        {
            if (transform.forward == Vector3.forward || transform.forward == -Vector3.forward)
            {
                transform.position = new Vector3(curLand.transform.position.x, transform.position.y, transform.position.z);
            }
            if (transform.forward == -Vector3.right || transform.forward == Vector3.right)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, curLand.transform.position.z);
            }
        }
    }
}
