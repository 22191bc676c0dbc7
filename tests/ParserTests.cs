/*
 * Checks the three parser scripts against the local server: field values, pedal sliders, layout
 * choice by plugin version, behaviour while requests fail, reconnecting and a missing group.
 * Fields hold the raw JSON text of each value. Strings therefore keep their quotes, as in
 * "\"ETS2\"", and numbers appear as the server wrote them. ParserV5 keeps its fields as static
 * members, read through the type.
 */
using System;
using Xunit;

public class ParserTests : SceneTest
{
    [Fact]
    public void ParserV6PollsTheServerIntoItsFieldsAndPedals()
    {
        var parser = scene.Script<ParserV6>();
        server.Set("truck", "gameBrake", 0.4);
        Connect(() => parser.Trailer_Mass == "18500.0");

        // The link joins the IP and port given to Connect with the fixed path, the only path the
        // server answers with 200.
        Assert.Equal("http://127.0.0.1:" + server.Port + "/api/ets2/telemetry", parser.ServerLink);
        Assert.Equal("true", parser.Game_IsConnected);
        Assert.Equal("0001-01-03T14:25:00Z", parser.Game_time);
        Assert.Equal("\"ETS2\"", parser.Game_gameName);
        // With the sample plugin version, ParserV6 reads the newer trailer layout, where
        // Trailer_Mass is 18500.0; version 9 switches it to the 9500.0 field.
        Assert.True(parser.IsServer4);
        Assert.Equal("45.5", parser.Truck_speed);
        Assert.Equal("2", parser.Truck_retarderBrake);
        Assert.Equal("\"Box trailer\"", parser.Trailer_Name);
        Assert.Equal("0.03", parser.Trailer_Wear);
        Assert.Equal("0001-01-01T11:35:00Z", parser.Job_remainingTime);
        Assert.Equal("152300.0", parser.Nav_estimatedDistance);
        // Pedal values land on the sliders as floats: gas 0.6 from the sample, and brake 0.4 as
        // set above.
        Assert.Equal(0.6f, parser.U_gas_pedal.value);
        Assert.Equal(0.4f, parser.G_break_pedal.value);
    }

    [Fact]
    public void ParserV6ReadsTheOlderTrailerLayoutFromVersion9()
    {
        server.Set("game", "telemetryPluginVersion", "9");
        Connect();
        var parser = scene.Script<ParserV6>();
        Assert.False(parser.IsServer4);
        Assert.Equal("9500.0", parser.Trailer_Mass);
        Assert.Equal("0.02", parser.Trailer_Wear);
    }

    [Fact]
    public void ParserV6KeepsTheLastGoodReplyWhenARequestFailsAndPollsOn()
    {
        Connect();
        var parser = scene.Script<ParserV6>();
        // Failing requests get status 500 with the same body; the parser must keep 45.5 for the
        // next half second.
        server.Fail = true;
        server.Set("truck", "speed", 61.25);
        UnityEngine.Engine.Run(0.5);
        Assert.Equal("45.5", parser.Truck_speed);

        server.Fail = false;
        // After the failures, a later poll still brings in 61.25, so the loop has not stopped.
        RunUntil(() => parser.Truck_speed == "61.25");
    }

    [Theory]
    [InlineData(typeof(ParserV6))]
    [InlineData(typeof(ParserV5))]
    [InlineData(typeof(SyvoRa.Parser))]
    public void ConnectingAgainReplacesThePollingLoop(Type type)
    {
        // dynamic lets one test body reach the same-named members of three unrelated script types.
        dynamic parser = type == typeof(ParserV6) ? scene.Script<ParserV6>() : type == typeof(ParserV5) ? scene.Script<ParserV5>() : scene.Script<SyvoRa.Parser>();
        UnityEngine.Engine.Frame();
        parser.Server_IP_link.text = "127.0.0.1";
        parser.Server_PORT_link.text = server.Port;
        parser.StartConnection();
        UnityEngine.Engine.Run(1);
        parser.StartConnection();
        UnityEngine.Engine.Run(0.5);
        int before = server.Requests;
        UnityEngine.Engine.Run(1.5);
        // One loop asks at most ten times a second, 15 times here; two loops would ask about 28 times.
        Assert.InRange(server.Requests - before, 1, 20);
    }

    [Fact]
    public void AMissingGroupLeavesOnlyThatGroupsFields()
    {
        // The whole job group is removed from the reply.
        server.Remove("job");
        Connect();
        var parser = scene.Script<ParserV6>();
        // Only the job fields stay null; navigation and game fields are still filled from the same
        // reply.
        Assert.Null(parser.Job_income);
        Assert.Equal("80", parser.Nav_speedLimit);
        Assert.Equal("0001-01-03T14:25:00Z", parser.Game_time);
    }

    [Fact]
    public void SyvoRaParserPollsTheServerIntoParserData()
    {
        var parser = scene.Script<SyvoRa.Parser>();
        server.Set("truck", "speed", 61.25);
        Connect(() => parser.Truck_speed == "61.25");
        // The plugin version arrives as a JSON string, so it keeps its quotes.
        Assert.Equal("\"10\"", parser.Game_telemetryPluginVersion);
        Assert.Equal("0001-01-03T14:25:00Z", parser.Game_time);
        // This parser reads the 9500.0 trailer field that ParserV6 only reads with plugin version
        // 9.
        Assert.Equal("9500.0", parser.Trailer_Mass);
        Assert.Equal("\"Praha\"", parser.Job_destinationCity);
        Assert.Equal("0001-01-01T03:12:00Z", parser.Nav_estimatedTime);
        Assert.Equal(0.6f, parser.G_gas_pedal.value);
    }

    [Fact]
    public void ParserV5PollsTheServerIntoItsStaticFieldsAndPedals()
    {
        server.Set("truck", "engineRpm", 1777.5);
        server.Set("truck", "userClutch", 0.3);
        // ParserV5 fields are static, so the wait reads them through the type rather than through
        // the scene script.
        Connect(() => ParserV5.Truck_engineRpm == "1777.5");
        Assert.Equal("45.5", ParserV5.Truck_speed);
        Assert.Equal("true", ParserV5.Truck_lightsParkingOn);
        Assert.Equal(0.3f, scene.Script<ParserV5>().U_Cluch_pedal.value);
    }
}
