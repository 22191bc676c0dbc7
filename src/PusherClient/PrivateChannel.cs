/*
 * Adds nothing to Channel; it only forwards both constructor arguments to it.
 */
namespace PusherClient
{
    public class PrivateChannel : Channel
    {
        public PrivateChannel(string channelName, Pusher pusher) : base(channelName, pusher)
        {}
    }
}
