/*
 * Follows saved objective 49 through its kills, the done panel and task panel, the respawn of the
 * near animals as the new targets, and the wrap from objective 50 back to 1.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class ObjectiveTests
{
    [Fact]
    public void ObjectivesCountTargetKillsThenShowTheNextTaskAndWrapAfterTheLast()
    {
        Start(("Objective", 49), ("tutorial", 14));
        var spawner = Get<AnimalSpawnManager>("AnimalSpawnManager");
        // A copy is taken so the old near animals can be checked as destroyed after the respawn.
        GameObject[] near = spawner.AnimalsNear.ToArray();
        foreach (string kill in new[] { "Wolf", "Cheetah" })
            Click("ObjectiveManager", "CheckFunc", kill);
        // Only the target kinds count: the cheetah sets the second counter to 1 and the wolf
        // counts nothing.
        Assert.Equal(("/1 Bear", "0", "1"), (Text("ObjectiveTxt1"), Text("Counting1"), Text("Counting2")));
        foreach (string kill in new[] { "Bear", "Cheetah" })
            Click("ObjectiveManager", "CheckFunc", kill);
        Assert.True(Obj("ObjDonePanel").activeSelf);
        Assert.False(Manager.StopMtrsBool);
        Assert.Equal(50, PlayerPrefs.GetInt("Objective"));
        Assert.Equal(("/1 Zebra", "/2 Wolf", "Kill 2 Wolf"), (Text("ObjectiveTxt1"), Text("ObjectiveTxt2"), Text("NextTaskTxt2")));

        Click("InGameUIManager", "ObjClose");
        // The task panel stays hidden for 3 s after closing and shows by 3.2 s.
        Run(3);
        Assert.False(Obj("GameTaskShowPanel").activeSelf);
        Run(0.2f);
        Assert.True(Obj("GameTaskShowPanel").activeSelf);
        Click("InGameUIManager", "CloseTask");
        Assert.Equal(0, X("WaterMeter"));
        Assert.True(Manager.StopMtrsBool);
        Run(0.6f);
        Assert.All(near, animal => Assert.False(animal));
        Assert.Equal(Enumerable.Repeat("Zebra(Clone)", 4).Concat(Enumerable.Repeat("Wolf(Clone)", 7)), spawner.AnimalsNear.Select(a => a.name));

        foreach (string kill in new[] { "Zebra", "Wolf", "Wolf" })
            Click("ObjectiveManager", "CheckFunc", kill);
        // Completing objective 50 saves 1 again, bringing back the gazelle target.
        Assert.Equal(1, PlayerPrefs.GetInt("Objective"));
        Assert.Equal("/1 Gazelle", Text("ObjectiveTxt1"));
    }
}
