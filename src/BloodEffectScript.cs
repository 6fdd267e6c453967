/*
 * Switches a blood particle object on and off by toggling its active state.
 */
using UnityEngine;

public class BloodEffectScript : MonoBehaviour
{
	public GameObject ParticleSystemObj;


	public void StartParticles()
	{
		ParticleSystemObj.SetActive (true);
	}

	public void StopParticles()
	{
		ParticleSystemObj.SetActive (false);
	}
}
