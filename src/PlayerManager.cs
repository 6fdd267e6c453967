/*
 * Tracks the tiger player's health and reacts to hits and eating. HealthReducer subtracts a
 * per-animal damage value read from the GameManager singleton and refreshes the life meter. The
 * first time health reaches zero or below, it sets the shared dead flag and runs the death
 * animation and end-game UI. A trigger remembers the last eat box entered so EndObj can hide it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerManager : MonoBehaviour
{
    public MeterManager MeterManagerScript;
    public InGameUIManager InGameUIScript;
    public PlayerActionEnum PlayerAction;
    public int PlayerHealth = 100;
    public int PlayerTempHlth;
    public Animator TigerAnimator;
    public AudioSource TigerAudioSource;
    public AudioClip AttackAudioClip;
    public int IndexNum;
    public GameObject EatZoneObj;
    public void AttackAudio()
    {
        TigerAudioSource.clip = AttackAudioClip;
        TigerAudioSource.Play();
    }
    public void HealthReducer(string AnimalName)
    {
        // An animal name that matches no case leaves health unchanged, but the meter is still
        // refreshed below.
        switch (AnimalName)
        {
            case "Elephant":
                PlayerHealth -= GameManager.instance.ElephantHit;
                break;

            case "Cheetah":
                PlayerHealth -= GameManager.instance.CheetahHit;
                break;

            case "Gazelle":
                PlayerHealth -= GameManager.instance.GazelleHit;
                break;

            case "Hyena":
                PlayerHealth -= GameManager.instance.HyenaHit;
                break;

            case "Zebra":
                PlayerHealth -= GameManager.instance.ZebraHit;
                break;

            case "Fox":
                PlayerHealth -= GameManager.instance.FoxHit;
                break;

            case "Wolf":
                PlayerHealth -= GameManager.instance.StandardWolfHit;
                break;

            case "Rabbit":
                PlayerHealth -= GameManager.instance.RabbitHit;
                break;

            case "Bear":
                PlayerHealth -= GameManager.instance.BearHit;
                break;

            case "Buffalo":
                PlayerHealth -= GameManager.instance.BuffaloHit;
                break;

            case "Crocodile":
                PlayerHealth -= GameManager.instance.Crocodile;
                break;
        }
        PlayerMeter();

        // Checking the shared flag first means death handling runs only once, even if more hits
        // arrive after health is already below zero.
        if (GameManager.instance.PlayerDeadBool == false)
        {
            if (PlayerHealth <= 0)
            {
                GameManager.instance.PlayerDeadBool = true;
                playerDead();
            }
        }
    }
    /// <summary>
    /// The meter receives damage taken, so 100 health sends 0 and 35 health sends 65. At zero or
    /// below nothing is sent, and the meter and PlayerTempHlth keep their last values.
    /// </summary>
    public void PlayerMeter()
    {
        if (PlayerHealth > 0)
        {
            PlayerTempHlth = PlayerHealth;
            MeterManagerScript.PlayerLifeMtr(100 - PlayerHealth);
        }

    }
    public void playerDead()
    {
        TigerAnimator.SetTrigger("Death");
        InGameUIScript.GameEndFunction();
    }
    private void OnTriggerEnter(Collider other)
    {
        // Only colliders tagged "EatBox" are stored, and a later one replaces the earlier one.
        if (other.gameObject.tag == "EatBox")
        {
            EatZoneObj =other.gameObject;
        }
    }
    public void EndObj()
    {
        Debug.LogError("FINISHED EATING");
        // The field stays null until an eat box has been entered.
        if (EatZoneObj != null)
        {
            EatZoneObj.SetActive(false);
        }
    }
    public enum PlayerActionEnum { 
        Attack,
        Run ,
        Jump
    }
}
