/*
 * Runs a cycle of 50 two-species kill objectives whose index is saved under the PlayerPrefs key
 * "Objective". Start makes sure the key exists, wraps it to 1 past 50, loads that objective
 * through ObjectiveLst and fills the labels and GameManager's AName fields. CheckFunc takes each
 * killed species name and counts kills toward each target up to its required number. When both
 * targets are met it shows the done panel, schedules OneMinuteAdd a minute later, then saves and
 * loads the next index. AnimalRespawn and AnimPointDead only forward to AnimalSpawnManager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class ObjectiveManager : MonoBehaviour
{
    //ObjectiveManager

    public AnimalSpawnManager AnimalSpawnScript;
    public InGameUIManager InGameUIScript;


    private int NumAnims;
    private int RandNum;

    /// <summary>
    /// The two target species for the loaded objective, compared as exact strings in CheckFunc.
    /// </summary>
    public string AnimName1, AnimName2;
    /// <summary>
    /// Required kills for each target, 1 to 3 in the table.
    /// </summary>
    public int Count1, Count2;
    private int Temp;


    private string tempName;
    /// <summary>
    /// Kills counted so far for each target; ObjectiveLst zeroes them and CheckFunc caps them at
    /// Count1 and Count2.
    /// </summary>
    public int C1, C2;

    public Text ObjectiveTxt1, ObjectiveTxt2, Counting1, Counting2;
    public Text NextTaskTxt1, NextTaskTxt2;

    /// <summary>
    /// Objective index as read from PlayerPrefs, at most 50 after wrapping.
    /// </summary>
    int ObjNum;

    /// <summary>
    /// Cleared and set again within one completion in CheckFunc, so it reads true between calls.
    /// </summary>
    public bool DoneBool = true;

    void Start()
    {

        //Set Objective Values
        if (!PlayerPrefs.HasKey("Objective"))
        {
            // A first run starts at objective 1; once saved, the key keeps its value across
            // sessions.
            PlayerPrefs.SetInt("Objective", 1);
        }

        // Save writes the preferences to disk now instead of waiting for the application to quit.
        PlayerPrefs.Save();

        Debug.Log("ONE MINUTE ADVERTISEMENT ... REMEMBER");

        
        //if Player Has Too Many Objectives
        ObjNum = PlayerPrefs.GetInt("Objective");

        // Objectives past the last one, 50, wrap back to 1.
        if (ObjNum > 50)
        {
            // The wrap writes 1 and reads it back, so ObjNum and the stored key agree.
            PlayerPrefs.SetInt("Objective", 1);
            PlayerPrefs.Save();
            ObjNum = PlayerPrefs.GetInt("Objective");
        }
            

        // An index with no matching case, such as 0 or a negative value, keeps the names and
        // counts already in the fields.
        ObjectiveLst(ObjNum);

        GameManager.instance.AName1 = AnimName1;
        GameManager.instance.AName2 = AnimName2;

        // Labels read as "/required name", e.g. objective 4 gives "/2 Rabbit" and "/1 Fox"; the
        // Counting texts hold the kills.
        ObjectiveTxt1.text = "/" + Count1 + " " + AnimName1;
        ObjectiveTxt2.text = "/" + Count2 + " " + AnimName2;

    }//Start

    /// <summary>
    /// Target of the 60 s Invoke in CheckFunc; it only writes a log line.
    /// </summary>
    public void OneMinuteAdd()
    {
        Debug.Log("ONE MINUTE ADVERTISEMENT");
    }

    /// <summary>
    /// Loads objective ObjN: zeroes both kill counts and their labels, sets the counts and names
    /// from the table and copies the names to GameManager.
    /// </summary>
    public string ObjectiveLst(int ObjN)
    {

        //Objective List
        C1 = 0;
        C2 = 0;

        Counting1.text = string.Empty + C1;
        Counting2.text = string.Empty + C2;

        NumAnims = 2;


        // Each case names two different species, which CheckFunc needs because a name matching
        // AnimName1 never reaches the AnimName2 check; every name here is also a case in
        // MeterManager.GetMeat.
        switch (ObjN)
        {

            // Example: case 1 asks for 1 Gazelle and 1 Wolf, so two kills finish it.
            case 1:
                Count1 = 1;
                Count2 = 1;
                AnimName1 = "Gazelle";
                AnimName2 = "Wolf";

                break;

            case 2:
                Count1 = 1;
                Count2 = 1;
                AnimName1 = "Fox";
                AnimName2 = "Wolf";

                break;

            case 3:
                Count1 = 1;
                Count2 = 1;
                AnimName1 = "Gazelle";
                AnimName2 = "Fox";

                break;

            case 4:
                Count1 = 2;
                Count2 = 1;
                AnimName1 = "Rabbit";
                AnimName2 = "Fox";

                break;

            case 5:
                Count1 = 1;
                Count2 = 1;
                AnimName1 = "Cheetah";
                AnimName2 = "Wolf";

                break;

            case 6:
                Count1 = 2;
                Count2 = 1;
                AnimName1 = "Fox";
                AnimName2 = "Crocodile";

                break;

            case 7:
                Count1 = 1;
                Count2 = 2;
                AnimName1 = "Zebra";
                AnimName2 = "Fox";

                break;

            case 8:
                Count1 = 1;
                Count2 = 1;
                AnimName1 = "Wolf";
                AnimName2 = "Elephant";

                break;

            case 9:
                Count1 = 1;
                Count2 = 2;
                AnimName1 = "Rabbit";
                AnimName2 = "Zebra";

                break;

            case 10:
                Count1 = 1;
                Count2 = 2;
                AnimName1 = "Bear";
                AnimName2 = "Gazelle";

                break;

            case 11:
                Count1 = 1;
                Count2 = 1;
                AnimName1 = "Bear";
                AnimName2 = "Cheetah";

                break;

            case 12:
                Count1 = 1;
                Count2 = 2;
                AnimName1 = "Elephant";
                AnimName2 = "Rabbit";

                break;

            case 13:
                Count1 = 1;
                Count2 = 1;
                AnimName1 = "Bear";
                AnimName2 = "Hyena";

                break;

            case 14:
                Count1 = 2;
                Count2 = 1;
                AnimName1 = "Cheetah";
                AnimName2 = "Wolf";

                break;

            case 15:
                Count1 = 1;
                Count2 = 1;
                AnimName1 = "Rabbit";
                AnimName2 = "Fox";

                break;

            case 16:
                Count1 = 2;
                Count2 = 1;
                AnimName1 = "Elephant";
                AnimName2 = "Zebra";

                break;

            case 17:
                Count1 = 2;
                Count2 = 1;
                AnimName1 = "Cheetah";
                AnimName2 = "Fox";

                break;

            case 18:
                Count1 = 3;
                Count2 = 1;
                AnimName1 = "Rabbit";
                AnimName2 = "Hyena";

                break;

            case 19:
                Count1 = 1;
                Count2 = 2;
                AnimName1 = "Crocodile";
                AnimName2 = "Cheetah";

                break;

            case 20:
                Count1 = 2;
                Count2 = 2;
                AnimName1 = "Cheetah";
                AnimName2 = "Elephant";

                break;

            case 21:
                Count1 = 1;
                Count2 = 2;
                AnimName1 = "Fox";
                AnimName2 = "Wolf";

                break;

            case 22:
                Count1 = 1;
                Count2 = 2;
                AnimName1 = "Rabbit";
                AnimName2 = "Hyena";

                break;

            case 23:
                Count1 = 1;
                Count2 = 2;
                AnimName1 = "Elephant";
                AnimName2 = "Cheetah";

                break;

            case 24:
                Count1 = 1;
                Count2 = 2;
                AnimName1 = "Rabbit";
                AnimName2 = "Wolf";

                break;

            case 25:
                Count1 = 1;
                Count2 = 2;
                AnimName1 = "Crocodile";
                AnimName2 = "Wolf";

                break;

            case 26:
                Count1 = 3;
                Count2 = 1;
                AnimName1 = "Elephant";
                AnimName2 = "Rabbit";

                break;

            case 27:
                Count1 = 1;
                Count2 = 3;
                AnimName1 = "Cheetah";
                AnimName2 = "Wolf";

                break;

            case 28:
                Count1 = 1;
                Count2 = 1;
                AnimName1 = "Bear";
                AnimName2 = "Fox";

                break;

            case 29:
                Count1 = 1;
                Count2 = 1;
                AnimName1 = "Bear";
                AnimName2 = "Cheetah";

                break;

            case 30:
                Count1 = 3;
                Count2 = 1;
                AnimName1 = "Rabbit";
                AnimName2 = "Wolf";

                break;

            case 31:
                Count1 = 2;
                Count2 = 1;
                AnimName1 = "Gazelle";
                AnimName2 = "Fox";

                break;

            case 32:
                Count1 = 1;
                Count2 = 2;
                AnimName1 = "Elephant";
                AnimName2 = "Wolf";

                break;

            case 33:
                Count1 = 1;
                Count2 = 3;
                AnimName1 = "Elephant";
                AnimName2 = "Bear";

                break;

            case 34:
                Count1 = 1;
                Count2 = 2;
                AnimName1 = "Wolf";
                AnimName2 = "Fox";

                break;

            case 35:
                Count1 = 1;
                Count2 = 2;
                AnimName1 = "Rabbit";
                AnimName2 = "Fox";

                break;

            case 36:
                Count1 = 1;
                Count2 = 1;
                AnimName1 = "Wolf";
                AnimName2 = "Bear";

                break;

            case 37:
                Count1 = 1;
                Count2 = 2;
                AnimName1 = "Crocodile";
                AnimName2 = "Cheetah";

                break;

            case 38:
                Count1 = 1;
                Count2 = 1;
                AnimName1 = "Bear";
                AnimName2 = "Gazelle";

                break;

            case 39:
                Count1 = 2;
                Count2 = 1;
                AnimName1 = "Elephant";
                AnimName2 = "Cheetah";

                break;

            case 40:
                Count1 = 3;
                Count2 = 1;
                AnimName1 = "Rabbit";
                AnimName2 = "Wolf";

                break;

            case 41:
                Count1 = 1;
                Count2 = 2;
                AnimName1 = "Elephant";
                AnimName2 = "Cheetah";

                break;

            case 42:
                Count1 = 2;
                Count2 = 1;
                AnimName1 = "Gazelle";
                AnimName2 = "Wolf";

                break;

            case 43:
                Count1 = 2;
                Count2 = 1;
                AnimName1 = "Crocodile";
                AnimName2 = "Gazelle";

                break;

            case 44:
                Count1 = 1;
                Count2 = 2;
                AnimName1 = "Rabbit";
                AnimName2 = "Elephant";

                break;

            case 45:
                Count1 = 3;
                Count2 = 2;
                AnimName1 = "Fox";
                AnimName2 = "Bear";

                break;

            case 46:
                Count1 = 2;
                Count2 = 1;
                AnimName1 = "Crocodile";
                AnimName2 = "Wolf";

                break;

            case 47:
                Count1 = 2;
                Count2 = 1;
                AnimName1 = "Elephant";
                AnimName2 = "Rabbit";

                break;

            // Case 48 needs the most kills, 3 Gazelle and 3 Fox, six in all.
            case 48:
                Count1 = 3;
                Count2 = 3;
                AnimName1 = "Gazelle";
                AnimName2 = "Fox";

                break;

            case 49:
                Count1 = 1;
                Count2 = 2;
                AnimName1 = "Bear";
                AnimName2 = "Cheetah";

                break;

            // Case 50 is the last; completing it saves 51, which CheckFunc then wraps to 1.
            case 50:
                Count1 = 1;
                Count2 = 2;
                AnimName1 = "Zebra";
                AnimName2 = "Wolf";

                break;

        }

        // GameManager's AName fields are refreshed on every load, including each advance from
        // CheckFunc.
        GameManager.instance.AName1 = AnimName1;
        GameManager.instance.AName2 = AnimName2;
        return tempName;
    }

    /// <summary>
    /// Records one kill of the named species; a name matching neither target changes no count but
    /// still reaches the completion test.
    /// </summary>
    public void CheckFunc(string AnimName)
    {
        //Check Objective

        if (AnimName == AnimName1)
        {

            // Counting stops at the required number, so extra kills of a finished target are
            // ignored; with Count1 at 2, a third Rabbit leaves C1 at 2.
            if (Count1 != C1)
            {
                C1++;
            }

            Counting1.text = string.Empty + C1;

        }
        else if (AnimName == AnimName2)
        {

            if (Count2 != C2)
            {
                C2++;
            }

            Counting2.text = string.Empty + C2;

        }




        //At Max Mins
        if (C1 >= Count1 && C2 >= Count2)
        {

            //It finishes
            DoneBool = false;

            //Respawn Track Indicator
            if (!DoneBool)
            {
                // DoneBool is cleared just above and tested at once, so this block runs on each
                // completion and leaves DoneBool true.
                DoneBool = true;

                // Calls the UI's ObjDoneFunc once per completed objective.
                InGameUIScript.ObjDoneFunc();

                // Invoke calls OneMinuteAdd by name after 60 seconds of scaled time; a second
                // completion within that minute queues another call.
                Invoke("OneMinuteAdd", 60);

            }



            // The next index comes from the stored key rather than the ObjNum field and is saved
            // before wrapping; a stored 50 becomes 51, is saved, then is reset to 1 below.
            ObjNum = PlayerPrefs.GetInt("Objective");
            ObjNum += 1;

            PlayerPrefs.SetInt("Objective", ObjNum);

            PlayerPrefs.Save();


            //if Player Has Too Many Objectives
            if (ObjNum > 50)
            {
                PlayerPrefs.SetInt("Objective", 1);
                PlayerPrefs.Save();
                ObjNum = PlayerPrefs.GetInt("Objective");
            }

            // Loading the next objective zeroes C1 and C2, so this completion block cannot fire
            // again for the same kills.
            ObjectiveLst(ObjNum);

            ObjectiveTxt1.text = "/" + Count1 + " " + AnimName1;
            ObjectiveTxt2.text = "/" + Count2 + " " + AnimName2;

            // The next-task labels use the new objective, e.g. "Kill 2 Rabbit" after advancing to
            // objective 4.
            NextTaskTxt1.text = "Kill " + Count1 + " " + AnimName1;
            NextTaskTxt2.text = "Kill " + Count2 + " " + AnimName2;



            Debug.Log("HREH COUNTING  " + PlayerPrefs.GetInt("Objective"));
        }


    }//CheckFunc


    /// <summary>
    /// Only clears spawned animals through AnimalSpawnManager; the error-level log marks each call.
    /// </summary>
    public void AnimalRespawn()
    {
        //Wrong Kill Outside Of Objective Check
        Debug.LogError("RESPAWN");

        AnimalSpawnScript.ClearAnimals();


    }//AnimalRespawn



    /// <summary>
    /// Hands a dead animal's object, position and name to AnimalSpawnManager.SpawnFunc unchanged.
    /// </summary>
    public void AnimPointDead(GameObject GObj, Vector3 V1, string Name)
    {
        //Take In Animals Position
        AnimalSpawnScript.SpawnFunc(GObj, V1, Name);


    }//AnimPointDead



}//ObjectiveManager
