/*
 * Each frame, switches dashboard warning and indicator lamps on or off from ParserV6's telemetry
 * strings. Those strings are compared literally, so only the exact lowercase text "true" lights a
 * lamp. Speed and coolant are parsed to floats first. A failure anywhere jumps to the catch, which
 * logs and leaves every lamp not yet reached in its previous state.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class DafXF_Dashboard : MonoBehaviour
{
    public ParserV6 ParserV6;
    public GameObject blinkerL,blinkerR,waterwarn, oilwarn, motorbrake_on, retarderOn, ParkOn, AirOn, EngineCoolant, BatteryLow, LowBeam,HighBeamOn;
    public Slider BrakeValue;
    public float ABS_Speed;
    public blinkV2 ABS_ON, T_ABS_ON;
    public bool TrailerABS_Active;
    /// <summary>
    /// Parsed coolant temperature, used together with the game's own warning flag below.
    /// </summary>
    public float Watertemp;

    void Update()
    {
        try
        {   //Get changing data
            ABS_Speed = float.Parse(ParserV6.Truck_speed, CultureInfo.InvariantCulture);
            Watertemp = float.Parse(ParserV6.Truck_waterTemperature, CultureInfo.InvariantCulture); //Coolant Warn

            //Blinker
            if (ParserV6.Truck_blinkerRightOn == "true")
            {
                blinkerR.SetActive(true);
            }
            else
            {
                blinkerR.SetActive(false);
            }

            if (ParserV6.Truck_blinkerLeftOn == "true")
            {
                blinkerL.SetActive(true);
            }
            else
            {
                blinkerL.SetActive(false);
            }

            // The lamp lights from either the telemetry flag or a temperature strictly above 90,
            // so exactly 90.0 with the flag off stays dark.
            if (ParserV6.Truck_waterTemperatureWarningOn == "true" || Watertemp > 90.0f)
            {
                waterwarn.SetActive(true);
            }
            else
            {
                waterwarn.SetActive(false);
            }


            // Non-short-circuit & on bools evaluates both sides; the oil lamp shows only while the
            // engine also reports on, so a stopped engine hides it.
            if (ParserV6.Truck_oilPressureWarningOn == "true" & ParserV6.Truck_engineOn == "true")//OIL
            {
                oilwarn.SetActive(true);
            }
            else
            {
                oilwarn.SetActive(false);
            }


            if (ParserV6.Truck_airPressureEmergencyOn == "true")//AIR
            {
                AirOn.SetActive(true);
            }
            else
            {
                AirOn.SetActive(false);
            }


            if (ParserV6.Truck_motorBrakeOn == "true")//Motor brake
            {
                motorbrake_on.SetActive(true);
            }
            else
            {
                motorbrake_on.SetActive(false);
            }

            // The retarder level arrives as text; only "1" through "4" light the lamp, so "0",
            // higher levels or any other string keep it off.
            if (ParserV6.Truck_retarderBrake == "1" || ParserV6.Truck_retarderBrake == "2" || ParserV6.Truck_retarderBrake == "3" || ParserV6.Truck_retarderBrake == "4")//Retarder
            {
                retarderOn.SetActive(true);
            }
            else
            {
                retarderOn.SetActive(false);
            }


            if (ParserV6.Truck_parkBrakeOn == "true")//Park brake
            {
                ParkOn.SetActive(true);
            }
            else
            {
                ParkOn.SetActive(false);
            }

            if (ParserV6.Truck_airPressureEmergencyOn == "true")//AIR
            {
                AirOn.SetActive(true);
            }
            else
            {
                AirOn.SetActive(false);
            }

            // High and low beam lamps are set independently, so both can be lit at once.
            if (ParserV6.Truck_lightsBeamHighOn == "true")//HighBeam
            {
                HighBeamOn.SetActive(true);
            }
            else
            {
                HighBeamOn.SetActive(false);
            }

            if (ParserV6.Truck_lightsBeamLowOn == "true")//LowBeam
            {
                LowBeam.SetActive(true);
            }
            else
            {
                LowBeam.SetActive(false);
            }

          

            // Uses the same engine-on gating as the oil lamp.
            if (ParserV6.Truck_batteryVoltageWarningOn == "true" & ParserV6.Truck_engineOn == "true")//Battery
            {
                BatteryLow.SetActive(true);
            }
            else
            {
                BatteryLow.SetActive(false);
            }



        }
        catch
        {
            // Reached when a parse or lookup throws; the frame's remaining lamps are skipped until
            // a later frame succeeds.
            Debug.Log("DAF - XF Dashboard is refreshing (IsHidden = false)");
        }
    }
}
