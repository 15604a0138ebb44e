/*
 * Restores the global listener volume to full when PlaySounds is called.
 */
using UnityEngine;

public class PlayAudio : MonoBehaviour
{
    public void PlaySounds()
    {
        AudioListener.volume = 1; 
    }
}
