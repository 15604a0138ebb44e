/*
 * Plays a video ad on the first Start and every fourth one after, counting starts in a shared
 * static field.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Ad3sec : MonoBehaviour
{
    static int loadCount = 0;

    void Start()
    {
        if (loadCount % 4 == 0)
        {
            ShowAd();
        }
        loadCount++;
    }

    public void ShowAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show("video");
        }
    }


}
