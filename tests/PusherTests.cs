/*
 * Tests HttpAuthorizer against a one-request HttpListener, and the order in which EventEmitter
 * hands an event to its listeners. Listen finds a free port by binding a TcpListener to port 0,
 * reading the port it got and releasing it, then registers an HttpListener prefix on that port.
 * Each HTTP test serves one request on a background task and waits for that task after the call.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading.Tasks;
using PusherClient;
using Xunit;

public class PusherTests
{
    static (HttpListener listener, string url) Listen()
    {
        // Port 0 lets the system choose a free port; the probe is stopped before the HttpListener
        // takes it.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/pusher/auth/";
        probe.Stop();
        var listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        return (listener, url);
    }

    [Fact]
    public void AuthorizePostsTheChannelAndSocketAsAFormAndReturnsTheBody()
    {
        var (listener, url) = Listen();
        using var _ = listener;
        string posted = null, type = null;
        var serve = Task.Run(() =>
        {
            var context = listener.GetContext();
            posted = new StreamReader(context.Request.InputStream).ReadToEnd();
            type = context.Request.ContentType;
            using var writer = new StreamWriter(context.Response.OutputStream);
            writer.Write("{\"auth\":\"key:signature\"}");
        });

        var auth = new HttpAuthorizer(url).Authorize("private-truck", "1234.5678");
        // Joining the serving task makes its writes to posted and type visible and brings any
        // exception it threw into the test.
        serve.Wait();
        Assert.Equal("{\"auth\":\"key:signature\"}", auth);
        // The body is a URL-encoded form, with channel_name first and socket_id second.
        Assert.Equal("channel_name=private-truck&socket_id=1234.5678", posted);
        Assert.Equal("application/x-www-form-urlencoded", type);
    }

    [Fact]
    public void AuthorizeThrowsOnAnErrorStatus()
    {
        var (listener, url) = Listen();
        using var _ = listener;
        var serve = Task.Run(() =>
        {
            var context = listener.GetContext();
            // A 403 with an empty body must make Authorize throw WebException.
            context.Response.StatusCode = 403;
            context.Response.Close();
        });
        Assert.Throws<WebException>(() => new HttpAuthorizer(url).Authorize("private-truck", "1.2"));
        serve.Wait();
    }

    [Fact]
    public void EmitEventHandsTheDataToCatchAllListenersFirstThenToThoseBoundToTheEvent()
    {
        var emitter = new EventEmitter();
        var heard = new List<string>();
        var received = new List<object>();
        emitter.Bind("speed", data => { heard.Add("speed"); received.Add(data); });
        emitter.Bind("other", data => heard.Add("other"));
        // Catch-all listeners run before bound ones, even though this one was added after the
        // first speed binding.
        emitter.BindAll((name, data) => { heard.Add("all:" + name); received.Add(data); });
        emitter.Bind("speed", data => heard.Add("speed again"));

        emitter.EmitEvent("speed", "{\"kmh\":45.5}");

        // Listeners bound to one event run in the order they were bound; the "other" listener is
        // not called.
        Assert.Equal(new[] { "all:speed", "speed", "speed again" }, heard);
        // Both listeners receive the same object, so the JSON text is parsed once into a
        // JsonElement.
        Assert.Same(received[0], received[1]);
        Assert.Equal(45.5, ((JsonElement)received[0]).GetProperty("kmh").GetDouble());
    }
}
