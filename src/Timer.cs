using System;
using UnityEngine;

/// <summary>
/// Calls back once with itself after the given seconds of frame time, then destroys its own object.
/// </summary>
public class Timer : MonoBehaviour
{
    private float time;
    private Action<Timer> callback;

    public void start(float seconds, Action<Timer> onTime)
    {
        time = seconds;
        callback = onTime;
    }

    // Update is called once per frame
    void Update()
    {
        if (callback != null)
        {
            time -= Time.deltaTime;
            if (time <= 0)
            {
                Action<Timer> onTime = callback;
                callback = null;
                onTime(this);
                Destroy(gameObject);
            }
        }
    }
}
