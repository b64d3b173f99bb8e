/*
 * Checks that OMInfomation grows in when built and destroys itself only once its fade-out tween
 * has run, in simulated time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The game's own flows that go on from a tween's end, in simulated time.</summary>
public class TweenTests : World
{
    [Fact]
    public void TheInformationPopupGrowsInAndDestroysItselfOnlyWhenItsFadeOutEnds()
    {
        var info = Engine.Build("Info", typeof(OMInfomation)).GetComponent<OMInfomation>();
        int closed = 0;
        info.OnClickButton = () => closed++;
        Engine.Step();
        // After one step the grow tween has begun but not finished.
        Assert.InRange(info.GroupObj.transform.localScale.x, 0f, 0.9f);
        Engine.Run(0.45f);
        Assert.Equal(1f, info.GroupObj.transform.localScale.x, 3);
        Assert.Equal(1f, info.GroupObj.GetComponent<CanvasGroup>().alpha, 3);

        info.ButtonClose.onClick.Invoke();
        Assert.Equal(1, closed);
        // 0.3 s after closing it still exists; by 0.45 s Unity's overloaded null check reports it
        // destroyed.
        Engine.Run(0.3f);
        Assert.True(info != null);
        Engine.Run(0.15f);
        Assert.True(info == null);
        Assert.Empty(Engine.Exceptions);
    }
}
