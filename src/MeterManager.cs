/*
 * Runs four survival bars whose fill is the x of each bar's local position, 0 for full down to
 * -110 for empty. While GameManager's StopMtrsBool is set, Update drains water and food each
 * frame; empty water unlocks the stamina drain, and empty stamina or empty food unlocks the life
 * drain, whose end calls playerDead once. Finished eat and drink actions refill bars through
 * ActionResult, with food overflow spilling into life, while PlayerLifeMtr and MtrRefill set bars
 * directly.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class MeterManager : MonoBehaviour
{
    public PlayerManager PlayerManagerScript;

    public RectTransform WaterMeter, FoodMeter, StaminaMeter, LifeMeter;

    public Image WaterMtrImg, FoodMtrImg, StaminaMtrImg, LifeMtrImg;

    public bool MtrRunBool = true;

    private float DefaultRate =0.01f;
    /// <summary>
    /// Working copies of each bar's local position; every change goes through them and is written
    /// back, so each bar keeps the y and z it had at Start.
    /// </summary>
    private Vector3 WaterTempV3, FoodTempV3, StaminaTempV3, LifeTempV3;
    private float ChangeRate;

    /// <summary>
    /// Latches set when a bar runs out: StaminaBool when water empties, LifeBool when stamina or
    /// food empties; this class never clears them.
    /// </summary>
    public bool StaminaBool, LifeBool;

    /// <summary>
    /// CallOnce limits playerDead to one call; the OneTime flags hold off repeat refills until
    /// ActionBool drops.
    /// </summary>
    private bool CallOnce, OneTimeWater, OneTimeFood = false;

    private int MeatGain;

          

    private float Value;
    void Start()
    {
        Debug.Log("LOCAL POSITION 1 " + LifeMeter.localPosition);

        // Caching the starting positions here means drains begin from each bar's scene position.
        WaterTempV3 = WaterMeter.localPosition;
        FoodTempV3 = FoodMeter.localPosition;
        StaminaTempV3 = StaminaMeter.localPosition;
        LifeTempV3 = LifeMeter.localPosition;

    }

    private float FoodVal, LifeVal;
    void Update()
    {
        #region MeterManager


        // Nothing below runs while StopMtrsBool is false, so bars freeze and no refill or stamina
        // regain happens.
        if (GameManager.instance.StopMtrsBool == true)
        {


            //If Not 0 And Not -110
            if (WaterMeter.localPosition.x < 1f && WaterMeter.localPosition.x > -110f)
            {
                // Drain is per frame, not scaled by time: at 0.08 a frame, 110 units take 1375
                // frames, about 23 s at 60 fps.
                WaterTempV3.x -= 0.08f;
                WaterMeter.localPosition = WaterTempV3;
            }
            else
            {
                StaminaBool = true;//unlock Stamina Meter
            }

            // Next Stamina
            if (StaminaBool)
            {
                if (StaminaMeter.localPosition.x < 1f && StaminaMeter.localPosition.x > -110f)
                {
                    StaminaTempV3.x -= 0.08f;
                    StaminaMeter.localPosition = StaminaTempV3;
                }
                else
                {
                    LifeBool = true;//Lock For Life Meter
                }
            }

            // Life
            if (LifeBool)
            {
                if (LifeMeter.localPosition.x < 1f && LifeMeter.localPosition.x > -110f)
                {
                    // Life drains more slowly, 0.06 a frame, about 1834 frames from full to empty.
                    LifeTempV3.x -= 0.06f;
                    LifeMeter.localPosition = LifeTempV3;
                }
                else if (!CallOnce)
                {
                    CallOnce = true;
                    //DEAD

                    PlayerManagerScript.playerDead();//PlayerDies When Life Is OVER
                }

            }

            // Food
            if (FoodMeter.localPosition.x < 1f && FoodMeter.localPosition.x > -110f)
            {
                FoodTempV3.x -= 0.08f;
                FoodMeter.localPosition = FoodTempV3;
            }
            else
            {
                // This LifeBool is set after the life block, so an empty food bar starts the life
                // drain on the next frame.
                LifeBool = true;//Lock For Life Meter
            }


            #region Results

            //Each Time After Hitting Water
            if (GameManager.instance.ActionIndexNum == 1 && GameManager.instance.ActionBool && !OneTimeWater)
            {
                // The OneTimeWater guard makes a held action refill once; it clears only when
                // ActionBool goes false below.
                ActionResult(1);
            }

            //Each Time After Hitting Food
            if (GameManager.instance.ActionIndexNum == 0 && GameManager.instance.ActionBool && !OneTimeFood)
            {
                ActionResult(0);
            }

            //Make Sure All Values Reset On Next Animations
            if (!GameManager.instance.ActionBool)
            {
                // Clearing both flags only while no action is active lets the next eat or drink
                // refill again.
                OneTimeFood = false; OneTimeWater = false;
            }


            //Stamina Refills While It Is Not Draining

            if (!StaminaBool)
            {
                // Stamina regains 0.7 a frame only until water has first emptied; it can end
                // slightly above 0, e.g. -0.5 becomes 0.2.
                if (StaminaMeter.localPosition.x < 0)
                {
                    StaminaTempV3.x += 0.7f;
                    StaminaMeter.localPosition = StaminaTempV3;
                }
            }
            #endregion


        }


        #endregion MeterManager



    }//Update


    /// <summary>
    /// Applies a finished action: 0 adds the meat value for GameManager's EatingAnimName to food, 1
    /// fills water, and any other value does nothing.
    /// </summary>
    public void ActionResult(int Val)
    {
        switch (Val)
        {

            case 0:// Food

                Value = GetMeat(GameManager.instance.EatingAnimName);

                // If food x is above 0, FoodVal keeps whatever it held before and is written to
                // the food bar below.
                if (FoodMeter.localPosition.x <= 0f)
                {
                    FoodVal = FoodMeter.localPosition.x + Value;
                    if (FoodVal < 0f)
                    {
                        LifeVal = LifeMeter.localPosition.x;
                    }
                    else if (FoodVal >= 0f)
                    {
                        // Any gain past full spills into life. Example: food at -20 plus meat 50
                        // gives 30, so food is set to 0 and 30 is added to life x, clamped to 0.
                        LifeVal = FoodVal;
                        FoodVal = 0f;
                        // Overflow reaches life only while life is at or below full, and the clamp
                        // below caps life at 0.
                        if (LifeTempV3.x <= 0f)
                        {
                            LifeTempV3.x += LifeVal;
                            LifeMeter.localPosition = LifeTempV3;
                            if (LifeMeter.localPosition.x > 0)
                            {
                                LifeTempV3.x = 0;
                                LifeMeter.localPosition = LifeTempV3;
                            }

                        }

                    }
                }


                // Food is written even when the block above is skipped, so its value is whatever
                // FoodVal held last.
                FoodTempV3.x = FoodVal;
                FoodMeter.localPosition = FoodTempV3;


                OneTimeFood = true;

                break;



            case 1:// Water

                // Drinking fills water fully at once rather than by an amount.
                WaterTempV3.x = 0;
                WaterMeter.localPosition = WaterTempV3;

                OneTimeWater = true;
                break;
            default:
                break;

        }


    }//ActionResult




    /// <summary>
    /// Sets life to -Measure instead of subtracting it: Measure 30 puts the bar at -30 whatever it
    /// held before. Once life is at or below -102 the call changes nothing.
    /// </summary>
    public void PlayerLifeMtr(int Measure)
    {
        //Controls When Player Gets Hit By Their Weapon / Chice Of Action While Being Hit
        Debug.Log("LOCAL POSITION 1 " + LifeMeter.localPosition + " " + Measure);
        if (LifeMeter.localPosition.x > -102)
        {
            
            LifeTempV3.x = -1 * Measure;
            LifeMeter.localPosition = LifeTempV3;
        }
    }

    /// <summary>
    /// Maps a species name to GameManager's meat value; matching is case-sensitive, and an
    /// unmatched name returns the previous result, 0 before any match.
    /// </summary>
    public int GetMeat(string MealName)
    {
        //Animal Name Denotes Their Meat Gain
        switch (MealName)
        {

            case "Zebra":
                //Zebra
                MeatGain = GameManager.instance.Meat_Zebra;
                break;



            case "Crocodile":
                //Crocodile
                MeatGain = GameManager.instance.Meat_Crocodile;
                break;



            case "Buffalo":
                //Buffalo
                MeatGain = GameManager.instance.Meat_Buffalo;
                break;



            case "Fox":
                //Fox
                MeatGain = GameManager.instance.Meat_Fox;
                break;




            case "Rabbit":
                //Rabbit
                MeatGain = GameManager.instance.Meat_Rabbit;
                break;



            case "Bear":
                //Bear
                MeatGain = GameManager.instance.Meat_Bear;
                break;



            case "Wolf":
                //StandardWolf
                MeatGain = GameManager.instance.Meat_StandardWolf;
                break;



            case "Elephant":
                //Elephant
                MeatGain = GameManager.instance.Meat_Elephant;
                break;



            case "Cheetah":
                //Cheetah
                MeatGain = GameManager.instance.Meat_Cheetah;
                break;


            case "Gazelle":
                //Gazelle
                MeatGain = GameManager.instance.Meat_Gazelle;
                break;


            case "Hyena":
                //Hyena
                MeatGain = GameManager.instance.Meat_Hyena;
                break;


        }

        return MeatGain;


    }//GetMeat

    #region DebugBtn
    /// <summary>
    /// Fills all four bars and turns the drain on; StaminaBool, LifeBool and CallOnce keep their
    /// values, so stamina and life drain again at once if they had started.
    /// </summary>
    public void MtrRefill()
    {
        WaterTempV3.x = 0;
        FoodTempV3.x = 0;
        StaminaTempV3.x = 0;
        LifeTempV3.x = 0;
        StaminaMeter.localPosition = StaminaTempV3;
        LifeMeter.localPosition = LifeTempV3;
        WaterMeter.localPosition = WaterTempV3;
        FoodMeter.localPosition = FoodTempV3;
        GameManager.instance.StopMtrsBool = true;
    } //MtrRefill

    #endregion DebugBtn



}//MeterManager
