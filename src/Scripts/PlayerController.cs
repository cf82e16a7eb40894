using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CarProperties
{
    public int Acceleration , HighestSpeed;

    public CarProperties(int acc , int spee)
    {
        Acceleration  = acc;
        HighestSpeed = spee;

    }

}

public class PlayerController : MonoBehaviour {

    public float speed = 60f;
    float speedIncrement = 1f;
    float brakePower = 22f;
    bool firstTime = true;
    public AudioClip gameSound, brake, acceleration;
    public AudioSource audioSource;


    bool IsMusicPlaying = true;
    public static int velocity;
    public Text speedLabel;
    int IncDecDElta = 4;

    public GameObject[] playercar;

    bool DestroyRoad;

    public static GameObject Playcars;

    GameObject camera;
    GameObject backCarCollider;
    int currentCarNum;
    public Slider slider;
    public Text healthText;
    public Text healthValue;

    void Awake()
    {
        backCarCollider = GameObject.Find("BackCarCollider");
        camera = GameObject.FindGameObjectWithTag("MainCamera");
        currentCarNum = PrefsManager.Instance().GetCarID();
        
        Playcars = (GameObject)Instantiate(playercar[currentCarNum], playercar[currentCarNum].transform.position, playercar[currentCarNum].transform.rotation);

        backCarCollider.transform.parent = camera.transform;
    }

      void Start()
    {
        audioSource = GetComponent<AudioSource>();
        audioSource.clip = gameSound;
        audioSource.Play();
        
    }

      void BreakPressed()
      {
          if (IsMusicPlaying)
          {
              IsMusicPlaying = false;
              audioSource.PlayOneShot(brake);
              StartCoroutine(stopMusic());
          }
      }

      void AccelrationPressed()
      {
          if (IsMusicPlaying)
          {
              IsMusicPlaying = false;
              audioSource.PlayOneShot(acceleration);
              StartCoroutine(stopMusic());
          }
      }


      IEnumerator stopMusic()
      {
          yield return new WaitForSeconds(1);
          IsMusicPlaying = true;
      }

      void Update()
      {

          HealthSlider();
          CarProperties carProp = new CarProperties(PrefsManager.Instance().GetAcc() , PrefsManager.Instance().GetSpeed());

          var x = Input.acceleration.x * PrefsManager.Instance().getGameSensitivity() * (Time.smoothDeltaTime * 22);

          if (speed > 0)
          {
              Vector3 carMoveOrg = Playcars.transform.position;
              Vector3 carMoveDest = new Vector3(Playcars.transform.position.x + x,
                 Playcars.transform.position.y, Playcars.transform.position.z + (speed + speedIncrement * Time.deltaTime) * Time.deltaTime);
              Playcars.transform.position = Vector3.Lerp(carMoveOrg, carMoveDest, Time.deltaTime * (speed + 15 * Time.deltaTime));
          }
          SetClamp();

          if (CnControls.CnInputManager.GetAxis("Vertical") > 0)
          {
              print("Cyrabex");
              speed += CnControls.CnInputManager.GetAxis("Vertical") * Time.deltaTime * carProp.Acceleration;
              AccelrationPressed();
          }
          if (CnControls.CnInputManager.GetAxis("Vertical") < 0)
          {
              BreakPressed();
              speed += CnControls.CnInputManager.GetAxis("Vertical") * Time.deltaTime * (carProp.Acceleration * 100);
              
          }
          speed -= (Time.deltaTime);

          if (speed < 60)
          {
              speed = 60;
          }

          if (speed > carProp.HighestSpeed)
          {
              speed = carProp.HighestSpeed;
          }

          if (GameObject.FindGameObjectWithTag("Car").GetComponent<RoadGenerator>().eventsTrue == true)
          {
              speed = 0;
          }

          velocity = (int)speed;

          speedLabel.text = (string.Format("{0:00} miles/hr", speed));
          Playcars.transform.rotation = Quaternion.Euler(0, 0, -x);

   }

    void SetClamp()
    {
        Vector3 pos = Playcars.transform.position;
        pos.x = Mathf.Clamp(Playcars.transform.position.x, -23.0f, 24.0f);
        Playcars.transform.position = pos;    
    }

    public void QuitScene()
    {
        Time.timeScale = 1;
        Application.LoadLevel("StartScene");
        GameObject.FindGameObjectWithTag("Car").GetComponent<RoadGenerator>().eventsTrue = false;
    }

    public void RestartGame()
    {
        Time.timeScale = 1;
        Application.LoadLevel("GameScene");
        GameObject.FindGameObjectWithTag("Car").GetComponent<RoadGenerator>().eventsTrue = false;
    }

    public void HealthSlider()
    {
        healthValue.text = GameObject.FindGameObjectWithTag("Car").GetComponent<RoadGenerator>().startHealth.ToString();
        slider.value = GameObject.FindGameObjectWithTag("Car").GetComponent<RoadGenerator>().startHealth;
    }
}
