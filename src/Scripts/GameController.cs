/*
 * Runs the in-game HUD and the pause flow. Each frame it advances the distance label and turns the
 * car's coin-hit flag into a score increment. After game over it shows the game-over object with a
 * three-second delay. Pause and resume work through the global Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

    float time;
    public Text coins;
    public int Score = 0;
    public Text timerLabel;
    bool pauseButtonClick;
    GameObject panel;
    public GameObject gameOver;
    public GameObject playButton;
    public GameObject pauseButton;
    public static int CollectedCoins = 0;
 

    // Use this for initialization
    void Start()
    {
        panel = GameObject.FindGameObjectWithTag("Panel");
        panel.SetActive(false);
        playButton.SetActive(false);
        gameOver.SetActive(false);

     
    }

    void UpdateTimerLabel()
    {
        if (GameObject.FindGameObjectWithTag("Car").GetComponent<RoadGenerator>().isGameOver == true)
        {
            // This is queued again on every frame the flag stays set; GameOver only toggles
            // objects, so repeated calls leave the same state.
            Invoke("GameOver", 3f);
        }
        time += Time.deltaTime;
        // Current speed times total elapsed seconds, divided by 60; for example, velocity 120
        // after 30 s gives 60.
        var dist = (int)((PlayerController.velocity) * time / 60);
        timerLabel.text = "Dist Coverd:" + dist + " Miles";

        if(GameObject.FindGameObjectWithTag("Car").GetComponent<RoadGenerator>().isCoinHit == true)
        {
            Score++;
            // Clearing the flag after counting makes each hit add exactly one.
            GameObject.FindGameObjectWithTag("Car").GetComponent<RoadGenerator>().isCoinHit = false;
            CollectedCoins = Score;
            coins.text = " " + CollectedCoins;

        }
       
        
    }


    void Update()
    {

        UpdateTimerLabel();
        
 
    }

    public void OnClickPause()
    {
        // timeScale is global, so every exit from pause resets it to 1, including the scene loads.
        Time.timeScale = 0;
        panel.SetActive(true);
        playButton.SetActive(true);
        pauseButton.SetActive(false);
    }


   public void OnClickPlay()
   {
       Time.timeScale = 1;
       panel.SetActive(false);
       playButton.SetActive(false);
       pauseButton.SetActive(true);
   }

   public void YesQuit()
   {
       Application.LoadLevel("StartScene");
       Time.timeScale = 1;
   }

   public void NoQuit()
   {
       panel.SetActive(false);
       playButton.SetActive(false);
       pauseButton.SetActive(true);
       Time.timeScale = 1;
   }

   public void GameOver()
   {
       playButton.SetActive(false);
       pauseButton.SetActive(false);
       gameOver.SetActive(true);

   }

}
