using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AnimalTests
{
    [Fact]
    public void AnimalMoveButtonsLeaveExactlyOneBoolSet()
    {
        Engine.Reset();
        var animal = new GameObject("Gazelle");
        Animator animator = animal.AddComponent<Animator>();
        animal.AddComponent<AnimalMove>();
        Engine.Frame(0.02f);
        Assert.Equal("Eating", animator.Values["Play"]);
        foreach (string button in new[] { "EatBtn", "WalkBtn", "RunBtn", "AttackBtn", "DeadBtn" })
        {
            animal.SendMessage(button);
            Assert.Equal(button.Replace("Btn", "Bool"), Assert.Single(animator.Values.Where(v => v.Value is true)).Key);
        }
    }
}
