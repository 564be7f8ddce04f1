using UnityEngine;

/// <summary>
/// Plays the game's clips on the AudioSource beside it: 1 goal, 2 caught, 4 soul, 5 box down, 6 box up.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public AudioClip[] clips;

    public void StartBGM(int i)
    {
        GetComponent<AudioSource>().clip = clips[i];
        GetComponent<AudioSource>().Play();
    }

    public void ChangeSilence()
    {
        GetComponent<AudioSource>().mute = !GetComponent<AudioSource>().mute;
    }
}
