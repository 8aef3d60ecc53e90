using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class Adcontroller : MonoBehaviour {
    public string RewardedPlacement = "rewardedVideo";

    /// <summary>
    /// Calls back true only when the video was watched to the end.
    /// </summary>
    public void PlayUnityVideoAd(Action<bool> callback)
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = result => callback(result == ShowResult.Finished);
        Advertisement.Show(RewardedPlacement, options);
    }
}
