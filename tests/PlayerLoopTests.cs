using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The player loop's rules that the game's own flow rests on, run through game classes.</summary>
public class PlayerLoopTests : World
{
    [Fact]
    public void CoroutineStartedByNameWaitsItsSeconds()
    {
        var icon = Engine.Build("Icon", typeof(PowerIconEntrance), typeof(Animator));
        Engine.Step();
        icon.GetComponent<PowerIconEntrance>().StartCoroutine("PowerEntrance");
        var animator = icon.GetComponent<Animator>();

        Engine.Run(3.9f);
        Assert.Null(animator.currentState);
        Engine.Run(0.2f);
        Assert.Equal("Clear", animator.currentState);
        Engine.Run(0.5f);
        Assert.Equal("Attack", animator.currentState);
    }

    [Fact]
    public void InvokeByNameRunsThePrivateMethodsAfterTheSlideIn()
    {
        var scene = Engine.Build("Instruction", typeof(InstructionScene));
        Engine.Step();
        var banner = scene.GetComponent<InstructionScene>().GameBanner;
        var text = scene.GetComponent<InstructionScene>().InstructionText;

        scene.SendMessage("StartAnimatinon");
        Assert.Equal(1000f, banner.transform.localPosition.x);
        Engine.Run(0.35f);
        Assert.Equal(0f, text.GetComponent<Text>().color.a);

        Engine.Run(0.9f);
        Assert.Equal(1f, text.GetComponent<Text>().color.a, 3);
        Assert.Equal(-280f, text.transform.localPosition.y, 3);
    }
}
