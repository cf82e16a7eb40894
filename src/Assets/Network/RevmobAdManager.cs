/*
 * Wraps the RevMob ad SDK in a scene component. Awake starts a session using the per-platform app
 * ids. The Show methods then request fullscreen, popup or rewarded-video ads through that session.
 * The remaining public methods only log, except VideoLoaded, which displays the video that
 * ShowVideo created.
 */
using UnityEngine;
using System.Collections.Generic;

public class RevmobAdManager : MonoBehaviour
{
    // different app ids for each mobile platform (IOS and Android)
    static readonly Dictionary<string, string> REVMOB_APP_IDS = new Dictionary<string, string>
    {
        {"Android", "YOUR_ANDROID_REVMOB_APP_ID"},
        {"IOS", "YOUR_IOS_REVMOB_APP_ID"}
    };

    RevMob revmob;
    RevMobFullscreen revMobVideo;
    public static RevmobAdManager instance;

    public static RevmobAdManager Instance() {
		// Searches the scene only when the cached reference is null or its object was destroyed,
		// since Unity's bool conversion treats both as false; if none is found, it logs and
		// returns null.
		if (!instance) 
        {
			instance = FindObjectOfType(typeof(RevmobAdManager)) as RevmobAdManager;
			if (!instance)
				Debug.Log ("There should be one active RevmobAdManager object");
		}
		return instance;
	}

    void Awake () 
    {
        // Starting in Awake makes revmob ready before other components' Start methods call the
        // Show methods.
        revmob = RevMob.Start (REVMOB_APP_IDS, "RevmobAdManager");
    }
    
    public void ShowFullScreenAd()
    {
        // Show interstitial ad
        revmob.ShowFullscreen ();
    }

    // Show popup style ad
    public void ShowPopUpAd()
    {
        // Show popup
        revmob.ShowPopup ();
    }

    public void ShowVideo()
    {
        // Show video 
        revMobVideo = revmob.CreateRewardedVideo ();
    }

    public void VideoLoaded() {
        // ShowVideo must have run first, because revMobVideo is assigned nowhere else and is null
        // until then.
        revMobVideo.ShowRewardedVideo ();
        Debug.Log (">>> VideoLoaded");
    }

    public void VideoNotCompletelyLoaded() {
        Debug.Log (">>> VideoNotCompletelyLoaded");
    }

    public void VideoStarted() {
        Debug.Log (">>> VideoStarted");
    }

    public void VideoFinished() {
        Debug.Log (">>> VideoFinished");
    }

    // New Rewarded Video API

    public void RewardedVideoLoaded() {
        Debug.Log (">>> RewardedVideoLoaded");
    }

    public void RewardedVideoNotCompletelyLoaded() {
        Debug.Log (">>> RewardedVideoNotCompletelyLoaded");
    }

    public void RewardedVideoStarted() {
        Debug.Log (">>> RewardedVideoStarted");
    }

    public void RewardedVideoFinished() {
        Debug.Log (">>> RewardedVideoFinished");
    }

    public void RewardedVideoCompleted() {
        Debug.Log (">>> RewardedVideoCompleted");
    }

    public void RewardedPreRollDisplayed() {
        Debug.Log (">>> RewardedPreRollDisplayed");
    }
}
