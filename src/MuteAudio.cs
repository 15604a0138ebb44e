/*
 * Silences all audio by setting the global listener volume to zero.
 */
using UnityEngine;

public class MuteAudio : MonoBehaviour
{
    public void MuteSounds()
    {
        AudioListener.volume = 0;
    }
}
