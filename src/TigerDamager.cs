/*
 * Lands one hit per attack: while a collider tagged "Finish" stays in this trigger and
 * GameManager's AttackOnBool is set, it clears that flag and calls AnimalGotHit on the other
 * object's ReferenceScript.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TigerDamager : MonoBehaviour
{
    public Animator TigerAnimator;

    private bool BreakBool;
    private float BreakTime = 0.2f;

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Finish")//Player
        {
            if (GameManager.instance.AttackOnBool)
            {

                GameManager.instance.AttackOnBool = false;
                BreakBool = true;

                other.gameObject.GetComponent<ReferenceScript>().AnimalGotHit();
            }
        }
    }

    void Update()
    {

        // After a hit, BreakBool runs down 0.2 s of game time, then clears itself and rearms the
        // timer.
        if (BreakBool)
        {
            if (BreakTime > 0)
            {
                BreakTime -= Time.deltaTime;
            }
            else
            {
                BreakBool = false;
                BreakTime = 0.2f;
            }
        }


    }//Update

}//TigerDamager
