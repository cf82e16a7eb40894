using UnityEngine;
using UnityEngine.UI;

public class HighScoreSceneHandler : MonoBehaviour {

    public Text HighScoreText;
	// Use this for initialization
    void Start()
    {
        HighScoreText.text = PrefsManager.Instance().getHighScore() + " Coins";
        RevmobAdManager.Instance().ShowFullScreenAd();

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
