/*
 * Switches scenes by name from UI buttons. Most loads are immediate through Application.LoadLevel.
 * The game scene loads asynchronously in a coroutine that first hides the menu elements and shows
 * the two loading texts, which Start hides on entry.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadLevel : MonoBehaviour {

    public Slider loadingBar;
    public GameObject loadingText;
    public GameObject diagonalPanel;
    public GameObject settinButton;
    public GameObject buttonCoin;
    public GameObject helpButton;
    public GameObject title;
    AsyncOperation asynch;
    
    public GameObject loadinTexttwo;

	// Use this for initialization
	public void Start () {

        // Both loading texts start hidden so they appear only once LoadGameLevel runs.
        loadingText.SetActive(false);
        loadinTexttwo.SetActive(false);
    
	}

    //LOAD START SCENE
    public void LoadStartScene()
    {
        Application.LoadLevel("StartScene");
    }

    //LOAD GAME SCENE
    public void LoadGameScene()
    {
        StartCoroutine(LoadGameLevel("GameScene"));

    }

    //LOAD CHOOSE CAR SCENE
    public void LoadCarChoser()
    {
       Application.LoadLevel("CarChoser");
    }

    //LOAD SETTINGS SCENE
    public void LoadSettings()
    {
        Application.LoadLevel("SettingScene");
    }

    //LOAD HELP SCREEN SCENE
    public void LoadHelpScene()
    {
        // Scene names must match the build settings exactly, spelling included.
        Application.LoadLevel("HelpScence");
    }

    public void LoadHighScoerScene()
    {
        Application.LoadLevel("HighScoreScene");
    }

    //LOAD GAME LEVEL 
    IEnumerator LoadGameLevel(string level)
    {
        diagonalPanel.SetActive(false);
        settinButton.SetActive(false);
        buttonCoin.SetActive(false);
        helpButton.SetActive(false);
        title.SetActive(false);
        loadingText.SetActive(true);
        loadinTexttwo.SetActive(true);
        asynch = Application.LoadLevelAsync(level);

        // Yields one frame at a time until the scene finishes loading, keeping the loading texts
        // visible meanwhile.
        while (!asynch.isDone)
        {
            yield return null;
        }


    }
}
