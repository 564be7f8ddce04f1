using UnityEngine;

/// <summary>
/// Logs the local Euler angles once at start.
/// </summary>
public class Test : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log(transform.localEulerAngles);
    }
}
