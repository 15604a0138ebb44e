/*
 * Sets the time scale back to normal speed when this component starts.
 */
using UnityEngine;

public class Resume : MonoBehaviour
{
    void Start()
    {
        Time.timeScale = 1;
    }
}
