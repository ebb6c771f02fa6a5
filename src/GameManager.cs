/*
 * Runs one parking round from the car's own object. Start puts the parking arena on a random spot
 * and the car on a different one, then Update counts down a 120-second clock, refreshes the HUD
 * and calls Game each frame. The trigger callbacks keep the two kontrol flags true while the car
 * overlaps colliders tagged "1" and "2". While both flags hold, a 4-second check runs down; when
 * it ends, the level is saved as completed with all three stars. Running out of time or reaching
 * 100 damage (five "enemy" hits at 20 each) shows game over instead, and both endings freeze play
 * with Time.timeScale 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using MadLevelManager;
using GoogleMobileAds.Api;

public class GameManager : MonoBehaviour 
{

	//OYUN ICIN GEREKLI
	public GameObject parkArena;
	public GameObject parkTextObject;
	public GameObject gameCar;
	public GameObject[] parkSpots;
	public GameObject gameOver;
	public GameObject gameFinish;
	public float gameTime;
	public float distance;
	public int carDamage;
	public float gameCheckTime;
	public bool[] kontrol = new bool[2];
	int arenaSpot;

	public Text levelText;
	public Text gameTimeText;
	public Text checkTimeText;
	public Text carDamageText;
	public Text distanceText;
	public GameObject parkArrow;



	// Use this for initialization
	void Start () 
	{
		// Time.timeScale is global and survives scene loads, so a restart from a frozen end screen
		// would otherwise start at 0.
		if(Time.timeScale == 0)
		{
			Time.timeScale = 1;
		}
		parkSpots = GameObject.FindGameObjectsWithTag ("parkspots");
		parkArrow = GameObject.FindGameObjectWithTag ("arrow");
		parkArena = GameObject.FindGameObjectWithTag ("parkarena");
		parkTextObject = GameObject.FindGameObjectWithTag ("parktext");
		gameCar = this.gameObject;
		checkTimeText.gameObject.SetActive(false);
		gameTime = 120;
		carDamage = 0;
		gameCheckTime = 4;
		levelText.text = "Level : " + MadLevel.currentLevelName;
		// MoveParkArena must run first because it stores arenaSpot, which MoveGameCar then avoids.
		MoveParkArena ();
		MoveGameCar ();
		this.gameOver.SetActive (false);
		gameFinish.SetActive (false);

	}

	void MoveGameCar()
	{
		// Any spot but the arena's, given two or more; needs at least one object tagged
		// "parkspots".
		int randomValue = (arenaSpot + Random.Range (1, parkSpots.Length)) % parkSpots.Length;
		gameCar.transform.position = parkSpots[randomValue].transform.position; 
		gameCar.transform.rotation = parkSpots[randomValue].transform.rotation;
	}

	void MoveParkArena()
	{
		int randomValue = arenaSpot = Random.Range (0, parkSpots.Length);
		parkArena.transform.position = parkSpots[randomValue].transform.position; 
		parkArena.transform.rotation = parkSpots[randomValue].transform.rotation;
	}

	public void ShowRewarded()
	{
		AdManager.RewardedReklamGoster(RewardedReklamGosterildi);
	}

	/// <summary>
	/// Resumes after a reward by restoring time and damage as Start does, while the car and arena
	/// stay where they are.
	/// </summary>
	void RewardedReklamGosterildi(Reward odul)
	{
		Time.timeScale = 1;
		gameOver.SetActive(false);
		gameTime = 120;
		carDamage = 0;
	}

	//OYUN KONTROL
	void Update ()
	{
		gameTime -= Time.deltaTime;
		gameTimeText.text = "Time : " + Mathf.Floor(gameTime);

		distance = Vector3.Distance (parkArena.transform.position, gameCar.transform.position);

		carDamageText.text = "Damage : " + carDamage;
		distanceText.text = "Distance : " + Mathf.Floor (distance);

		parkTextObject.transform.LookAt (gameCar.transform);
		parkArrow.transform.LookAt (parkArena.transform);

		Game ();

		// While frozen, deltaTime is 0, so gameTime stays at or below zero and this branch repeats
		// every frame until a reward resets it.
		if(gameTime <= 0)
		{
			gameOver.SetActive (true);
			Time.timeScale = 0;
		}

		if(carDamage >= 100)
		{
			gameOver.SetActive (true);
			Time.timeScale = 0;
		}
	}

	void Game()
	{
		if(kontrol[0] && kontrol[1])
		{
			gameCheckTime -= Time.deltaTime;
			checkTimeText.gameObject.SetActive (true);
			// Starting from 4, the first frame leaves about 3.98, so the display reads 3, 2, 1, 0.
			checkTimeText.text = Mathf.Floor (gameCheckTime).ToString ();
		}

		else
		{
			checkTimeText.gameObject.SetActive (false);
			// Leaving either trigger restarts the full 4-second check.
			gameCheckTime = 4;
		}

		if(gameCheckTime <= 0)
		{
			string level = MadLevel.currentLevelName;
			MadLevelProfile.SetLevelBoolean (level, "star_1", true);
			MadLevelProfile.SetLevelBoolean (level, "star_2", true);
			MadLevelProfile.SetLevelBoolean (level, "star_3", true);
			MadLevelProfile.SetCompleted(level, true);
			gameFinish.SetActive (true);
			Time.timeScale = 0;
		}
	}

	/// <summary>
	/// Runs on every physics step while overlapping; only OnTriggerExit clears a flag again.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if(other.tag == "1")
		{
			kontrol [0] = true;
		}

		if(other.tag == "2")
		{
			kontrol [1] = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.tag == "1")
		{
			kontrol [0] = false;
		}

		if(other.tag == "2")
		{
			kontrol [1] = false;
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag == "enemy")
		{
			carDamage += 20;
		}
	}
}
