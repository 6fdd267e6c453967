/*
 * Checks scene-wide behaviour through the game's managers: start-up, tutorial, pause, restart and
 * home, the objective panel, days, meters, attack cooldown, sounds, skin and ads. Tests act by
 * Click, which sends a named message to an object, and by Engine.Frame or Run in 0.02 s steps.
 * They then read UI text, meter x positions, active flags and PlayerPrefs. Load leaves the first
 * frame unrun, so state can be set before start-up.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;
using static Game;

public class GameTests
{
    [Fact]
    public void SceneStartStoresDefaultsShowsTheObjectiveAndSpawnsTheAnimals()
    {
        Load();
        // The first frame runs start-up, which stores the default coins and audio setting in the
        // emptied PlayerPrefs.
        Engine.Frame(0.02f);
        Assert.Same(Get<GameManager>("GameManager"), Manager);
        Assert.Equal((100, 1), (PlayerPrefs.GetInt("TotalCoins"), PlayerPrefs.GetInt("Audio")));
        Assert.Equal(("/1 Gazelle", "/1 Wolf"), (Text("ObjectiveTxt1"), Text("ObjectiveTxt2")));
        var spawner = Get<AnimalSpawnManager>("AnimalSpawnManager");
        // Points from index 25 on each hold exactly one animal that is not a crocodile, while each
        // crocodile point holds one crocodile.
        Assert.All(spawner.SpawnPoints.Skip(25), p => Assert.NotEqual("Crocodile(Clone)", Assert.Single(At(p)).name));
        Assert.All(spawner.CrocoSpawnPoints, p => Assert.Equal("Crocodile(Clone)", Assert.Single(At(p)).name));
        Engine.Frame(0.5f);
        // The 0.5 s frame passes the near spawn: the first four near points get a gazelle and the
        // other seven a wolf.
        Assert.Equal(Enumerable.Repeat("Gazelle(Clone)", 4).Concat(Enumerable.Repeat("Wolf(Clone)", 7)),
            spawner.NearPlayerPts.Select(p => Assert.Single(At(p)).name));
    }

    [Fact]
    public void TutorialStepsThroughItsHintsThenTurnsTheMetersOnAndIsSkippedNextTime()
    {
        Start();
        Assert.Equal((true, false, false), (Obj("TutorialPanel").activeSelf, Obj("ControlsPanel").activeSelf, Manager.StopMtrsBool));
        for (int step = 2; step <= 12; step++)
        {
            Click("InGameUIManager", "TutorialFunc");
            Assert.True(Obj("H" + step).activeSelf);
            if (step > 2)
                Assert.False(Obj("H" + (step - 1)).activeSelf);
        }
        Assert.Equal("Check your objectives here", Text("TutorialTxt"));
        Click("InGameUIManager", "PauseBtn");
        // Past the last hint, TutorialFunc closes the tutorial, shows the controls, sets
        // StopMtrsBool, puts the time scale back to 1 after the pause and saves 14.
        Click("InGameUIManager", "TutorialFunc");
        Assert.Equal((false, false, true, true), (Obj("H12").activeSelf, Obj("TutorialPanel").activeSelf, Obj("ControlsPanel").activeSelf, Manager.StopMtrsBool));
        Assert.Equal((1f, 14), (Time.timeScale, PlayerPrefs.GetInt("tutorial")));

        Start(("tutorial", 14));
        Assert.Equal((false, true), (Obj("TutorialPanel").activeSelf, Manager.StopMtrsBool));
    }

    [Fact]
    public void PauseStopsTimeAndResumeRestartsIt()
    {
        Start();
        Click("InGameUIManager", "PauseBtn");
        Assert.Equal((true, false, 0f), (Obj("PausePanel").activeSelf, Obj("ControlsPanel").activeSelf, Time.timeScale));
        Click("InGameUIManager", "ResumeBtn");
        Assert.Equal((false, true, 1f), (Obj("PausePanel").activeSelf, Obj("ControlsPanel").activeSelf, Time.timeScale));
    }

    [Fact]
    public void RestartReloadsTheSceneAndHomeLeavesOnlyTheKeptManager()
    {
        Start();
        GameManager kept = Manager;
        var ui = Get<InGameUIManager>("InGameUIManager");
        Click("InGameUIManager", "PauseBtn");
        Click("InGameUIManager", "RestartBtn");
        Engine.Frame(0.02f);
        // A Unity object converts to false once destroyed, so the old UI manager is gone after the
        // reload.
        Assert.Equal((1f, false), (Time.timeScale, (bool)ui));
        // Only one GameManager exists after the reload, and it is the kept instance.
        Assert.Same(kept, Assert.Single(All("GameManager")).GetComponent<GameManager>());
        Assert.Same(kept, Manager);
        GlobalVariables.CurrentTigerSelected = 3;
        Click("InGameUIManager", "PauseBtn");
        Click("InGameUIManager", "HomeBtn");
        Engine.Frame(0.02f);
        Assert.Equal((1f, 3), (Time.timeScale, kept.TigerSkinNum));
        Assert.Equal(new[] { kept.gameObject }, Engine.Scene);
    }

    [Fact]
    public void ObjectivePanelFillsAndEmptiesThenHidesOrShowsItsButton()
    {
        Start();
        var fill = Get<Image>("ObjectiveImg");
        Click("InGameUIManager", "ObjectiveBtn");
        Engine.Frame(0.02f);
        // One frame fills 0.2, so the 7 frames of Run(0.14) fill it to 1 and hide the button; a
        // second click empties it in the same time.
        Assert.Equal(0.2f, fill.fillAmount, 3);
        Run(0.14f);
        Assert.Equal((1f, false), (fill.fillAmount, Obj("ObjBtn").activeSelf));
        Click("InGameUIManager", "ObjectiveBtn");
        Run(0.14f);
        Assert.Equal((0f, true), (fill.fillAmount, Obj("ObjBtn").activeSelf));
    }

    [Fact]
    public void OneDayIsCountedAtStartAndOneMoreEvery300Seconds()
    {
        Start();
        Assert.Equal(1, PlayerPrefs.GetInt("days"));
        // Start already ran 0.6 s, so 299.3 s more reaches 299.9 s and it is still day one; the
        // next 0.2 s passes 300 and counts day two.
        Engine.Frame(299.3f);
        Assert.Equal(1, PlayerPrefs.GetInt("days"));
        Engine.Frame(0.2f);
        Assert.Equal(2, PlayerPrefs.GetInt("days"));
    }

    [Fact]
    public void EmptyBarsDrainTheNextDownToOneDeathAndDrinkingAndRefillFillThem()
    {
        Load(("tutorial", 14));
        Get<RectTransform>("StaminaMeter").localPosition = new Vector3(-50, 0, 0);
        Engine.Frame(0.02f);
        // In one frame water drops 0.08 from full, while the lowered stamina rises 0.7.
        Assert.Equal((-0.08f, -49.3f), (X("WaterMeter"), X("StaminaMeter")));
        // Action 1 with ActionBool is drinking, which puts water back at 0 in one frame.
        Manager.ActionIndexNum = 1;
        Manager.ActionBool = true;
        Engine.Frame(0.02f);
        Assert.Equal(0, X("WaterMeter"));
        Manager.ActionBool = false;
        Run(28);
        // After 28 s stamina is falling and life is below 0, so once a bar empties the next one
        // drains.
        float stamina = X("StaminaMeter");
        Engine.Frame(0.02f);
        Assert.True(X("StaminaMeter") < stamina && X("LifeMeter") < 0);
        Run(37);
        Assert.True(Obj("GameOverPanel").activeSelf);
        Assert.Equal(true, Get<Animator>("Tiger").Values["Death"]);
        // Hiding the panel and running on doesn't show it again, so death happens only once.
        Obj("GameOverPanel").SetActive(false);
        Run(1);
        Assert.False(Obj("GameOverPanel").activeSelf);
        // MtrRefill sets all four meters back to 0 and sets StopMtrsBool.
        Click("MeterManager", "MtrRefill");
        Assert.Equal(new[] { 0f, 0f, 0f, 0f }, new[] { "WaterMeter", "FoodMeter", "StaminaMeter", "LifeMeter" }.Select(X));
        Assert.True(Manager.StopMtrsBool);
    }

    [Fact]
    public void AttackButtonRestsHalfASecondUnderItsCover()
    {
        Start();
        var button = Get<ControlFreak2.TouchButton>("TouchBtnScript");
        Manager.AttackBtnBool = true;
        // At 0.4 s the button is off under its cover image; by 0.6 s it works again and the cover
        // is gone.
        Run(0.4f);
        Assert.Equal((false, true), (button.enabled, Obj("TouchBtnImg").activeSelf));
        Run(0.2f);
        Assert.Equal((true, false), (button.enabled, Obj("TouchBtnImg").activeSelf));
    }

    [Fact]
    public void FinishedMealHidesTheEatBoxEntered()
    {
        Start();
        Click("Tiger", "EndObj");
        Assert.True(Obj("EatBox").activeSelf);
        Engine.Contact(Obj("Tiger"), Obj("EatBox"));
        Click("Tiger", "EndObj");
        Assert.False(Obj("EatBox").activeSelf);
    }

    [Fact]
    public void SampleAgentGoesToItsWaypoint()
    {
        Start();
        Engine.Frame(20);
        Assert.Equal(Obj("Waypoint").transform.position, Obj("SampleAgent").transform.position);
    }

    [Fact]
    public void AttackAudioPlaysTheAttackClip()
    {
        Start();
        Click("Tiger", "AttackAudio");
        Assert.Equal((Get<PlayerManager>("Tiger").AttackAudioClip, true), (Get<AudioSource>("Tiger").clip, Get<AudioSource>("Tiger").isPlaying));
    }

    [Fact]
    public void TigerWearsTheSelectedSkin()
    {
        Load();
        // The skin is chosen after Load but before the first frame, when the tiger reads the
        // selection.
        GlobalVariables.CurrentTigerSelected = 3;
        Engine.Frame(0.02f);
        Assert.Equal("TigerSkin3", Get<SkinnedMeshRenderer>("Tiger").material.name);
    }

    [Fact]
    public void AdCallsReachTheAdStandIn()
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        // Console output is captured to read the ad calls, and it is restored in finally so that a
        // throwing test leaves later tests writing to the real console.
        Console.SetOut(log);
        try
        {
            Start(("tutorial", 14));
            Click("InGameUIManager", "GameEndFunction");
        }
        finally
        {
            Console.SetOut(console);
        }
        foreach (string call in new[] { "ShowBanner", "SetStatus InGame", "ShowUnityNoNSkipAd", "DestroyBanner" })
            Assert.Contains("Ads stand-in: " + call, log.ToString());
    }

    [Fact]
    public void UnknownKindsAndObjectiveNumbersChangeNothing()
    {
        Start();
        // Messages naming an unknown kind or objective 99 must not hurt the tiger, add or remove
        // objects, count kills or change the targets.
        int objects = Engine.Scene.Count;
        Click("Tiger", "HealthReducer", "Dragon");
        Click("AnimalSpawnManager", "CompareFunc", "Dragon");
        Click("ObjectiveManager", "CheckFunc", "Dragon");
        Click("ObjectiveManager", "ObjectiveLst", 99);
        Assert.Equal((100, objects), (Get<PlayerManager>("Tiger").PlayerHealth, Engine.Scene.Count));
        Assert.Equal(("0", "0"), (Text("Counting1"), Text("Counting2")));
        Assert.Equal(("Gazelle", 1, "Wolf", 1), (Manager.AName1, Get<ObjectiveManager>("ObjectiveManager").Count1, Manager.AName2, Get<ObjectiveManager>("ObjectiveManager").Count2));
    }
}
