/*
 * Tests scripted motion in GamePlay: the kunai spin, the floating and rocking props, the success
 * panel's punch and the pause panel's extra objects. Of reads a found object's transform, and
 * values are checked in narrow ranges after set waits.
 */
using UnityEngine;
using Xunit;

public class MotionTests : GameTest
{
    static Transform Of(string name) => GameObject.Find(name).transform;

    [Fact]
    public void TheKunaiSpinsOnlyWhileTheGameRuns()
    {
        // Before start the time scale is 0 and the kunai stays put. After start, 0.5 s turns it
        // 180°, that is 360° per second.
        Load("GamePlay");
        float start = Of("kunai").eulerAngles.z;
        Engine.Wait(0.5f);
        Assert.Equal(start, Of("kunai").eulerAngles.z);
        Click(() => Get<GameManager>().OnMissionStart());
        Engine.Wait(0.5f);
        Assert.InRange(Of("kunai").eulerAngles.z - start, 179.9f, 180.1f);
    }

    [Fact]
    public void PropsFloatAndRockThereAndBackForEver()
    {
        Load("GamePlay");
        Click(() => Get<GameManager>().OnMissionStart());
        // The prop's y is 1 at 0.5 s, 2 at 1 s, 0 at 2 s and 1 again at 4 s. prop2 tilts 0°, 3°
        // and back to 0° at 0.5 s, 2.5 s and 4.5 s, with its x position staying 0.
        Engine.Wait(0.5f);
        Assert.InRange(Of("prop").localPosition.y, 0.99f, 1.01f);
        Assert.InRange(Of("prop2").eulerAngles.x, -0.01f, 0.01f);
        Engine.Wait(0.5f);
        Assert.InRange(Of("prop").localPosition.y, 1.99f, 2.01f);
        Engine.Wait(1);
        Assert.InRange(Of("prop").localPosition.y, -0.01f, 0.01f);
        Engine.Wait(0.5f);
        Assert.InRange(Of("prop2").eulerAngles.x, 2.99f, 3.01f);
        Assert.Equal(0, Of("prop2").localPosition.x);
        Engine.Wait(2);
        Assert.InRange(Of("prop").localPosition.y, 0.99f, 1.01f);
        Assert.InRange(Of("prop2").eulerAngles.x, -0.01f, 0.01f);
    }

    [Fact]
    public void ThePunchPopsTheSuccessPanelEachTimeItAppearsEvenWhilePaused()
    {
        // The mission is never started, so the time scale stays 0. The panel still leaves scale 1
        // within 0.1 s and returns to 1 by 1.1 s, on both showings.
        Load("GamePlay");
        var panel = Get<GameManager>().Sucesspanel;
        for (int shown = 0; shown < 2; shown++)
        {
            Click(() => panel.SetActive(true));
            Engine.Wait(0.1f);
            Assert.NotEqual(1, panel.transform.localScale.x);
            Engine.Wait(1);
            Assert.Equal(1, panel.transform.localScale.x);
            Click(() => panel.SetActive(false));
        }
    }

    [Fact]
    public void ThePausePanelShowsItsTwoObjectsWhileItIsShown()
    {
        // TempObj and TempObj2 are active only between OnPause and OnResume.
        Load("GamePlay");
        Assert.False(Shown("TempObj") || Shown("TempObj2"));
        Click(() => Get<GameManager>().OnPause());
        Assert.True(Shown("TempObj") && Shown("TempObj2"));
        Click(() => Get<GameManager>().OnResume());
        Assert.False(Shown("TempObj") || Shown("TempObj2"));
    }
}
