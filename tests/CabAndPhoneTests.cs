/*
 * Checks the scripts of src/ end to end inside the scene that SceneTest provides. Each test
 * changes an input (a value served through server.Set, the device battery, a slider or a field)
 * and then runs frames of the stub player loop until the scene answers. Engine.Frame advances one
 * frame, and the first one runs Start, while Engine.Run and RunUntil advance time. Tests that need
 * the telemetry link call Connect first, and the others drive a script directly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CabAndPhoneTests : SceneTest
{
    /// <summary>
    /// The next asserts read the lights only after the parser holds the new time.
    /// </summary>
    void ShowTime(string time)
    {
        server.Set("game", "time", time);
        RunUntil(() => scene.Script<ParserV6>().Game_time == time);
    }

    [Fact]
    public void CabLightsFollowTheGameClock()
    {
        Connect();
        Assert.Equal(1f, scene.Script<DayNightController>().sun.intensity);
        Assert.Equal(1.201, scene.Script<Daysim>().Daylight.intensity, 0.001);
        Assert.Equal(1f, scene.Script<daylight>().Daylight.intensity);

        // At 2 a.m. on the same date, all three lights move to their night values.
        ShowTime("0001-01-03T02:00:00Z");
        Assert.Equal(0f, scene.Script<DayNightController>().sun.intensity);
        Assert.Equal(0f, scene.Script<Daysim>().Daylight.intensity);
        Assert.Equal(0.167, scene.Script<daylight>().Daylight.intensity, 0.001);
    }

    [Fact]
    public void TheSunRampsAtDawnAndDuskAndHoldsWhilePaused()
    {
        Connect();
        var sun = scene.Script<DayNightController>().sun;
        ShowTime("0001-01-03T06:00:00Z");
        Assert.Equal(0.4, sun.intensity, 0.001);
        ShowTime("0001-01-03T20:00:00Z");
        Assert.Equal(0.933, sun.intensity, 0.001);

        // While paused, the sun keeps its 20:00 value even though the parser takes the new time of
        // noon.
        server.Set("game", "paused", true);
        ShowTime("0001-01-03T12:00:00Z");
        Assert.Equal(0.933, sun.intensity, 0.001);
    }

    [Theory]
    [InlineData("0001-01-03T00:00:00Z", 0)]
    [InlineData("0001-01-03T06:00:00Z", 0.5)]
    [InlineData("0001-01-03T15:00:00Z", 0.75)]
    [InlineData("0001-01-03T21:00:00Z", 0.125)]
    public void DaysimSetsTheLightOnEachBoundary(string time, double intensity)
    {
        // The served time is set before Connect, so the parser starts at 12:30 and each case's
        // time is a change that ShowTime can wait for.
        server.Set("game", "time", "0001-01-03T12:30:00Z");
        Connect();
        ShowTime(time);
        Assert.Equal(intensity, scene.Script<Daysim>().Daylight.intensity, 0.001);
    }

    [Fact]
    public void BatteryAlertsFireOnceAtTheirLevelUntilReset()
    {
        var check = scene.Script<batcheck>();
        var pool = scene.Script<BatteryAnouncer>().SoundPool;
        // Engine.Reset leaves the battery at -1 and Unknown, which the script shows as "N/A". The
        // slider, which the stub clamps to [0, 1], reads 0.
        Engine.Run(0.1);
        Assert.Equal("N/A", check.BatteryLevel.text);
        Assert.Equal(0f, check.BatterySlider.value);

        SystemInfo.SetBattery(0.25f, BatteryStatus.Discharging);
        Engine.Run(0.1);
        Assert.Equal("25%", check.BatteryLevel.text);
        Assert.Equal(0.25f, check.BatterySlider.value);
        // Each alert adds one AudioSource under the pool, because the stub AudioManager puts every
        // played clip under the emitter it is given, so childCount counts the alerts.
        Assert.Equal(1, pool.childCount);
        var played = pool.GetChild(0).GetComponent<AudioSource>();
        Assert.True(played.isPlaying);
        Assert.Same(scene.Script<BatteryAnouncer>().TestPlay25, played.clip);

        // After ResetChecks, the same 25% level fires its alert again and makes a second child.
        check.ResetChecks();
        Engine.Run(0.1);
        Assert.Equal(2, pool.childCount);

        // At 10% while charging, no alert plays; once the battery is discharging, the third child
        // plays the 10% clip.
        SystemInfo.SetBattery(0.1f, BatteryStatus.Charging);
        Engine.Run(0.1);
        Assert.Equal(2, pool.childCount);
        SystemInfo.SetBattery(0.1f, BatteryStatus.Discharging);
        Engine.Run(0.1);
        Assert.Same(scene.Script<BatteryAnouncer>().TestPlay10, pool.GetChild(2).GetComponent<AudioSource>().clip);
    }

    [Fact]
    public void PingShowsTheLatencyOfAnAnsweringTarget()
    {
        // The loopback address answers within a few milliseconds, so the latency shown is a single
        // digit.
        var ping = scene.Script<PingAsync>();
        Engine.Frame();
        ping.localIP.text = "127.0.0.1";
        ping.starter();
        RunUntil(() => ping.pingTxt.text != null);
        Assert.Matches(@"^WS_Engine Latency: <color=green>\d</color>ms$", ping.pingTxt.text);
        Assert.True(ping.enabled);
    }

    [Fact]
    public void PingStopsItsLoopWhenTheTargetDoesNotAnswer()
    {
        var ping = scene.Script<PingAsync>();
        Engine.Frame();
        // A name under .invalid never resolves, so the ping fails and the script disables itself;
        // a good address set afterwards brings no text within 1.5 s, so the loop does not restart
        // by itself.
        ping.localIP.text = "no-such-host.invalid";
        ping.starter();
        RunUntil(() => !ping.enabled);
        Assert.Null(ping.pingTxt.text);

        ping.localIP.text = "127.0.0.1";
        Engine.Run(1.5);
        Assert.Null(ping.pingTxt.text);
    }

    [Fact]
    public void KeepAwakeSetsThePlayerUpAtStart()
    {
        // Engine.Reset set runInBackground false, targetFrameRate -1 and the system sleep timeout,
        // so the values checked here come from the script's Start in this one frame.
        Engine.Frame();
        Assert.True(Application.runInBackground);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal(60, Application.targetFrameRate);
    }

    [Fact]
    public void LoadSceneOpensSceneOneOnTopOfTheOpenScenes()
    {
        scene.Script<SceneManagerLoad>().loadscene();
        // Both scenes stay open, so scene 1 was loaded additively; a Single load would leave only
        // scene 1.
        Assert.Equal(new[] { 0, 1 }, Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).buildIndex));
    }

    [Fact]
    public void LeavingTheShakeStateStopsTheShaking()
    {
        // The Animator and its state behaviour are driven by hand: entering Shake and then Idle
        // must clear the shake flag.
        var animator = new GameObject("Cab").AddComponent<Animator>();
        animator.AddStateMachineBehaviour("Shake", new StopShaking());
        animator.SetBool("shake", true);
        animator.Play("Shake");
        Assert.True(animator.GetBool("shake"));
        animator.Play("Idle");
        Assert.False(animator.GetBool("shake"));
    }

    [Fact]
    public void GaugesDebugSpinsEveryGaugeBySliderValueEachFrame()
    {
        var debug = scene.Script<GaugesDebug>();
        // Two frames at a slider value of 0.5 turn each gauge by 0.5 twice, which gives a z angle
        // of 1.
        debug.Gauges.value = 0.5f;
        Engine.Frame();
        Engine.Frame();
        Assert.All(new[] { debug.RPM, debug.TACHO, debug.Fuel, debug.exhaust, debug.Coolant, debug.Oil, debug.Air1, debug.Air2 },
            gauge => Assert.Equal(1f, gauge.transform.eulerAngles.z));
    }

    [Fact]
    public void BlinkV2SwapsItsLedEveryTimerSecondsOnlyAtOrBelowSevenTenthsOfMax()
    {
        var blink = scene.Script<blinkV2>();
        blink.Timer = 0.3f;
        // With current still at its default, the LED is not touched; at 0.7 it swaps on the next
        // frame but not again on the frame after.
        Engine.Frame();
        Assert.Null(blink.LED.sprite);

        blink.current = 0.7f;
        Engine.Frame();
        Assert.Same(blink.textures[1], blink.LED.sprite);
        Engine.Frame();
        Assert.Same(blink.textures[1], blink.LED.sprite);
        blink.Timer = 5f;
        RunUntil(() => blink.LED.sprite == blink.textures[0]);

        // Deactivating and reactivating the object restarts the blink: one frame later the LED
        // shows textures[1] again, as on the first swap.
        blink.gameObject.SetActive(false);
        blink.gameObject.SetActive(true);
        Engine.Frame();
        Assert.Same(blink.textures[1], blink.LED.sprite);
    }
}
