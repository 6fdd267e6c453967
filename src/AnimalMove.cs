/*
 * Drives an Animator through five action bools: Start jumps straight to the "Eating" state, and
 * each public button handler clears every bool before raising its own.
 */
using UnityEngine;

public class AnimalMove : MonoBehaviour
{

    public Animator ElephantAnimator;

    void Start()
    {
        ElephantAnimator = gameObject.GetComponent<Animator>();
        ElephantAnimator.Play("Eating");
           
    }


    public void EatBtn()
    {
        ResetBools();
        ElephantAnimator.SetBool("EatBool", true);
    }


    public void WalkBtn()
    {
        ResetBools();
        ElephantAnimator.SetBool("WalkBool", true);
    }

    public void RunBtn()
    {
        ResetBools();
        ElephantAnimator.SetBool("RunBool", true);
    }

    public void AttackBtn()
    {
        ResetBools();
        ElephantAnimator.SetBool("AttackBool", true);
    }

    public void DeadBtn()
    {
        ResetBools();
        ElephantAnimator.SetBool("DeadBool", true);
    }


    /// <summary>
    /// Clearing all five first leaves only the pressed action's bool true, whatever was set before.
    /// </summary>
    public void ResetBools()
    {

        ElephantAnimator.SetBool("EatBool", false);
        ElephantAnimator.SetBool("WalkBool", false);
        ElephantAnimator.SetBool("RunBool", false);
        ElephantAnimator.SetBool("AttackBool", false);
        ElephantAnimator.SetBool("DeadBool", false);

    }//ResetBools

}//AnimalMove
