/*
 * Drives the animals of a started scene through their messages and the tiger's contacts, checking
 * animator flags, blood particles, health, state and kill counts. Tests run one at a time, as the
 * assembly attribute sets, because every test resets the shared static engine through Start.
 */
using UnityEngine;
using Xunit;
using static Game;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AnimalTests
{
    [Fact]
    public void AnimalMoveButtonsLeaveExactlyOneBoolSet()
    {
        Start();
        GameObject wolf = Obj("Wolf(Clone)");
        Animator animator = wolf.GetComponent<Animator>();
        Assert.Equal("Eating", animator.Values["Play"]);
        foreach (string button in new[] { "EatBtn", "WalkBtn", "RunBtn", "AttackBtn", "DeadBtn" })
        {
            wolf.SendMessage(button);
            // Assert.Single fails unless exactly one value is true, so each button must clear the
            // other flags: "RunBtn" leaves only "RunBool" set.
            Assert.Equal(button.Replace("Btn", "Bool"), Assert.Single(animator.Values, v => v.Value is true).Key);
        }
    }

    [Fact]
    public void BloodEffectShowsAndHidesItsParticles()
    {
        Start();
        GameObject wolf = Obj("Wolf(Clone)"), blood = wolf.GetComponent<BloodEffectScript>().ParticleSystemObj;
        wolf.SendMessage("StartParticles");
        Assert.True(blood.activeSelf);
        wolf.SendMessage("StopParticles");
        Assert.False(blood.activeSelf);
    }

    [Fact]
    public void TigerHitsOncePerFlagAndTheKillingHitCountsOnce()
    {
        Start();
        GameObject gazelle = Obj("Gazelle(Clone)");
        var animal = gazelle.GetComponent<AnimalManager>();
        Engine.Contact(Obj("Tiger"), gazelle);
        Assert.Equal(100, animal.AnimalHealth);
        Hit(gazelle);
        Engine.Contact(Obj("Tiger"), gazelle);
        // A flagged Hit takes 50, and the unflagged contact after it takes nothing.
        Assert.Equal((50, AnimalManager.AnimalActs.Attack), (animal.AnimalHealth, animal.AnimalAct));
        Hit(gazelle);
        // The third hit lands at 0 health, yet the kill is counted only once.
        Hit(gazelle);
        Assert.Equal((0, AnimalManager.AnimalActs.Dead), (animal.AnimalHealth, animal.AnimalAct));
        Assert.Equal((1, "1"), (Manager.KilledCount, Text("Counting1")));
        Assert.Equal(new[] { gazelle }, Get<AnimalSpawnManager>("AnimalSpawnManager").NObjs);
    }
}
