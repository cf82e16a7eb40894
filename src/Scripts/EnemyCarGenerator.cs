/*
 * Spawns road content ahead of the player car. A coroutine spawns traffic cars, and
 * InvokeRepeating spawns trees every 2 seconds and road blockers every 20 seconds. Traffic density
 * follows the player's published velocity. The player's z is cached on each physics step for
 * placing trees and blockers.
 */
using UnityEngine;
using System.Collections;

public class EnemyCarGenerator : MonoBehaviour {


    public GameObject[] EnemyCarPrefabs;
    int randomNum;
    float CarPosX;
    private GameObject EnemyCar;
    private float CarZPos;
    public Transform[] carSpawnPoints;
    public Transform[] barrierSpawnPoints;
    private int arrayNum;
    /// <summary>
    /// Read by each new traffic car in its Start to pick its speed; it holds the spawn-point index,
    /// 0 to 3, of the latest car.
    /// </summary>
    public int carNo;
    public GameObject roadBlockerPrefab;
    public GameObject[] TreePrefabs;
    int randomNumTree;
    float TreePosX;
    private GameObject Tree;
    private GameObject Tree2;
    GameObject rbOne;
    GameObject rbTwo;
    Vector3 boundsize;
   


	// Use this for initialization
    void Awake ()
    {
        StartCoroutine(InstantiateCars());
        // These are scheduled by method name as a string, so renaming InstantiateTrees or
        // InstantiateRB stops these calls without any compile error.
        InvokeRepeating("InstantiateTrees", 0.2f, 2.0f);
        InvokeRepeating("InstantiateRB", 3f, 20f);
    }
    void Start()
    {
    }

    void FixedUpdate()
    {
        CarZPos = PlayerController.PlayerCar.transform.position.z;
    }
    IEnumerator InstantiateCars()
    {
        float respawnrate = 2f;

        if (GameObject.FindGameObjectWithTag("Car").GetComponent<RoadGenerator>().isGameOver == false)
        {   
            
            while (true)
            {
                
                yield return new WaitForSeconds(respawnrate);
                // Integer division: two cars spawn per round at velocity 60, six at 180, and none
                // below 30.
                int count = PlayerController.velocity / 30;

                for (int i = 0;i < count; i++)
                {
                    // The integer overload excludes the upper bound, so only the first four spawn
                    // points are used. The prefab pick below needs at least six EnemyCarPrefabs.
                    arrayNum = Random.Range(0, 4);

                    CarPosX = carSpawnPoints[arrayNum].transform.position.x;
                    randomNum = Random.Range(0, 6);
                    yield return new WaitForSeconds(respawnrate / 8);
                    carNo = arrayNum;
              
                    // Cars in one round are placed 350, 400, 450 and so on ahead of the car's z at
                    // spawn time, a quarter second apart.
                    EnemyCar = (GameObject)Instantiate(EnemyCarPrefabs[randomNum], new Vector3(CarPosX, EnemyCarPrefabs[randomNum].transform.position.y,
              PlayerController.PlayerCar.transform.position.z + 350 + (i * 50)),
                EnemyCarPrefabs[randomNum].transform.rotation);
                }
            } 
        }

    }


    public void InstantiateRB()
    {
        if (GameObject.FindGameObjectWithTag("Car").GetComponent<RoadGenerator>().isGameOver == false)
        {

            int randomBarSpawn = Random.Range(0, 6);


            int ZValue = 400;

            Vector3 RBSpawnPlace = new Vector3(barrierSpawnPoints[randomBarSpawn].transform.position.x, roadBlockerPrefab.transform.position.y - 2, CarZPos + ZValue);

            rbOne = (GameObject)Instantiate(roadBlockerPrefab, RBSpawnPlace, roadBlockerPrefab.transform.rotation);

        }
    }
    
    //Trees Spwaning
   public  void InstantiateTrees()
    {
        if (GameObject.FindGameObjectWithTag("Car").GetComponent<RoadGenerator>().isGameOver == false)
        {
            randomNumTree = Random.Range(0, TreePrefabs.Length);
            // Both trees use the same distance, so the pair mirrors across x = 0, 30 to 40 units
            // out on each side.
            TreePosX = Random.Range(30f, 40f);
            Tree = (GameObject)Instantiate(TreePrefabs[randomNumTree], new Vector3(-TreePosX, TreePrefabs[randomNumTree].transform.position.y, CarZPos + 300),
                TreePrefabs[randomNumTree].transform.rotation);

            randomNumTree = Random.Range(0, TreePrefabs.Length);
            Tree2 = (GameObject)Instantiate(TreePrefabs[randomNumTree], new Vector3(TreePosX, TreePrefabs[randomNumTree].transform.position.y, CarZPos + 300),
                TreePrefabs[randomNumTree].transform.rotation);
        }
    }
}
