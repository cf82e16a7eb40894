// Stand-in for the RevMob ad SDK, which can't be had here: no ad network; each ad shown is one log line naming it.
using System.Collections.Generic;
using UnityEngine;

public class RevMob
{
    public static RevMob Start(Dictionary<string, string> appIds, string gameObjectName) => new RevMob();

    public void ShowFullscreen() => Debug.Log("Ad: fullscreen");

    public void ShowPopup() => Debug.Log("Ad: popup");

    public RevMobFullscreen CreateRewardedVideo() => new RevMobFullscreen();
}

public class RevMobFullscreen
{
    public void ShowRewardedVideo() => Debug.Log("Ad: rewarded video");
}
