/*
 * Spawns the chosen player car and moves it each frame. Forward speed changes with the vertical
 * input and decays slowly, sideways drift comes from device tilt, and the position is clamped to
 * the road width. The current speed is published as the static velocity, which the traffic spawner
 * and HUD read. PlayerCar is the shared handle to the spawned car.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Holds one car's acceleration and top speed; a new one is built each frame from the values
/// PrefsManager stored.
/// </summary>
public class CarProperties
{
    public int Acceleration , HighestSpeed;

    public CarProperties(int acc , int speed)
    {
        Acceleration  = acc;
        HighestSpeed = speed;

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
    int IncDecDelta = 4;

    public GameObject[] playercar;

    bool DestroyRoad;

    public static GameObject PlayerCar;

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
        
        // This runs in Awake so that PlayerCar exists before other scripts' Start methods read it,
        // such as the camera's offset capture. The prefab index comes from the stored car ID,
        // which defaults to 0.
        PlayerCar = (GameObject)Instantiate(playercar[currentCarNum], playercar[currentCarNum].transform.position, playercar[currentCarNum].transform.rotation);

        // Parenting makes the collider follow the camera.
        backCarCollider.transform.parent = camera.transform;
    }

      void Start()
    {
        audioSource = GetComponent<AudioSource>();
        audioSource.clip = gameSound;
        audioSource.Play();
        
    }

      void BrakePressed()
      {
          // The flag allows one clip per second: it drops when a clip plays and stopMusic restores
          // it after one second, so holding a pedal does not retrigger the sound every frame.
          if (IsMusicPlaying)
          {
              IsMusicPlaying = false;
              audioSource.PlayOneShot(brake);
              StartCoroutine(stopMusic());
          }
      }

      void AccelerationPressed()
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

          // Tilt times the stored sensitivity, scaled by frame time; the same value is used below
          // as the car's roll in degrees.
          var x = Input.acceleration.x * PrefsManager.Instance().getGameSensitivity() * (Time.smoothDeltaTime * 22);

          if (speed > 0)
          {
              Vector3 carMoveOrg = PlayerCar.transform.position;
              Vector3 carMoveDest = new Vector3(PlayerCar.transform.position.x + x,
                 PlayerCar.transform.position.y, PlayerCar.transform.position.z + (speed + speedIncrement * Time.deltaTime) * Time.deltaTime);
              // The lerp factor is about dt times speed; for example, 0.016 × 60 ≈ 0.96, so the
              // car covers most of the computed step each frame.
              PlayerCar.transform.position = Vector3.Lerp(carMoveOrg, carMoveDest, Time.deltaTime * (speed + 15 * Time.deltaTime));
          }
          SetClamp();

          if (CnControls.CnInputManager.GetAxis("Vertical") > 0)
          {
              print("Cyrabex");
              speed += CnControls.CnInputManager.GetAxis("Vertical") * Time.deltaTime * carProp.Acceleration;
              AccelerationPressed();
          }
          if (CnControls.CnInputManager.GetAxis("Vertical") < 0)
          {
              BrakePressed();
              // Braking uses a hundred times the acceleration. With acceleration 8, full brake for
              // 0.02 s takes 16 off speed, while full throttle adds only 0.16.
              speed += CnControls.CnInputManager.GetAxis("Vertical") * Time.deltaTime * (carProp.Acceleration * 100);
              
          }
          speed -= (Time.deltaTime);

          // Speed is held between 60 and the car's top speed, then game over overrides it to 0. On
          // the next frame the movement block sees 0, so the car stays put.
          if (speed < 60)
          {
              speed = 60;
          }

          if (speed > carProp.HighestSpeed)
          {
              speed = carProp.HighestSpeed;
          }

          if (GameObject.FindGameObjectWithTag("Car").GetComponent<RoadGenerator>().isGameOver == true)
          {
              speed = 0;
          }

          velocity = (int)speed;

          speedLabel.text = (string.Format("{0:00} miles/hr", speed));
          PlayerCar.transform.rotation = Quaternion.Euler(0, 0, -x);

   }

    void SetClamp()
    {
        Vector3 pos = PlayerCar.transform.position;
        pos.x = Mathf.Clamp(PlayerCar.transform.position.x, -23.0f, 24.0f);
        PlayerCar.transform.position = pos;    
    }

    public void QuitScene()
    {
        Time.timeScale = 1;
        Application.LoadLevel("StartScene");
        GameObject.FindGameObjectWithTag("Car").GetComponent<RoadGenerator>().isGameOver = false;
    }

    public void RestartGame()
    {
        Time.timeScale = 1;
        Application.LoadLevel("GameScene");
        GameObject.FindGameObjectWithTag("Car").GetComponent<RoadGenerator>().isGameOver = false;
    }

    public void HealthSlider()
    {
        healthValue.text = GameObject.FindGameObjectWithTag("Car").GetComponent<RoadGenerator>().displayedHealth.ToString();
        slider.value = GameObject.FindGameObjectWithTag("Car").GetComponent<RoadGenerator>().displayedHealth;
    }
}
