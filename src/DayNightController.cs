/*
 * While the game is connected and unpaused, turns ParserV6's game clock into a fraction of the
 * day. It scales the sun's starting intensity by a curve that is dark at night, ramps up in the
 * morning and down in the evening, and stays full in between.
 */
using UnityEngine;
using System;
    
public class DayNightController : MonoBehaviour
{
    [HideInInspector]
    public float timeMultiplier = 1;
    public Light sun;
    public ParserV6 ParserV6;
    [Range(0, 1)] public float currentTimeOfDay;
    public string RestISO;


    public float msFloat;

    private float sunInitialIntensity;

    void Start()
    {
        sunInitialIntensity = sun.intensity;

    }

    private void Update()
    {
        if (ParserV6.Game_IsConnected == "true" & ParserV6.Game_paused == "false")
        {
            UpdateSun();

            RestISO = ParserV6.Game_time;
            var dt = System.DateTime.Parse(RestISO, null, System.Globalization.DateTimeStyles.RoundtripKind);
            var milliseconds = (dt - dt.Date).TotalMilliseconds;
            msFloat = System.Convert.ToSingle(milliseconds);
            // Noon is 43,200,000 ms of 86,400,000, which gives 0.5 with the default multiplier of
            // 1.
            currentTimeOfDay = msFloat / 86400000 * timeMultiplier;
            if (currentTimeOfDay >= 1.0f)
            {
                currentTimeOfDay = 0;
            }
        }
    }

    void UpdateSun()
    {
        float intensityMultiplier = 1;
        // Dark up to 04:00 (0.1666667) and from 21:00 (0.875).
        if (currentTimeOfDay <= 0.1666667f || currentTimeOfDay >= 0.875f)
        {
            intensityMultiplier = 0;
        }

        else if (currentTimeOfDay <= 0.2923611f)
        {
            // Morning ramp: 0.25 gives 0.02×20 = 0.4; below 0.23 it clamps to 0, and from 0.28 up
            // to 0.75 it is 1.
            intensityMultiplier = Mathf.Clamp01((currentTimeOfDay - 0.23f) * (1 / 0.05f));
        }
        else if (currentTimeOfDay >= 0.75)
        {
            // Evening ramp: full until 0.83, 0.85 gives 0.6, and from 0.875 the branch above makes
            // it dark.
            intensityMultiplier = Mathf.Clamp01(1 - (currentTimeOfDay - 0.83f) * (1 / 0.05f));
        }

        sun.intensity = sunInitialIntensity * intensityMultiplier;

    }
}
