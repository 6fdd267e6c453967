/*
 * Holds shared game state and tuning values in one instance that persists across scene loads, and
 * seeds default PlayerPrefs entries on first launch.
 */
using UnityEngine;

public class GameManager : MonoBehaviour 
{
	public static GameManager instance = null;
	public bool PlayerDeadBool;


	//Attacks
	public int TigerHit = 50;
	public int BuffaloHit = 20;
	public int CheetahHit = 40;
	public int ElephantHit = 70;
	public int FoxHit = 10;
	public int GazelleHit;
	public int HyenaHit = 10;
	public int RabbitHit;
	public int StandardWolfHit = 40; //wolf
	public int ZebraHit;
	public int BearHit = 40;
	public int Crocodile = 40;

	//Meat Values
	public int Meat_Buffalo = 70;
	public int Meat_Cheetah = 50;
	public int Meat_Elephant = 100;
	public int Meat_Fox = 30;
	public int Meat_Gazelle = 20;
	public int Meat_Hyena = 20;
	public int Meat_Rabbit = 10;
	public int Meat_StandardWolf = 40; //wolf
	public int Meat_Zebra = 50;
	public int Meat_Bear = 70;
	public int Meat_Crocodile = 70;

	public bool AttackOnBool;
	public bool AttackBtnBool;

	public bool MeterRunBool;
	public bool FoodMtrBool;

	public bool ActionBool;
	public int ActionIndexNum;
	public bool StopMtrsBool;

	public string EatingAnimName;

	public int TigerSkinNum;

	public float Default_NMSpeed = 3.5f;
	public string AName1, AName2;
	public bool SpawnBool;
	public int KilledCount;

	/// <summary>
	/// The first instance becomes GameManager.instance; any later copy, such as one in a reloaded
	/// scene, destroys its own object.
	/// </summary>
	private void Awake()
	{
		if (instance == null)
			instance = this;
		else if (instance != this)
			Destroy (gameObject);

		DontDestroyOnLoad (gameObject);
	}
	void Start()
	{
		// A tutorial value of 14 is what TutSwitchFunc saves after step 13, so a finished tutorial
		// starts with StopMtrsBool set.
		if (PlayerPrefs.GetInt ("tutorial") == 14) {
			StopMtrsBool = true;
		}
		if (!PlayerPrefs.HasKey ("tutorial")) {
			StopMtrsBool = false;
		} 


		// Defaults apply only when a key is missing: 100 coins, 0 days, and audio state 1, which
		// InGameUIManager reads as on.
		if (!PlayerPrefs.HasKey ("TotalCoins")) {
			PlayerPrefs.SetInt ("TotalCoins", 100);
		}

		if (!PlayerPrefs.HasKey ("days")) {
			PlayerPrefs.SetInt ("days", 0);
		}

		if (!PlayerPrefs.HasKey ("Audio")) {
			PlayerPrefs.SetInt ("Audio", 1);
		}
	}

}
