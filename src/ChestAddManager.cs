/*
 * Plays the "rewardedVideo" placement when called, and does nothing if no ad is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ChestAddManager : MonoBehaviour
{


    public void ShowAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show("rewardedVideo");
        }
    }
}
