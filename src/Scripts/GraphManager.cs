/*
 * Drives the car selection screen. Every frame it reads the selected index from CarChoser.carNo
 * and fills the name, price, speed and acceleration labels. It shows Pick for unlocked cars and
 * Buy for locked ones, based on PrefsManager's unlock flags. Each pass also writes the car's top
 * speed and acceleration to PrefsManager, which PlayerController reads during play, so the stats
 * of the last car shown carry into the game.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(PlayerController))]
public class GraphManager : MonoBehaviour {

    public Text nameText;
    public Text speedText;
    public Text acceleration;
    public Text coinText;
    /// <summary>
    /// Static price of the car on display, set by SetCarDetails; it is 0 for the first car.
    /// </summary>
    public static int CoinRate;
    public int CarSpeedValue; 
    public  int CarAcc;
    public GameObject pick;
    public GameObject buy;
    bool isYesPressed = false;

	// Use this for initialization
	void Start () {
        // GameObject.Find only returns active objects, so Pick and Buy must be active when the
        // scene starts; Buy is hidden right after.
        pick = GameObject.Find("Pick");
        buy = GameObject.Find("Buy");
        buy.SetActive(false);
	
    }
	
	// Update is called once per frame
	void Update () {

        // Car 0 is always offered for picking and never checks an unlock flag.
        if (CarChoser.carNo == 0)
        {
            // After the name come the acceleration text and then the speed text, followed by the
            // price, top speed and acceleration as numbers. Here 180 and 8 equal PrefsManager's
            // defaults for speed and acceleration.
            SetCarDetails("0 Coins", "Jeep", "8 M/s", "180 Mph", 0 , 180 , 8);
            buy.SetActive(false);
            pick.SetActive(true);
        }
        if (CarChoser.carNo == 1)
        {
            SetCarDetails("40000 Coins", "Stock Car", "20 M/s", "350 Mph",40000 , 350 , 20);

            // A flag of 0, also returned when no flag was ever stored, shows Buy and 1 shows Pick;
            // any other value leaves both buttons as they were.
            if (PrefsManager.Instance().GetCarUnlock(CarChoser.carNo) == 0)
            {
                buy.SetActive(true);
                pick.SetActive(false);
                isYesPressed = false;
            }

            if (PrefsManager.Instance().GetCarUnlock(CarChoser.carNo) == 1)
            {
                buy.SetActive(false);
                pick.SetActive(true);
                isYesPressed = false;
            }
            
        }
         if(CarChoser.carNo == 2 )
         {
             SetCarDetails("30000 Coins", "Super Rider", "17 M/s", "300 Mph",30000 , 300  , 17);

             if (PrefsManager.Instance().GetCarUnlock(CarChoser.carNo) == 0)
             {
                 buy.SetActive(true);
                 pick.SetActive(false);
                 isYesPressed = false;
             }

             if (PrefsManager.Instance().GetCarUnlock(CarChoser.carNo) == 1)
             {
                 buy.SetActive(false);
                 pick.SetActive(true);
                 isYesPressed = false;
             }
         }
         if(CarChoser.carNo == 3)
         {
             SetCarDetails("20000 Coins", "Lincon Car", "15 M/s", "250 Mph",20000 , 250 , 15);

             if (PrefsManager.Instance().GetCarUnlock(CarChoser.carNo) == 0)
             {
                 buy.SetActive(true);
                 pick.SetActive(false);
                 isYesPressed = false;
             }

             if (PrefsManager.Instance().GetCarUnlock(CarChoser.carNo) == 1)
             {
                 buy.SetActive(false);
                 pick.SetActive(true);
                 isYesPressed = false;
             }
         }

         if(CarChoser.carNo == 4)
         {
             SetCarDetails("10000 Coins", "Vintage Racer", "12 M/s", "225 Mph",10000 , 225 , 12);

             if (PrefsManager.Instance().GetCarUnlock(CarChoser.carNo) == 0)
             {
                 buy.SetActive(true);
                 pick.SetActive(false);
                 isYesPressed = false;
             }

             if (PrefsManager.Instance().GetCarUnlock(CarChoser.carNo) == 1)
             {
                 buy.SetActive(false);
                 pick.SetActive(true);
                 isYesPressed = false;
             }
         }

         if(CarChoser.carNo == 5)
         {
             SetCarDetails("5000 Coins", "OldTimer", "9 M/s", "200 Mph",5000 , 200,9);

             if (PrefsManager.Instance().GetCarUnlock(CarChoser.carNo) == 0)
             {
                 buy.SetActive(true);
                 pick.SetActive(false);
                 isYesPressed = false;
             }

             if (PrefsManager.Instance().GetCarUnlock(CarChoser.carNo) == 1)
             {
                 buy.SetActive(false);
                 pick.SetActive(true);
                 isYesPressed = false;
             }
         }
	}

    /// <summary>
    /// Writes the text labels and stores the numeric values both on this component and in persisted
    /// preferences. Because Update calls this every frame, the preferences are rewritten each
    /// frame.
    /// </summary>
    public void SetCarDetails(string coinsValue , string nameofCar , string accelerationCar ,
        string speedofCar , int coinRate , int carSpeedValue , int carAcc)
    {
        coinText.text = coinsValue;
        nameText.text = nameofCar;
        speedText.text = speedofCar;
        acceleration.text = accelerationCar;
        CoinRate = coinRate;
        CarSpeedValue = carSpeedValue;
        CarAcc = carAcc;
        PrefsManager.Instance().SetSpeed(CarSpeedValue);
        PrefsManager.Instance().SetAcc(CarAcc);
        
       
    }

    public void BackToPreviousScene()
    {
        Application.LoadLevel("StartScene");
    }
}
