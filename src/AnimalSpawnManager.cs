/*
 * Populates the scene with animals and refills prey for two objectives. Start places random
 * animals and crocodiles at fixed points, and NearSpawnPts places eleven animals of the two
 * objective species near the player, tracked in AnimalsNear for ClearAnimals to rebuild. Callers
 * queue an animal with the three-argument SpawnFunc. Update waits 30 seconds per entry, then the
 * parameterless SpawnFunc spawns a replacement for an unfinished objective at that object's
 * position and drops the entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimalSpawnManager : MonoBehaviour
{
	/// <summary>
	/// Both name switches assume this slot order: Bear 0, Buffalo 1, Cheetah 2, Elephant 3, Fox 4,
	/// Gazelle 5, Hyena 6, Rabbit 7, Wolf 8, Zebra 9, Crocodile 10.
	/// </summary>
	public GameObject[] AnimalPrefabs = new GameObject[10];
	public GameObject[] SpawnPoints = new GameObject[1]; 
	public GameObject[] CrocoSpawnPoints = new GameObject[1]; //Crocodile spawn points
	public GameObject CrocodilePrefab; //Crocodile prefab

	public GameObject[] NearPlayerPts = new GameObject[1];
	public List<GameObject> AnimalsNear = new List<GameObject> ();

	GameObject GameObj;
	string NameAni;
	int number;

	/// <summary>
	/// These three lists act as one queue: entry 0 of each is the same queued animal, and both
	/// SpawnFunc overloads add to or remove from all three together.
	/// </summary>
	public List<GameObject> NObjs = new List<GameObject>();
	public List<Vector3> NVectors3 = new List<Vector3>();
	public List<string> Nnames = new List<string>();
	private float TimeVal = 30f, Temp = 20f;
	private static Dictionary<string, int> fx;
	private static Dictionary<string, int> fy;



	void Start()
	{
		// Uses SpawnPoints 25 to 29, so five animals; the integer Random.Range excludes 10, so the
		// crocodile slot is never picked here.
		for (int i = 25; i < 30; i++)
		{
			int SpawnNum = Random.Range(0, 10);
			GameObject AnimalSpawn = AnimalPrefabs[SpawnNum];
			Instantiate (AnimalSpawn, SpawnPoints [i].transform.position, Quaternion.identity);
		}
		for (int i = 0; i < 7; i++) {
			Instantiate (CrocodilePrefab, CrocoSpawnPoints [i].transform.position, Quaternion.identity);
		}	
		Invoke ("NearSpawnPts", .5f);
	}
	
	public void NearSpawnPts()
	{
		Debug.Log ("gggg " + GameManager.instance.AName1 + " " + GameManager.instance.AName2);
		// Eleven spawns: points 0 to 3 get AName1 (four animals) and points 4 to 10 get AName2
		// (seven).
		for (int i = 0; i <= 10; i++) 
		{
			number = Random.Range (1, 3);
			if (i < 4) {	
				NameAni = GameManager.instance.AName1;
			} else {
				NameAni = GameManager.instance.AName2;
			}
			AnimNearFunc (NameAni, i);
		}
	}

	public void SpawnFunc(GameObject AnimGObj, Vector3 V1, string Name)
	{
		NObjs.Add (AnimGObj);
		NVectors3.Add (V1);
		Nnames.Add (Name);
		GameManager.instance.SpawnBool = true;
	}

	void Update()
	{
		if (NObjs.Count > 0 && NVectors3.Count > 0 && Nnames.Count > 0 && GameManager.instance.SpawnBool) {
			if (TimeVal > 0) {
				TimeVal -= Time.deltaTime;
			} else {
				// The flag is dropped before dequeuing and raised again only if entries remain, so
				// each entry waits its own 30 seconds: three queued entries are handled at about
				// 30, 60 and 90 seconds.
				GameManager.instance.SpawnBool = false;
				TimeVal = 30f;
				SpawnFunc ();
				if (NObjs.Count > 0) {
					GameManager.instance.SpawnBool = true;
				}
			}
		}

	}

	public void SpawnFunc()
	{
		if (Nnames.Count > 0) {
			int KillCount = GameObject.Find ("ObjectiveManager").GetComponent<ObjectiveManager> ().C1;
			int KillCount2 = GameObject.Find ("ObjectiveManager").GetComponent<ObjectiveManager> ().C2;
			int objct1KilReq = GameObject.Find ("ObjectiveManager").GetComponent<ObjectiveManager> ().Count1;
			int objct2KilReq = GameObject.Find ("ObjectiveManager").GetComponent<ObjectiveManager> ().Count2;
			// The first objective takes priority: with C1 = 3 and Count1 = 5, an AName1 animal
			// spawns whatever the second objective's state. When both are met nothing spawns, but
			// the entry is still removed.
			if (KillCount < objct1KilReq) {
				CompareFunc (GameManager.instance.AName1);
			} else if (KillCount2 < objct2KilReq) {
				CompareFunc (GameManager.instance.AName2);
			}
			// Removal must follow CompareFunc, which reads NObjs[0] for its position; the queued
			// Vector3 is dropped without being used for placement.
			Destroy (NObjs [0]);
			NObjs.RemoveAt (0);
			NVectors3.RemoveAt (0);
			Nnames.RemoveAt (0);
		}
	}

	/// <summary>
	/// A name matching no case spawns nothing.
	/// </summary>
	public void CompareFunc(string N)
	{
		switch (N) {

		case "Zebra":
			GameObj = AnimalPrefabs [9];
			Instantiate (GameObj, NObjs[0].transform.position, Quaternion.identity);
			break;
		case "Crocodile":
			GameObj = AnimalPrefabs [10];
			Instantiate (GameObj, NObjs[0].transform.position, Quaternion.identity);
			break;
		case "Buffalo":
			GameObj = AnimalPrefabs [1];
			Instantiate (GameObj, NObjs[0].transform.position, Quaternion.identity);
			break;
		case "Fox":
			GameObj = AnimalPrefabs [4];
			Instantiate (GameObj, NObjs[0].transform.position, Quaternion.identity);
			break;
		case "Rabbit":
			GameObj = AnimalPrefabs [7];
			Instantiate (GameObj, NObjs[0].transform.position, Quaternion.identity);
			break;
		case "Bear":
			GameObj = AnimalPrefabs [0];
			Instantiate (GameObj, NObjs[0].transform.position, Quaternion.identity);
			break;
		case "Wolf":
			GameObj = AnimalPrefabs [8];
			Instantiate (GameObj, NObjs[0].transform.position, Quaternion.identity);
			break;
		case "Elephant":
			GameObj = AnimalPrefabs [3];
			Instantiate (GameObj, NObjs[0].transform.position, Quaternion.identity);
			break;
		case "Cheetah":
			GameObj = AnimalPrefabs [2];
			Instantiate (GameObj, NObjs[0].transform.position, Quaternion.identity);
			break;
		case "Gazelle":
			GameObj = AnimalPrefabs [5];
			Instantiate (GameObj, NObjs[0].transform.position, Quaternion.identity);
			break;
		case "Hyena":
			GameObj = AnimalPrefabs [6];
			Instantiate (GameObj, NObjs[0].transform.position, Quaternion.identity);
			break;

		}
	}

	public void SpawnRand()
	{	
		// Picks 1 to 9: values 1 to 7 spawn a random prefab from slots 0 to 9 (7 in 9), 9 spawns a
		// crocodile (1 in 9), and 8 spawns nothing.
		int SpawnNum = Random.Range(1, 10);
		if (SpawnNum < 8) {
			int SpawnNum1 = Random.Range (0, 10);
			GameObject AnimalSpawn = AnimalPrefabs [SpawnNum1];
			Instantiate (AnimalSpawn, NObjs[0].transform.position, Quaternion.identity);
		} else if (SpawnNum > 8) {
			Instantiate (CrocodilePrefab, NObjs[0].transform.position, Quaternion.identity);
		}
	}

	/// <summary>
	/// Same name-to-slot mapping as CompareFunc, but places the animal at NearPlayerPts[n] and
	/// records the instance in AnimalsNear; unknown names add nothing.
	/// </summary>
	public void AnimNearFunc(string N, int n)
	{
		switch (N) {

		case "Zebra":
			GameObj = AnimalPrefabs [9];
			GameObject z = Instantiate (GameObj, NearPlayerPts [n].transform.position, Quaternion.identity);
			AnimalsNear.Add (z);
			break;
		case "Crocodile":
			GameObj = AnimalPrefabs [10];
			GameObject c = Instantiate (GameObj, NearPlayerPts [n].transform.position, Quaternion.identity);
			AnimalsNear.Add (c);
			break;
		case "Buffalo":
			GameObj = AnimalPrefabs [1];
			GameObject b = Instantiate (GameObj, NearPlayerPts [n].transform.position, Quaternion.identity);
			AnimalsNear.Add (b);
			break;
		case "Fox":
			GameObj = AnimalPrefabs [4];
			GameObject f = Instantiate (GameObj, NearPlayerPts [n].transform.position, Quaternion.identity);
			AnimalsNear.Add (f);
			break;
		case "Rabbit":
			GameObj = AnimalPrefabs [7];
			GameObject r = Instantiate (GameObj, NearPlayerPts [n].transform.position, Quaternion.identity);
			AnimalsNear.Add (r);
			break;
		case "Bear":
			GameObj = AnimalPrefabs [0];
			GameObject be = Instantiate (GameObj, NearPlayerPts [n].transform.position, Quaternion.identity);
			AnimalsNear.Add (be);
			break;
		case "Wolf":
			GameObj = AnimalPrefabs [8];
			GameObject w = Instantiate (GameObj, NearPlayerPts [n].transform.position, Quaternion.identity);
			AnimalsNear.Add (w);
			break;
		case "Elephant":
			GameObj = AnimalPrefabs [3];
			GameObject e = Instantiate (GameObj, NearPlayerPts [n].transform.position, Quaternion.identity);
			AnimalsNear.Add (e);
			break;
		case "Cheetah":
			GameObj = AnimalPrefabs [2];
			GameObject ch = Instantiate (GameObj, NearPlayerPts [n].transform.position, Quaternion.identity);
			AnimalsNear.Add (ch);
			break;
		case "Gazelle":
			GameObj = AnimalPrefabs [5];
			GameObject g = Instantiate (GameObj, NearPlayerPts [n].transform.position, Quaternion.identity);
			AnimalsNear.Add (g);
			break;
		case "Hyena":
			GameObj = AnimalPrefabs [6];
			GameObject h = Instantiate (GameObj, NearPlayerPts [n].transform.position, Quaternion.identity);
			AnimalsNear.Add (h);
			break;
		}
	}

	public void ClearAnimals()
	{
		Debug.LogError ("HERERERERERERR clera animals " + AnimalsNear.Count);
		for (int i = 0; i < AnimalsNear.Count; i++) {
			Destroy (AnimalsNear[i]);
		}
		// Clearing after the loop drops the destroyed references, then NearSpawnPts refills the
		// near-player set half a second later.
		AnimalsNear.Clear ();
		Debug.LogError ("ANIMALSNEAR " + AnimalsNear.Count);
		Invoke ("NearSpawnPts", .5f);
	}
}
