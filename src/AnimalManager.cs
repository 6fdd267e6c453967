using UnityEngine;

/// <summary>
/// One animal: its kind, its current act and its health. The tiger's hits land in GotHit; a hit
/// animal fights back, and the killing hit reports the kill to the objectives and the respawn.
/// </summary>
public class AnimalManager : MonoBehaviour
{
	// Names as PlayerManager, MeterManager and ObjectiveManager spell them, in AnimalPrefabs order.
	public enum AnimalTypes { Bear, Buffalo, Cheetah, Elephant, Fox, Gazelle, Hyena, Rabbit, Wolf, Zebra, Crocodile }

	// The acts that AnimalMove's animator bools name; Attack arms this animal's Damager.
	public enum AnimalActs { Eat, Walk, Run, Attack, Dead }

	public AnimalTypes AnimalTyp;
	public AnimalActs AnimalAct;
	public int AnimalHealth = 100;

	public void GotHit()
	{
		// A dead animal takes no more hits, so a kill is counted once.
		if (AnimalAct == AnimalActs.Dead)
			return;

		AnimalHealth -= GameManager.instance.TigerHit;
		if (AnimalHealth > 0) {
			AnimalAct = AnimalActs.Attack;
		} else {
			AnimalAct = AnimalActs.Dead;
			GameManager.instance.KilledCount++;
			ObjectiveManager ObjManagerScript = GameObject.Find ("ObjectiveManager").GetComponent<ObjectiveManager> ();
			ObjManagerScript.CheckFunc (AnimalTyp.ToString ());
			ObjManagerScript.AnimPointDead (gameObject, transform.position, AnimalTyp.ToString ());
		}
	}
}
