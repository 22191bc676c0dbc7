/*
 * Drives the Peterbilt warning lamps from the telemetry strings that ParserV6 holds. Every frame
 * it parses speed and coolant temperature, then shows or hides each lamp by comparing feed fields
 * with exact strings such as "true". The ABS and trailer ABS lamps also depend on the BrakeValue
 * slider and ask their blinkV2 components to swap sprites while lit. Any exception ends the
 * frame's pass with a log message, and lamps not yet reached keep their previous state.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using TMPro;



public class Peterbilt_Dashboard : MonoBehaviour
{
    public ParserV6 ParserV6;

    public GameObject blinkerL;
    public GameObject blinkerR;
    public GameObject fuelwarn;
    public GameObject exhaustwarn;
    public GameObject waterwarn;
    public GameObject oilwarn;
    public GameObject air1warn;
    public GameObject air2warn;
    public GameObject motorbrake_on;
    public GameObject retarderOn;
    public GameObject ParkOn;
    public GameObject AirOn;
    public GameObject Service;
    public GameObject EngineCoolant;
    public GameObject BatteryLow;
    public GameObject EngineFan;
    public GameObject ExhaustTemp;
    public GameObject AirFilter;
    public GameObject ABS;
    public GameObject TrailerABS;
    public GameObject TC;
    public GameObject EOA;
    public GameObject LowBeam;
    public GameObject HighBeamOn;
    public GameObject SeatBelt;

    public Slider BrakeValue;


    /// <summary>
    /// Overwritten every frame from the feed's speed; above 10 it lets the ABS lamps light.
    /// </summary>
    public float ABS_Speed;

    public blinkV2 ABS_ON;

    public blinkV2 T_ABS_ON;
    /// <summary>
    /// Shows whether the trailer ABS lamp was lit on the last frame; only Update sets it.
    /// </summary>
    public bool TrailerABS_Active;

    public float Watertemp;

    void Update()
    {
        try
        {

            // The feed writes numbers with a dot, so they are parsed in the invariant culture,
            // whatever the player's locale.
            ABS_Speed = float.Parse(ParserV6.Truck_speed, CultureInfo.InvariantCulture);
            Watertemp = float.Parse(ParserV6.Truck_waterTemperature, CultureInfo.InvariantCulture);

           
            if (ParserV6.Truck_blinkerRightOn == "true") { blinkerR.SetActive(true); } else { blinkerR.SetActive(false); };
            if (ParserV6.Truck_blinkerLeftOn == "true") { blinkerL.SetActive(true); } else { blinkerL.SetActive(false); };
            if (ParserV6.Truck_fuelWarningOn == "true") { fuelwarn.SetActive(true); } else { fuelwarn.SetActive(false); };
            if (ParserV6.Truck_adblueWarningOn == "true") { exhaustwarn.SetActive(true); } else { exhaustwarn.SetActive(false); };
            // Lit by the feed's own warning or by the parsed temperature alone; 91, for example,
            // lights it even when the flag is "false".
            if (ParserV6.Truck_waterTemperatureWarningOn == "true" || Watertemp > 90) { waterwarn.SetActive(true); } else { waterwarn.SetActive(false); };
            // The oil and battery lamps stay dark while the engine-on field is anything but
            // "true".
            if (ParserV6.Truck_oilPressureWarningOn == "true" & ParserV6.Truck_engineOn == "true") { oilwarn.SetActive(true); } else { oilwarn.SetActive(false); };
            if (ParserV6.Truck_airPressureWarningOn == "true") { air1warn.SetActive(true); air2warn.SetActive(true); } else { air1warn.SetActive(false); air2warn.SetActive(false); };
            if (ParserV6.Truck_motorBrakeOn == "true") { motorbrake_on.SetActive(true); } else { motorbrake_on.SetActive(false); };

            // Retarder stages "1" to "4" light the lamp; "0", any other string or null leave it
            // dark.
            if (ParserV6.Truck_retarderBrake == "1" || ParserV6.Truck_retarderBrake == "2" || ParserV6.Truck_retarderBrake == "3" || ParserV6.Truck_retarderBrake == "4") { retarderOn.SetActive(true); } else { retarderOn.SetActive(false); };
            if (ParserV6.Truck_parkBrakeOn == "true") { ParkOn.SetActive(true); } else { ParkOn.SetActive(false); };
            if (ParserV6.Truck_airPressureEmergencyOn == "true") { AirOn.SetActive(true); } else { AirOn.SetActive(false); };

            if (ParserV6.Truck_lightsBeamHighOn == "true") { HighBeamOn.SetActive(true); } else { HighBeamOn.SetActive(false); }


            // Both tests must hold, for example speed 40 with the slider at 0.6. StartBlink is
            // called on each lit frame, and blinkV2 ignores calls while a sprite swap is still
            // held, so the swap rate follows its Timer.
            if (ABS_Speed > 10 & BrakeValue.value > 0.5f) { ABS.SetActive(true); ABS_ON.StartBlink(); } else { ABS.SetActive(false); }

            // Same gate as the truck ABS lamp, plus an attached trailer.
            if (ABS_Speed > 10 & ParserV6.Trailer_Attached == "true" & BrakeValue.value > 0.5f) { TrailerABS_Active = true; TrailerABS.SetActive(true); T_ABS_ON.StartBlink(); } else { TrailerABS_Active = false; TrailerABS.SetActive(false); }


            if (Watertemp > 90) { EngineCoolant.SetActive(true); EngineFan.SetActive(true); } else { EngineCoolant.SetActive(false); EngineFan.SetActive(false); };

            // Reads EngineCoolant as it was just set above, so this line must stay after that one.
            // In effect the lamp lights above 99: at 100 all three lamps light, while at 95 only
            // coolant and fan do.
            if (EngineCoolant.activeSelf & Watertemp > 99 ) { ExhaustTemp.SetActive(true); } else { ExhaustTemp.SetActive(false); };

            if (ParserV6.Truck_batteryVoltageWarningOn == "true" & ParserV6.Truck_engineOn == "true") { BatteryLow.SetActive(true); } else { BatteryLow.SetActive(false); };
        }
        catch { Debug.Log("Peterbuilt Dashboard is refreshing while is hidden"); };
    }
}
