using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Serves the sample reply of stubs/telemetry at /api/ets2/telemetry on 127.0.0.1, as the telemetry
/// server does; a test edits the reply or makes it fail.
/// </summary>
sealed class TelemetryServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    readonly JsonNode reply = JsonNode.Parse(File.ReadAllText("telemetry.json"));
    public volatile bool Fail;
    public volatile int Requests;
    public readonly string Port;

    public TelemetryServer()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Port = ((IPEndPoint)probe.LocalEndpoint).Port.ToString();
        probe.Stop();
        listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
        listener.Start();
        _ = Serve();
    }

    public void Set(string group, string key, JsonNode value)
    {
        lock (reply) reply[group][key] = value;
    }

    public void Remove(string group)
    {
        lock (reply) reply.AsObject().Remove(group);
    }

    async Task Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            try { context = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            string body;
            lock (reply) body = reply.ToJsonString();
            Requests++;
            context.Response.StatusCode = Fail ? 500 : context.Request.Url.AbsolutePath == "/api/ets2/telemetry" ? 200 : 404;
            context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(body));
            context.Response.Close();
        }
    }

    public void Dispose() => listener.Close();
}

/// <summary>A fresh scene from the example for each test, with the telemetry server beside it.</summary>
public abstract class SceneTest : IDisposable
{
    internal readonly TelemetryServer server = new TelemetryServer();
    protected readonly Scene scene = Scene.Build();

    protected void Connect(Func<bool> until = null)
    {
        scene.Connect("127.0.0.1", server.Port);
        RunUntil(until ?? (() => scene.Script<ParserV6>().Truck_speed != null));
    }

    /// <summary>Runs the player loop until the condition holds, and a little longer, for the frames after the reply.</summary>
    protected static void RunUntil(Func<bool> condition, double timeout = 5)
    {
        for (var clock = System.Diagnostics.Stopwatch.StartNew(); !condition() && clock.Elapsed.TotalSeconds < timeout;) Engine.Run(0.05);
        Assert.True(condition());
        Engine.Run(0.1);
    }

    protected static float Angle(Component needle) => needle.transform.eulerAngles.z;
    protected static float Angle(GameObject gauge) => gauge.transform.eulerAngles.z;

    public void Dispose() => server.Dispose();
}
