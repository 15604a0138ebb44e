/*
 * Plays the "video" ad placement on request, only when an ad is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdVideo : MonoBehaviour
{


    public void ShowAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show("video");
        }
    }
}
