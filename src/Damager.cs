/*
 * Deals an animal's hit to the player on trigger contact while that animal is attacking, passing
 * its type name to PlayerManager; BreakerBool then blocks further hits for 0.2 seconds.
 */
using UnityEngine;

public class Damager : MonoBehaviour 
{
	public AnimalManager AnimalManagerScript;
	bool BreakerBool;
	float BreakTimer = 0.2f;

	void OnTriggerEnter(Collider other)
	{
		if (AnimalManagerScript.AnimalAct == AnimalManager.AnimalActs.Attack && other.gameObject.tag == "Player" && BreakerBool == false) {

			BreakerBool = true;
			other.gameObject.GetComponent<PlayerManager> ().HealthReducer (AnimalManagerScript.AnimalTyp.ToString ());
		}

	}

	void Update()
	{
		if (BreakerBool == true) {
			if (BreakTimer > 0) {
				BreakTimer -= Time.deltaTime;
			} else {
				BreakerBool = false;
				BreakTimer = 0.2f;
			}
		}
	}
}
