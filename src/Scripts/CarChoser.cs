/*
 * Shows one car at a time for selection: the left and right buttons step a wrapping index through
 * carsToChoose, and UpdateCars moves that car to CenterPoint, sends the rest to RemotePoint and
 * copies the index into static carNo. OnBuyCar takes the price from stored coins and opens a
 * confirm panel, and YesPurchaseCar unlocks carNo. OnPickCar saves the index and loads StartScene.
 */
using UnityEngine;

public class CarChoser : MonoBehaviour {

   int incrementCar;
    public GameObject[] carsToChoose;
    private int currentCarNum;
    private float newXpos;
    public GameObject increaseSize;
    public static int carNo;
    private GameObject panel;
    private GameObject panel2;
    public Transform CenterPoint;
    public Transform RemotePoint;
    /// <summary>
    /// AUDIO SOURCES
    /// </summary>
    AudioSource audioSource;
    public AudioClip buttonSound;

    
    int isSold = 1;
	// Use this for initialization

      void Start()
    {
        // FindGameObjectWithTag finds only active objects, so both panels must be active when the
        // scene loads.
        panel = GameObject.FindGameObjectWithTag("PanelCarChose");
        panel2 = GameObject.FindGameObjectWithTag("PanelCarChose2");
        panel.SetActive(false);
        panel2.SetActive(false);
        RevmobAdManager.Instance().ShowPopUpAd();
      UpdateCars();
      
    }

      void UpdateCars()
      {
          for (int i = 0; i < carsToChoose.Length; i++)
          {
              if (i != currentCarNum)
              {
                  carsToChoose[i].transform.position = RemotePoint.position;
              }
          }
          carsToChoose[currentCarNum].transform.position = CenterPoint.position;
          print(currentCarNum + "  Cyrabex CurrentNumber");
          // Cars 0 and 2 are raised by 2 and 1.7 units wherever they were placed, so at least
          // three cars are required.
          carsToChoose[0].transform.position = new Vector3(carsToChoose[0].transform.position.x, carsToChoose[0].transform.position.y+2, carsToChoose[0].transform.position.z);
          carsToChoose[2].transform.position = new Vector3(carsToChoose[2].transform.position.x, carsToChoose[2].transform.position.y + 1.7f, carsToChoose[2].transform.position.z);
          if (currentCarNum == 3) { carsToChoose[currentCarNum].transform.position = new Vector3(carsToChoose[currentCarNum].transform.position.x, carsToChoose[currentCarNum].transform.position.y , carsToChoose[currentCarNum].transform.position.z); }
          carNo =  currentCarNum;
      }


    public void OnLeftClick()
    {
        // Wraps forward: with four cars, index 3 becomes 0.
        if (currentCarNum < carsToChoose.Length -1)
        {
            currentCarNum++;
        }
        else
        {
            currentCarNum = 0;
        }
        UpdateCars();
        this.gameObject.AddComponent(typeof(AudioSource));
        audioSource = GetComponent<AudioSource>();
        audioSource.clip = buttonSound;
        audioSource.Play();
    }


    public void OnRightClick()
    {
        // Wraps backward: with four cars, index 0 becomes 3.
        if (currentCarNum > 0)
        {
            currentCarNum--;
        }
        else
        {
            currentCarNum = carsToChoose.Length - 1;
        }
        UpdateCars();
        this.gameObject.AddComponent(typeof(AudioSource));
        audioSource = GetComponent<AudioSource>();
        audioSource.clip = buttonSound;
        audioSource.Play();
    }

    public void OnPickCar()
    {
        // Saves the shown index as the car ID before leaving the scene.
        PrefsManager.Instance().SetCarID(currentCarNum);
        Application.LoadLevel("StartScene");
    }

    public void OnBuyCar()
    {
        // The price is taken when the panel opens: 500 coins at a rate of 200 leaves 300.
        if (PrefsManager.Instance().getTotalCoins() >= GraphManager.CoinRate)
        {
            panel.SetActive(true);
            int s = PrefsManager.Instance().getTotalCoins() - GraphManager.CoinRate;
            PrefsManager.Instance().setTotalCoins(s);
        }
        else
        {
            panel2.SetActive(true);
        }

        

    }

    public void YesPurchaseCar()
    {
        
        // carNo is the index UpdateCars last showed; buy is then hidden on the GraphManager
        // object.
        PrefsManager.Instance().SetCarUnlock(carNo , 1);
        panel.SetActive(false);
        GameObject.Find("GraphManager").GetComponent<GraphManager>().buy.SetActive(false);
    }
   

   public void YesPurchaseCoin()
   {
       RevmobAdManager.Instance().ShowVideo();
       RevmobAdManager.Instance().VideoLoaded();
   }

   public void NoPurchase()
   {
       panel.SetActive(false);
       panel2.SetActive(false);
   }
}
