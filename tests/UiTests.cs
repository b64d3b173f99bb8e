/*
 * Drives ButtonBuyEffect and ContainerTrigger with synthetic pointer events and button invocations
 * on objects built by Engine, checking the callbacks, pressed flags and colours each handler sets.
 * OMManagerMain is built first in the button test because the colours compared come from its
 * Instance.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>UI events as the game's own screens wire them: button listeners, pointer triggers.</summary>
public class UiTests : World
{
    [Fact]
    public void BuyButtonRunsItsCallbackOnlyWhileActiveAndFadesBackAfterRelease()
    {
        Engine.Build("Main", typeof(OMManagerMain));
        var buy = Engine.Build("Buy", typeof(Button), typeof(ButtonBuyEffect)).GetComponent<ButtonBuyEffect>();
        Engine.Step();
        int clicks = 0;
        buy.OnClickButton = () => clicks++;
        var button = buy.GetComponent<Button>();

        button.onClick.Invoke();
        // Clearing isActive blocks the callback: of two invocations only the first counts.
        buy.isActive = false;
        button.onClick.Invoke();
        Assert.Equal(1, clicks);

        Color32 rest = OMManagerMain.Instance.ColorBlueDarkDack;
        buy.OnPointerDown(new PointerEventData(null));
        Assert.Equal((Color)OMManagerMain.Instance.ColorTextYellow, buy.ImageStrokeBg.color);
        buy.OnPointerUp(new PointerEventData(null));
        Engine.Run(0.45f);
        // The pressed yellow holds 0.45 s after release; after 0.95 s the blue channel is back at
        // the resting colour's, to three decimals.
        Assert.Equal((Color)OMManagerMain.Instance.ColorTextYellow, buy.ImageStrokeBg.color);
        Engine.Run(0.5f);
        Assert.Equal(((Color)rest).b, buy.ImageStrokeBg.color.b, 3);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void PointerDownOnTheContainerMarksEveryLabelPressedUntilRelease()
    {
        var container = Engine.Build("Container", typeof(EventTrigger), typeof(ContainerTrigger)).GetComponent<ContainerTrigger>();
        var a = Engine.Build("A", typeof(EventTrigger), typeof(TextNameFlagPlayerStat)).GetComponent<TextNameFlagPlayerStat>();
        var b = Engine.Build("B", typeof(EventTrigger), typeof(TextNameFlagPlayerStat)).GetComponent<TextNameFlagPlayerStat>();
        a.ScaleText.AddComponent<Text>();   // the label's enlarged copy, a child Text in the absent prefab
        b.ScaleText.AddComponent<Text>();
        Engine.Step();
        container.Add(a);
        container.Add(b);
        var trigger = container.GetComponent<EventTrigger>();

        // A press on the container marks both added labels pressed, and release clears both.
        trigger.OnPointerDown(new PointerEventData(null));
        Assert.True(a.IsMouseDown && b.IsMouseDown);
        trigger.OnPointerUp(new PointerEventData(null));
        Assert.False(a.IsMouseDown || b.IsMouseDown);

        // A press on one label's own trigger also leaves the other label marked pressed, and turns
        // the pressed label's text red.
        b.GetComponent<EventTrigger>().OnPointerDown(new PointerEventData(null));
        Assert.True(a.IsMouseDown);
        Assert.Equal(Color.red, b.MyText.color);
        Assert.Empty(Engine.Exceptions);
    }
}
