using UnityEngine;

/// <summary>
/// Moves a traffic car along z at a speed chosen once in Start. The speed comes from the
/// generator's carNo, which the generator sets to the spawn-point index just before creating this
/// car, so the lane decides the speed.
/// </summary>
public class EnemyCarController : MonoBehaviour {

    /// <summary>
    /// Scales the z step, so a negative value moves the car toward -z, against the player's forward
    /// travel.
    /// </summary>
    public int direction;   //Oncoming traffic direction 
    public float speed;
	// Use this for initialization
    void Start()
    {
        if (GameObject.Find("CarTReeGenerator").GetComponent<EnemyCarGenerator>().carNo == 0)
        {
            speed = 45f;
        }
        if (GameObject.Find("CarTReeGenerator").GetComponent<EnemyCarGenerator>().carNo == 1)
        {
            speed = 55f;
        }
        if (GameObject.Find("CarTReeGenerator").GetComponent<EnemyCarGenerator>().carNo == 2)
        {
            speed = 60f;
        }
        if (GameObject.Find("CarTReeGenerator").GetComponent<EnemyCarGenerator>().carNo == 3)
        {
            speed = 50f;
        }
        if (GameObject.Find("CarTReeGenerator").GetComponent<EnemyCarGenerator>().carNo == 4)
        {
           speed = 48f;
        }

        // After game over, cars spawned from then on stand still; cars already moving keep their
        // speed.
        if (GameObject.FindGameObjectWithTag("Car").GetComponent<RoadGenerator>().isGameOver == true)
        {
            speed = 0;
        }

    }
    void Update()
    {
        transform.position = new Vector3(transform.position.x , 
            transform.position.y, transform.position.z + speed * direction * Time.deltaTime);
    }

     
  
   
}
