// Stand-in for the ETCJoystick touch stick asset. Touch is a device: the host holds the stick at an axis
// (onMoveStart once, then onMove and onMoveSpeed every frame while held) and releases it (onMoveEnd).
using UnityEngine;
using UnityEngine.Events;

public class ETCJoystick : MonoBehaviour
{
    public UnityEvent<Vector2> onMove = new UnityEvent<Vector2>();
    public UnityEvent<Vector2> onMoveSpeed = new UnityEvent<Vector2>();
    public UnityEvent onMoveStart = new UnityEvent();
    public UnityEvent onMoveEnd = new UnityEvent();
    bool isHeld;
    Vector2 axis;

    /// <summary>The host's part: a finger holds the stick at this axis.</summary>
    public void Hold(Vector2 stickAxis)
    {
        axis = stickAxis;
        if (!isHeld)
        {
            isHeld = true;
            onMoveStart.Invoke();
        }
    }

    /// <summary>The host's part: the finger lets go.</summary>
    public void Release()
    {
        isHeld = false;
        onMoveEnd.Invoke();
    }

    void Update()
    {
        if (isHeld)
        {
            onMove.Invoke(axis);
            onMoveSpeed.Invoke(axis);
        }
    }
}
