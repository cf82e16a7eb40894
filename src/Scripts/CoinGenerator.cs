/*
 * Two coroutines started in Start spawn pickups 200 units ahead of the player car. Coins come in
 * runs of four that share one x position. A health pickup appears every 10 to 14 seconds at a
 * random x.
 */
using UnityEngine;
using System.Collections;

public class CoinGenerator : MonoBehaviour
{
    public GameObject coin;
    public GameObject healthIncreaser;
	// Use this for initialization
	void Start () {
        StartCoroutine(SpawnCoins());
        StartCoroutine(SpawnHealth());
	}

    IEnumerator SpawnCoins()
    {
        // The game-over flag is read once, when the coroutine begins; after that the loop runs
        // until the coroutine is stopped or its object is destroyed.
        if (GameObject.FindGameObjectWithTag("Car").GetComponent<RoadGenerator>().isGameOver == false)
        {
            while (true)
            {
                yield return new WaitForSeconds(2f);
                int count = 4;
                // One x is drawn per run, and each coin takes the car's z at its own spawn moment,
                // so the run stretches along the road.
                float x = Random.Range(-8f, 8f);
                for (int i = 0; i < count; i++)
                {

                    yield return new WaitForSeconds(Random.Range(0.3f, 0.8f));


                    Instantiate(coin, new Vector3(x, transform.position.y + 1.5f,
                      transform.position.z + PlayerController.PlayerCar.transform.position.z + 200), Quaternion.identity);
                }
            }
        }

    }

    IEnumerator SpawnHealth()
    {
        if (GameObject.FindGameObjectWithTag("Car").GetComponent<RoadGenerator>().isGameOver == false)
        {
            while (true)
            {
                yield return new WaitForSeconds(Random.Range(10, 15));
                // The integer overload excludes the upper bound, so x is a whole number from -20
                // to 19.
                float x = Random.Range(-20, 20);

                Instantiate(healthIncreaser, new Vector3(x, transform.position.y + 1.5f,
                  transform.position.z + PlayerController.PlayerCar.transform.position.z + 200), Quaternion.identity);
            }
        }

    }


}
