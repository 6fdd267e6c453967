/*
 * Relays a hit call from this object to the assigned AnimalManager's GotHit.
 */
using UnityEngine;

public class ReferenceScript : MonoBehaviour
{

    public AnimalManager AnimalMangerScript;




    public void AnimalGotHit()
    {
        AnimalMangerScript.GotHit();
    }
}
