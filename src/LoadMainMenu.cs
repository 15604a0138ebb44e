/*
 * Loads the scene named "Scene selection" whenever Sceneload is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadMainMenu : MonoBehaviour
{
    public void Sceneload()
    {
        SceneManager.LoadScene("Scene selection");

    }
}
