using UnityEngine;
using System;

/// <summary>
/// Sets daylight intensity in piecewise steps from the in-game time of day.
/// </summary>
public class Daysim : MonoBehaviour {
    public Light Daylight;
    public float max24value = 86400000; // in MODEL TIME
    float MAX = 1.00f; //  MAX light intensity value
    public ParserV6 ParserV6;
    string RestISO;
    double DayFraction;
    double LightLevel;

    [Header("DEBUG (Milliseconds)")]
    public double DebugMS;

    // Use this for initialization
    void Start ()
    {

    }
	
	// Update is called once per frame
	void Update ()
    {

        RestISO = ParserV6.Game_time;
        var dt = System.DateTime.Parse(RestISO, null, System.Globalization.DateTimeStyles.RoundtripKind);
        var milliseconds = (dt - dt.Date).TotalMilliseconds;
        // Fraction of the day elapsed, 0 at midnight and just under 1 before the next.
        DayFraction = (milliseconds / max24value);
        DebugMS = milliseconds;



       
        // 21600000 ms is 06:00, 54000000 is 15:00, 75600000 is 21:00; each boundary belongs to the
        // range that it opens.
        if (milliseconds < 21600000 & milliseconds >= 0)
        {
            Daylight.intensity = 0.0f;
        }
        else if (milliseconds >= 21600000 & milliseconds < 54000000)
        {
            LightLevel = DayFraction;
            // Morning brightness doubles the day fraction, so 12:00 gives 0.5 * 2 = 1.0.
            Daylight.intensity = Convert.ToSingle(LightLevel) * 2;
        }
        else if (milliseconds >= 54000000 & milliseconds < 75600000)
        {
            // Afternoon mirrors the morning: 18:00 gives (1 - 0.75) * 2 = 0.5.
            LightLevel = MAX - DayFraction;
            Daylight.intensity = Convert.ToSingle(LightLevel) * 2;
        }
        else if (milliseconds >= 75600000)
        {
            LightLevel = MAX - DayFraction;
            Daylight.intensity = Convert.ToSingle(LightLevel);
        }


    }
}
