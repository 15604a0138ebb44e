/*
 * Freezes scaled game time as soon as this component starts.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour
{
    void Start()
    {
        Time.timeScale = 0f;
    }
}
