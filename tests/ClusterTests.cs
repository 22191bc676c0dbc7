/*
 * Drives each truck cluster in a fresh scene from the local telemetry server and checks needle
 * angles, lamp states, fill bars and info-display texts against values that follow from the sample
 * reply in telemetry.json. Each test first calls Connect, which waits until ParserV6 has taken in
 * a reply. After that, a test changes the reply with server.Set and uses RunUntil to wait for a
 * visible effect, since a change only reaches the clusters on a later poll. Angles are the z Euler
 * angle of a needle or gauge transform. Runs are not parallel across the assembly, so the culture
 * switch in one test is never seen by another.
 */
using System.Globalization;
using Xunit;

public class ClusterTests : SceneTest
{
    [Fact]
    public void DafXFMovesItsNeedlesAndLightsItsLamps()
    {
        Connect();
        // Unity's eulerAngles lie in [0, 360), so a needle turned a little below zero reads just
        // under 360 rather than as a negative number.
        Assert.Equal(349.87, Angle(scene.Script<DafXF_RPM>()), 0.05);
        Assert.Equal(51.76, Angle(scene.Script<DafXF_Speed>()), 0.05);
        Assert.Equal(258.38, Angle(scene.Script<DafXF_Fuel>()), 0.05);
        Assert.Equal(73.65, Angle(scene.Script<DafXF_Coolant>()), 0.05);
        Assert.Equal(89.5, Angle(scene.Script<DafXF_Controler>().Rpm_gauge), 0.05);
        var lamps = scene.Script<DafXF_Dashboard>();
        // With the sample reply, the left blinker, retarder and low-beam lamps are lit and the
        // others stay dark.
        Assert.True(lamps.blinkerL.activeSelf && lamps.retarderOn.activeSelf && lamps.LowBeam.activeSelf);
        Assert.False(lamps.blinkerR.activeSelf || lamps.ParkOn.activeSelf || lamps.waterwarn.activeSelf || lamps.HighBeamOn.activeSelf);

        // The lamp only follows once a later poll has carried the new value, so RunUntil waits for
        // it instead of asserting at once.
        server.Set("truck", "parkBrakeOn", true);
        RunUntil(() => lamps.ParkOn.activeSelf);
    }

    [Fact]
    public void MANtgaMovesItsNeedlesLightsItsLampsAndWritesItsInfoDisplay()
    {
        // Waits for Trailer_Mass rather than only for a speed, so the trailer fields behind the
        // cargo line are in before the texts are checked.
        Connect(() => scene.Script<ParserV6>().Trailer_Mass == "18500.0");
        Assert.Equal(10.61, Angle(scene.Script<MANtga_RPM>()), 0.05);
        Assert.Equal(37.42, Angle(scene.Script<MANtga_Speed>()), 0.05);
        Assert.Equal(75.66, Angle(scene.Script<MANtga_Fuel>()), 0.05);
        Assert.Equal(79.49, Angle(scene.Script<MANtga_Coolant>()), 0.05);
        Assert.Equal(59.71, Angle(scene.Script<MANtga_Air1>()), 0.05);
        Assert.Equal(59.71, Angle(scene.Script<MANtga_Air2>()), 0.05);
        var lamps = scene.Script<MANtga_Dashboard>();
        Assert.True(lamps.BlinkerL.activeSelf && lamps.Retarder.activeSelf);
        Assert.False(lamps.HazardLight.activeSelf || lamps.ParkingBreak.activeSelf || lamps.Air2Warning.activeSelf);
        var info = scene.Script<MANtga_infodash>();
        // The sample game time is 0001-01-03T14:25; DateTime counts 0001-01-01 as a Monday, so the
        // third is a Wednesday.
        Assert.Equal("WED    14:25", info.DateConverted.text);
        Assert.Equal("REST   08:40", info.RestConverted.text);
        // Only the time-of-day part of Job_remainingTime, 0001-01-01T11:35:00Z, is shown.
        Assert.Equal("JOB: 11:35:00", info.JobConverted.text);
        Assert.Equal("19 T", info.CargoWeight.text);
        Assert.Equal("AVG 0.3", info.FuelAVG.text);
        Assert.Equal("152341 Km", info.DigitalOdometer.text);
        Assert.Equal("80", info.CC.text);
        // Nav_estimatedDistance is 152300.0 in the reply, and it is shown as 152 Km.
        Assert.Equal("Route: 152 Km", info.EstimatedDistance.text);
    }

    [Fact]
    public void PeterbiltMovesItsNeedlesAndBlinksItsAbsLampsWhileBraking()
    {
        Connect();
        Assert.Equal(12.51, Angle(scene.Script<Piterbilt_RPM>()), 0.05);
        Assert.Equal(38.77, Angle(scene.Script<Piterbilt_Speed>()), 0.05);
        Assert.Equal(328.75, Angle(scene.Script<Piterbilt_Fuel>()), 0.05);
        Assert.Equal(313.85, Angle(scene.Script<Piterbilt_Exhaust>()), 0.05);
        Assert.Equal(50.55, Angle(scene.Script<Piterbilt_Coolant>()), 0.05);
        Assert.Equal(354.94, Angle(scene.Script<Piterbilt_OilPress>()), 0.05);
        Assert.Equal(296.35, Angle(scene.Script<Piterbilt_Air1>()), 0.05);
        Assert.Equal(296.35, Angle(scene.Script<Piterbilt_Air2>()), 0.05);
        var lamps = scene.Script<Peterbilt_Dashboard>();
        Assert.True(lamps.blinkerL.activeSelf && lamps.retarderOn.activeSelf);
        Assert.False(lamps.ABS.activeSelf || lamps.TrailerABS.activeSelf || lamps.EngineCoolant.activeSelf);
        // While no brake is applied, the ABS LED has no sprite at all.
        Assert.Null(lamps.ABS_ON.LED.sprite);

        server.Set("truck", "gameBrake", 0.8);
        RunUntil(() => lamps.ABS.activeSelf);
        Assert.True(lamps.TrailerABS.activeSelf);
        // The sprite is captured, one frame is run, and the test expects a different sprite, so
        // the LED changes its image from frame to frame while braking.
        var seen = lamps.ABS_ON.LED.sprite;
        UnityEngine.Engine.Frame();
        Assert.NotNull(seen);
        Assert.NotSame(seen, lamps.ABS_ON.LED.sprite);
        // The trailer LED may show any of its own textures, so the test only checks that the
        // sprite comes from that set.
        Assert.Contains(lamps.T_ABS_ON.LED.sprite, lamps.T_ABS_ON.textures);
    }

    [Fact]
    public void Scania2009MovesItsNeedlesLightsItsLampsAndFillsItsBars()
    {
        Connect();
        Assert.Equal(11.86, Angle(scene.Script<Scania2009_RPM>()), 0.05);
        Assert.Equal(28.76, Angle(scene.Script<Scania2009_Speed>()), 0.05);
        Assert.Equal(338.97, Angle(scene.Script<Scania2009_Fuel>()), 0.05);
        Assert.Equal(316.40, Angle(scene.Script<Scania2009_Coolant>()), 0.05);
        Assert.Equal(357.24, Angle(scene.Script<Scania2009_OilPress>()), 0.05);
        Assert.Equal(22.68, Angle(scene.Script<Scania2009_AvgFuelCons>()), 0.05);
        var lamps = scene.Script<Scania2009_Dashboard>();
        Assert.True(lamps.Retarder.activeSelf && lamps.ParkLights.activeSelf && lamps.LowBeam.activeSelf && lamps.BlinkerL.activeSelf);
        Assert.False(lamps.ParkingBreak.activeSelf || lamps.HighBeamOn.activeSelf);
        var info = scene.Script<Scania2009_infodash>();
        Assert.Equal(0.987, info.AirPress.fillAmount, 0.001);
        Assert.Equal(0.675, info.Fuel.fillAmount, 0.001);
        // Compared exactly, with no tolerance, so the bar must come out as exactly 0.32f.
        Assert.Equal(0.32f, info.AvgFuel.fillAmount);

        server.Set("truck", "lightsReverseOn", true);
        server.Set("truck", "speed", -5.0);
        // The reply carries -5.0, which the JSON writer emits as -5, so that is the text the
        // parser holds once the poll lands.
        RunUntil(() => scene.Script<ParserV6>().Truck_speed == "-5");
        // Reversing at 5 km/h must still turn the speed needle, here to 109.48 degrees.
        Assert.Equal(109.48, Angle(scene.Script<Scania2009_Speed>()), 0.05);
    }

    [Fact]
    public void Scania4sMovesItsNeedlesAndLightsItsLamps()
    {
        Connect();
        Assert.Equal(12.51, Angle(scene.Script<Scania4s_RPM>()), 0.05);
        Assert.Equal(45.5, Angle(scene.Script<Scania4s_Speed>()), 0.05);
        Assert.Equal(344.23, Angle(scene.Script<Scania4s_Fuel>()), 0.05);
        Assert.Equal(338.31, Angle(scene.Script<Scania4s_Battery>()), 0.05);
        Assert.Equal(341.55, Angle(scene.Script<Scania4s_Coolant>()), 0.05);
        Assert.Equal(357.93, Angle(scene.Script<Scania4s_OilPress>()), 0.05);
        Assert.Equal(333.96, Angle(scene.Script<Scania4s_Air1>()), 0.05);
        Assert.Equal(333.96, Angle(scene.Script<Scania4s_Air2>()), 0.05);
        var lamps = scene.Script<Scania4s_Dashboard>();
        Assert.True(lamps.blinkerL.activeSelf && lamps.retarderOn.activeSelf && lamps.LowBeam.activeSelf);
        Assert.False(lamps.AirOn.activeSelf || lamps.oilwarn.activeSelf || lamps.motorbrake_on.activeSelf);
    }

    [Fact]
    public void Scania2016MovesItsNeedlesLightsItsLampsAndWritesItsInfoDisplay()
    {
        Connect();
        Assert.Equal(18.46, Angle(scene.Script<scania2016_RPM>()), 0.05);
        Assert.Equal(49.0, Angle(scene.Script<scania2016_Speed>()), 0.05);
        var lamps = scene.Script<scania2016_Dashboard>();
        Assert.True(lamps.ParkingLights.activeSelf && lamps.retarderOn.activeSelf && lamps.blinkerL.activeSelf);
        Assert.False(lamps.ABS.activeSelf || lamps.air1warn.activeSelf);
        var info = scene.Script<scania2016_infodash>();
        // This display writes the full weekday name and the time on two lines, split by
        // Environment.NewLine.
        Assert.Equal("Wednesday" + System.Environment.NewLine + "14:25", info.DateConverted.text);
        Assert.Equal("08:40", info.RestConverted.text);
        // The voltage is formatted with the current culture; the comma-locale test expects "24,1v"
        // instead.
        Assert.Equal("24.1v", info.Voltage.text);
        Assert.Equal("Adblue <color=lime>61</color>%", info.Adblue.text);
        Assert.Equal("0%", info.TruckDamage.text);
        Assert.Equal(0.675, info.Fuel.fillAmount, 0.001);
        Assert.Equal(0.806, info.WaterTemp.fillAmount, 0.001);
        Assert.Equal(0.671, info.oilPressure.fillAmount, 0.001);
    }

    [Fact]
    public void DashboardMaterialsGlowWhileTheParkingLightsAreOn()
    {
        Connect();
        var glow = scene.Script<DashboardEmission>();
        // The sample reply has the parking lights on, so all three materials start with _EMISSION
        // enabled.
        Assert.True(glow.Dashboard.IsKeywordEnabled("_EMISSION") && glow.Needles.IsKeywordEnabled("_EMISSION") && glow.Needles_s.IsKeywordEnabled("_EMISSION"));

        server.Set("truck", "lightsParkingOn", false);
        RunUntil(() => !glow.Dashboard.IsKeywordEnabled("_EMISSION"));
        // Once the Dashboard material has dropped the keyword, the needle materials must have
        // dropped it as well.
        Assert.False(glow.Needles.IsKeywordEnabled("_EMISSION") || glow.Needles_s.IsKeywordEnabled("_EMISSION") || glow.Needles_s2.IsKeywordEnabled("_EMISSION"));
    }

    [Fact]
    public void WarningLampsFollowTheirConditions()
    {
        Connect();
        var daf = scene.Script<DafXF_Dashboard>();
        var peterbilt = scene.Script<Peterbilt_Dashboard>();
        var man = scene.Script<MANtga_Dashboard>();
        // Four changes go into one reply: a warm engine at 95, the oil warning, the engine off and
        // the right blinker on.
        server.Set("truck", "waterTemperature", 95.0);
        server.Set("truck", "oilPressureWarningOn", true);
        server.Set("truck", "engineOn", false);
        server.Set("truck", "blinkerRightOn", true);
        RunUntil(() => daf.waterwarn.activeSelf);
        // The oil lamp stays dark while the engine is off, even though the warning flag is set.
        Assert.False(daf.oilwarn.activeSelf);
        Assert.True(peterbilt.EngineFan.activeSelf);
        Assert.False(peterbilt.ExhaustTemp.activeSelf);
        // The left blinker is already on in the sample, so turning the right one on too lights the
        // MAN hazard lamp.
        Assert.True(man.HazardLight.activeSelf && man.OilWarning.activeSelf);

        server.Set("truck", "engineOn", true);
        server.Set("truck", "waterTemperature", 101.0);
        // With the engine back on, the DAF oil lamp follows the warning flag, and at 101 degrees
        // the Peterbilt exhaust lamp lights.
        RunUntil(() => daf.oilwarn.activeSelf);
        Assert.True(peterbilt.ExhaustTemp.activeSelf);
    }

    [Fact]
    public void MANtgaLampsWaitForTheGameToConnect()
    {
        server.Set("game", "connected", false);
        server.Set("truck", "blinkerLeftOn", false);
        Connect();
        var man = scene.Script<MANtga_Dashboard>();
        // blinkerLeftOn is false, yet the lamp keeps its starting state while the game reports it
        // is not connected.
        Assert.True(man.BlinkerL.activeSelf);

        server.Set("game", "connected", true);
        RunUntil(() => !man.BlinkerL.activeSelf);
    }

    [Fact]
    public void Scania2009LampsButTheBlinkersNeedTheElectrics()
    {
        server.Set("truck", "electricOn", false);
        server.Set("truck", "retarderBrake", 5);
        Connect();
        var lamps = scene.Script<Scania2009_Dashboard>();
        // With the electrics off, these lamps stay dark even though retarderBrake is 5; only the
        // left blinker shows.
        Assert.False(lamps.Retarder.activeSelf || lamps.ParkLights.activeSelf || lamps.LowBeam.activeSelf);
        Assert.True(lamps.BlinkerL.activeSelf);

        server.Set("truck", "retarderBrake", 1);
        // Waiting for the parser to hold "1" proves that a poll has landed before checking the
        // lamp, so the dark retarder is checked against the new value.
        RunUntil(() => scene.Script<ParserV6>().Truck_retarderBrake == "1");
        Assert.False(lamps.Retarder.activeSelf);
        server.Set("truck", "electricOn", true);
        // Turning the electrics on lights the retarder lamp, even at retarderBrake 1.
        RunUntil(() => lamps.Retarder.activeSelf);
    }

    [Fact]
    public void NeedlesStopAtTheEndsOfTheirDials()
    {
        // Both values are set before Connect, so the first reply already lies beyond the dial
        // ends.
        server.Set("truck", "engineRpm", 4000.0);
        server.Set("truck", "speed", -20.0);
        Connect();
        // The needles stop at 234 and 122 degrees on the DAF, 240 on the Scania4s RPM and 119 on
        // the Scania2009 speed, checked to 0.01.
        Assert.Equal(234, Angle(scene.Script<DafXF_RPM>()), 0.01);
        Assert.Equal(122, Angle(scene.Script<DafXF_Speed>()), 0.01);
        Assert.Equal(240, Angle(scene.Script<Scania4s_RPM>()), 0.01);
        Assert.Equal(119, Angle(scene.Script<Scania2009_Speed>()), 0.01);
    }

    [Fact]
    public void AValueThatDoesNotParseKeepsTheLastPose()
    {
        Connect();
        // 2500 rpm already puts the DAF needle at 234, the same stop that 4000 rpm reached in the
        // previous test.
        server.Set("truck", "engineRpm", 2500.0);
        server.Set("truck", "fuel", "n/a");
        server.Set("truck", "waterTemperature", 110.0);
        // Strings arrive with their JSON quotes, so the parser holds "n/a" wrapped in quotes.
        RunUntil(() => scene.Script<ParserV6>().Truck_fuel == "\"n/a\"");
        Assert.Equal(234, Angle(scene.Script<DafXF_RPM>()), 0.05);
        // The fuel needle keeps its angle from before the unparsable value.
        Assert.Equal(258.38, Angle(scene.Script<DafXF_Fuel>()), 0.05);
        // The coolant needle is expected to keep its earlier angle too, although waterTemperature
        // changed to 110 in the same reply.
        Assert.Equal(73.65, Angle(scene.Script<DafXF_Coolant>()), 0.05);
    }

    [Fact]
    public void ClustersReadTheFeedsDotDecimalsUnderACommaLocale()
    {
        var culture = CultureInfo.CurrentCulture;
        // de-DE writes decimals with a comma, while the feed always uses dots.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Connect(() => scene.Script<ParserV6>().Trailer_Mass == "18500.0");
            Assert.Equal(349.87, Angle(scene.Script<DafXF_RPM>()), 0.05);
            Assert.Equal(10.61, Angle(scene.Script<MANtga_RPM>()), 0.05);
            Assert.Equal(12.51, Angle(scene.Script<Piterbilt_RPM>()), 0.05);
            Assert.Equal(11.86, Angle(scene.Script<Scania2009_RPM>()), 0.05);
            Assert.Equal(12.51, Angle(scene.Script<Scania4s_RPM>()), 0.05);
            Assert.Equal(18.46, Angle(scene.Script<scania2016_RPM>()), 0.05);
            Assert.All(new[] { scene.Script<DafXF_Dashboard>().Watertemp, scene.Script<MANtga_Dashboard>().Watertemp, scene.Script<Peterbilt_Dashboard>().Watertemp,
                scene.Script<Scania2009_Dashboard>().Watertemp, scene.Script<Scania4s_Dashboard>().Watertemp, scene.Script<scania2016_Dashboard>().Watertemp },
                temperature => Assert.Equal(84.6f, temperature));
            Assert.Equal("152341 Km", scene.Script<MANtga_infodash>().DigitalOdometer.text);
            Assert.Equal(0.32f, scene.Script<Scania2009_infodash>().AvgFuel.fillAmount);
            // Only this text follows the locale and shows a decimal comma.
            Assert.Equal("24,1v", scene.Script<scania2016_infodash>().Voltage.text);
        }
        finally
        {
            // The previous culture is restored even when an assertion fails, so later tests run
            // with their usual culture.
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Theory]
    [InlineData("0001-01-07T23:59:00Z", "SUN    23:59")]
    [InlineData("0001-01-08T00:00:00Z", "MON    00:00")]
    public void MANtgaClockShowsTheWeekdayOfEveryDay(string time, string shown)
    {
        server.Set("game", "time", time);
        Connect();
        Assert.Equal(shown, scene.Script<MANtga_infodash>().DateConverted.text);
    }
}
