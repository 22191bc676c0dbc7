using System;
using UnityEngine;
using UnityEngine.UI;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

/// <summary>
/// Measures the round trip time to the address in localIP and shows it with a colour for each
/// latency range.
/// </summary>
public class PingAsync : MonoBehaviour
{
    public Text pingTxt;
    public Text localIP;

    [Header("| For DEBUG |")]
    public string Target_IP;
    public string ms;

    /// <summary>
    /// The entry point. It starts the ping loop, which starts its next round after each one-second
    /// wait until a failure disables the component.
    /// </summary>
    public async void starter()
    {
        await PingerAsync();
    }

    private async Task PingerAsync()
    {
        try
        {
            using var ping = new Ping();

                // SendPingAsync waits for the reply or the timeout without holding up the frame.
                PingReply reply = await ping.SendPingAsync(localIP.text); // Local Server IP

                if (reply.Status.ToString() == "Success")
                {
                    ms = reply.RoundtripTime.ToString();

                    // Below 10 ms is green, 10 to 25 ms is yellow, and above 25 ms is red.
                    if (reply.RoundtripTime < 10)
                    {
                        pingTxt.text = "WS_Engine Latency: <color=green>" + reply.RoundtripTime.ToString() + "</color>ms";
                    }
                    else if (reply.RoundtripTime >= 10 & reply.RoundtripTime <= 25)
                    {
                        pingTxt.text = "WS_Engine Latency: <color=yellow>" + reply.RoundtripTime.ToString() + "</color>ms";
                    }
                    else if (reply.RoundtripTime > 25)
                    {
                        pingTxt.text = "WS_Engine Latency: <color=red>" + reply.RoundtripTime.ToString() + "</color>ms";
                    }
                }
                else
                {
                    GetComponent<PingAsync>().enabled = false;
                    Debug.Log("Ping ended... Target is not responding");
                }
        }
        catch
        {
            GetComponent<PingAsync>().enabled = false;
            Debug.Log("Pinger Stopped with errors");
        }

        // After the one-second wait the next round starts, unless a failure disabled the component;
        // it is not awaited, so finished rounds do not pile up.
        await Task.Delay(TimeSpan.FromSeconds(1));

        if (enabled) _ = PingerAsync();
    }
}
