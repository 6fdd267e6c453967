/*
 * Checks spillover when eating, the respawn of killed animals, the saved audio setting,
 * AlignScript's steering and slope lean, and an attacking animal's bites on the tiger. Some tests
 * set a meter's x after Load and before the first frame, where an x of 0 is a full bar.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static Game;

/// <summary>
/// The six mended slips, each through the job it broke.
/// </summary>
public class SlipTests
{
    [Fact]
    public void EatingFillsFoodAndSpillsPastFullIntoLife()
    {
        Load(("tutorial", 14));
        Get<RectTransform>("FoodMeter").localPosition = new Vector3(-60, 0, 0);
        Manager.EatingAnimName = "Zebra";
        Manager.ActionIndexNum = 0;
        Manager.ActionBool = true;
        Engine.Frame(0.02f);
        // One frame of eating a zebra lifts food from -60 to -10.08 and leaves life at 0, since
        // food isn't full.
        Assert.Equal(-10.08f, X("FoodMeter"), 3);
        Assert.Equal(0, X("LifeMeter"));

        Load(("tutorial", 14));
        Get<RectTransform>("FoodMeter").localPosition = new Vector3(-20, 0, 0);
        Click("MeterManager", "PlayerLifeMtr", 50);
        Manager.EatingAnimName = "Zebra";
        Manager.ActionBool = true;
        Engine.Frame(0.02f);
        // From -20, food stops at 0 and the rest of the meal goes to life, which reads -20.08.
        Assert.Equal(0, X("FoodMeter"));
        Assert.Equal(-20.08f, X("LifeMeter"), 3);
    }

    [Fact]
    public void RespawnReplacesTheBodyWithTheFirstUnmetTarget()
    {
        Start(("Objective", 4));
        GameObject body = Obj("Rabbit(Clone)");
        Hit(body);
        Hit(body);
        // Two hits kill the rabbit; the rabbit count is taken while its body still stands.
        int rabbits = All("Rabbit(Clone)").Length;
        Engine.Frame(30);
        // The spot is read before the next frame, which destroys the body 30 s after death and
        // puts a rabbit, the first unmet target, in its place.
        Vector3 spot = body.transform.position;
        Engine.Frame(0.02f);
        Assert.False(body);
        Assert.Equal(rabbits, All("Rabbit(Clone)").Length);
        Assert.Contains(All("Rabbit(Clone)"), r => (r.transform.position - spot).magnitude < 0.01f);

        // SpawnRand puts a random animal or crocodile, or nothing, at the oldest body.
        body = All("Rabbit(Clone)")[1];
        Hit(body);
        Hit(body);
        int before = At(body).Length;
        for (int i = 0; i < 20; i++)
            Click("AnimalSpawnManager", "SpawnRand");
        // The range needs at least one spawn among the 20 calls and allows calls that place
        // nothing.
        Assert.InRange(At(body).Length - before, 1, 20);

        // With the first target met, the second target's kind takes the body's place.
        int foxes = All("Fox(Clone)").Length;
        Engine.Frame(30);
        Engine.Frame(0.02f);
        Assert.False(body);
        Assert.Equal(foxes + 1, All("Fox(Clone)").Length);
    }

    [Fact]
    public void AudioButtonFlipsTheSavedSettingAndAReloadShowsIt()
    {
        Start();
        var ui = Get<InGameUIManager>("InGameUIManager");
        // Audio starts on at full volume; the button saves 2 and mutes both sources, and a restart
        // reads the saved 2.
        Assert.Equal((ui.AudioOn, 1f, 1f), (ui.AudioBtnImg.sprite, ui.BtnAudioSource.volume, ui.BgAudioSource.volume));
        Click("InGameUIManager", "AudioBtn");
        Assert.Equal(2, PlayerPrefs.GetInt("Audio"));
        Assert.Equal((ui.AudioOff, 0f, 0f), (ui.AudioBtnImg.sprite, ui.BtnAudioSource.volume, ui.BgAudioSource.volume));
        Click("InGameUIManager", "RestartBtn");
        Engine.Frame(0.02f);
        ui = Get<InGameUIManager>("InGameUIManager");
        Assert.Equal((ui.AudioOff, 0f, 0f), (ui.AudioBtnImg.sprite, ui.BtnAudioSource.volume, ui.BgAudioSource.volume));
    }

    [Fact]
    public void AlignScriptSteersToTheTargetAndLeansOntoTheSlopeBeneath()
    {
        Start();
        GameObject animal = Obj("Crocodile(Clone)");
        animal.transform.position = new Vector3(100, 0, 10);
        // At 0.2 s a frame the smooth turn reaches its target rotation in one frame.
        Engine.Frame(0.2f);
        // up is the animal's local up axis, which must match the terrain normal under it within
        // 0.001.
        Vector3 at = animal.transform.position, up = animal.transform.rotation * Vector3.up;
        Vector3 slope = Get<Terrain>("Terrain_Final").terrainData.GetInterpolatedNormal(at.x / 200, at.z / 200);
        Assert.True((up - slope).magnitude < 0.001f);
        Assert.Equal(Obj("TargetSample").transform.position, animal.GetComponent<NavMeshAgent>().destination);
    }

    [Fact]
    public void AnAttackingAnimalHurtsTheTigerWithCooldownUntilItDies()
    {
        Start();
        GameObject crocodile = Obj("Crocodile(Clone)"), tiger = Obj("Tiger");
        Hit(crocodile);
        Engine.Contact(crocodile, tiger);
        // The hit set the crocodile attacking; its first bite takes 40, moving the life meter to
        // -40.
        Assert.Equal(60, tiger.GetComponent<PlayerManager>().PlayerHealth);
        Assert.Equal(-40, X("LifeMeter"));
        Engine.Contact(crocodile, tiger);
        // A second bite at once does nothing; after 0.3 s bites land again, from 60 to 20 to -20,
        // and the tiger dies.
        Assert.Equal(60, tiger.GetComponent<PlayerManager>().PlayerHealth);
        Run(0.3f);
        Engine.Contact(crocodile, tiger);
        Run(0.3f);
        Engine.Contact(crocodile, tiger);
        Assert.Equal(-20, tiger.GetComponent<PlayerManager>().PlayerHealth);
        Assert.Equal(true, tiger.GetComponent<Animator>().Values["Death"]);
        Assert.True(Obj("GameOverPanel").activeSelf);
        // The game-over panel shows one survived day, no kills and 100 meat.
        Assert.Equal(("1", "0", "100"), (Text("SurvivedDaysTxt"), Text("KillsTxt"), Text("TotalMeatTxt")));

        // The tiger dies once, though the bites go on.
        Obj("GameOverPanel").SetActive(false);
        Run(0.3f);
        Engine.Contact(crocodile, tiger);
        Assert.False(Obj("GameOverPanel").activeSelf);
    }
}
