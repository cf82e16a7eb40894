/*
 * Acts as the player car's physics handler for a racing game. Trigger events recycle road
 * segments, collect coins and aid boxes, and drain health while the car scrapes a fence. Crashes
 * with enemy cars or blockers cost health and spawn an explosion. All health changes go through
 * Health, which clamps the value and calls GameOver once at zero. GameOver mutes the player's
 * audio, saves high score and coin totals through PrefsManager, and shows a full-screen ad.
 */
using UnityEngine;

public class RoadGenerator : MonoBehaviour 
{
	public int totalCoins;

	private int gamePlayCoins;
	private int collectedCoins;

	public GameObject roadPrefab;
	public GameObject particleEffect;
	public GameObject sideSparkPrefab;

	private GameObject previousRoadUnit;
	public GameObject currentRoadUnit;

	public bool isGameOver;

	// audio
	public AudioClip carExplode;
	public AudioClip coinGot;
	public bool isCoinHit;
	
	public AudioSource audioSource ;

	/// <summary>
	/// Z offset added to the road prefab's own z for the next spawned segment. It grows by 700
	/// after each spawn.
	/// </summary>
	private int AddRoadDelta = 0;
	/// <summary>
	/// Kept as a float so the 0.3 fence damage per physics step adds up. displayedHealth is its
	/// truncated integer copy.
	/// </summary>
	private float health;
	public int displayedHealth;

	void Start () 
	{
		health = 100;
		displayedHealth = 100;

		totalCoins = PrefsManager.Instance().getTotalCoins();
	}

	void FixedUpdate() {
		
	}

	void OnTriggerEnter(Collider other) 
	{
		// Only two spawned segments are tracked: the older one is destroyed before shifting. With
		// prefab z = 0, segments spawn at 0, 700, 1400 and so on.
		if (other.gameObject.tag == "RoadUnitCollider1"){
			
			if (previousRoadUnit != null){
				Destroy(previousRoadUnit);
			}

			Vector3 spawnPosition = new Vector3 (0, 0,  roadPrefab.transform.position.z + AddRoadDelta);

			previousRoadUnit = currentRoadUnit;
			currentRoadUnit = Instantiate (roadPrefab, spawnPosition, Quaternion.identity) as GameObject;

			AddRoadDelta += 700;
		}
		if (other.gameObject.tag == "Coin") 
		{
			Destroy(other.gameObject);
			isCoinHit = true;
			// audio
			gameObject.AddComponent<AudioSource>();
			audioSource = GetComponent<AudioSource>();
			audioSource.clip = coinGot;
			audioSource.Play(); 
		}

		if (other.gameObject.tag == "AidBox") 
		{
			Destroy(other.gameObject);
			Health (0, 10);
		}
	}

	/// <summary>
	/// Runs every physics step while touching a fence, so damage accumulates. From 100, one step
	/// gives 99.7, shown as 99.
	/// </summary>
	void OnTriggerStay (Collider other){
		if(other.gameObject.tag == "SideFenceLeft"){
			Health (0.3f, 0);

			// side spark
			GameObject spark = Instantiate (sideSparkPrefab, 
				new Vector3(transform.position.x-3.0f, transform.position.y+2.5f, transform.position.z), 
				Quaternion.Euler(0, -90, 0)) as GameObject;
			Destroy (spark, 0.2f);
		}

		if(other.gameObject.tag == "SideFenceRight"){
			Health (0.3f, 0);

			// side spark
			GameObject spark = Instantiate (sideSparkPrefab, 
				new Vector3(transform.position.x+2.0f, transform.position.y+3, transform.position.z), 
				Quaternion.Euler(0, 90, 0)) as GameObject;
			Destroy (spark, 0.2f);
		}
	}

	void OnCollisionEnter(Collision other){
		if(other.gameObject.tag == "EnemyCar" || other.gameObject.tag == "RoadBlocker"){
			Health(10f, 0);

			// explode
			Vector3 particlePosition = new Vector3 (transform.position.x, transform.position.y + 4, transform.position.z+ 2);
			GameObject explode = Instantiate (particleEffect,particlePosition, Quaternion.identity) as GameObject;

			// sound effect
			gameObject.AddComponent<AudioSource>();
			audioSource = GetComponent<AudioSource>();
			audioSource.clip = carExplode;
			audioSource.Play(); 

			Destroy (explode, 1.0f);
		}
	}

	/// <summary>
	/// Damage is subtracted and aid added, then both values are clamped to 0..100.
	/// </summary>
	void Health (float damage, int aidbox){

		health -= damage;
		health += aidbox;
		displayedHealth = (int)health;

		if(health <= 0 || displayedHealth <= 0)
		{
			health = 0;
			displayedHealth = 0;
			// isGameOver makes further damage at zero skip GameOver, so the game-over work happens
			// only once.
			if(!isGameOver)
				GameOver ();
		}

		if(health >= 100 || displayedHealth >= 100){
			health = 100;
			displayedHealth = 100;
		}
	}

	void GameOver()
	{
		isGameOver = true;

		// Finds the player object by scene name, so renaming that object breaks this lookup.
		GameObject.Find("PlayerGenerator").GetComponent<PlayerController>().audioSource.mute = true;

		
		// explode
		Vector3 particlePosition = new Vector3 (transform.position.x, transform.position.y + 4, transform.position.z+ 2);
		GameObject explode = Instantiate (particleEffect,particlePosition, Quaternion.identity) as GameObject;
		Destroy (explode, 1.0f);

		// sound effect
		gameObject.AddComponent<AudioSource>();
		audioSource = GetComponent<AudioSource>();
		audioSource.clip = carExplode;
		audioSource.Play();

		// store coin and high score
		PrefsManager.Instance().setHighScore(GameController.CollectedCoins); // coins (temporary)
		gamePlayCoins = 50;
		// A fixed 50 coins are added on top of the collected coins. For example, 200 stored plus
		// 30 collected becomes 280.
		totalCoins += gamePlayCoins + GameController.CollectedCoins;
		PrefsManager.Instance().setTotalCoins(totalCoins); // coins (total)

		//add revemob ad
		RevmobAdManager.Instance().ShowFullScreenAd();
	}
}
