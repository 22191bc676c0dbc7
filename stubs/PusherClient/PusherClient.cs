// Stand-in for the parts of the PusherClient library that are not in src/PusherClient and that
// NuGet does not serve: only the members that src/PusherClient calls.
using System.Text.Json;

namespace PusherClient
{
    public interface IAuthorizer
    {
        string Authorize(string channelName, string socketId);
    }

    public class Pusher
    {
    }

    public class Channel
    {
        public Channel(string channelName, Pusher pusher)
        {
        }
    }

    public static class JsonHelper
    {
        public static T Deserialize<T>(string data) => JsonSerializer.Deserialize<T>(data);
    }
}
