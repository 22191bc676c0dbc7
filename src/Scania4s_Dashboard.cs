/*
 * Lights and darkens dashboard lamp objects every frame from the text fields of a ParserV6
 * component. Speed and coolant temperature are parsed as floats first, then each lamp is switched
 * from a flag string, which counts as set only when it reads exactly "true". All checks share one
 * try block, so the first exception ends that frame's pass and leaves the remaining lamps as they
 * were.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class Scania4s_Dashboard : MonoBehaviour
{
    public ParserV6 ParserV6;
    public GameObject blinkerL;
    public GameObject blinkerR;
    public GameObject waterwarn;
    public GameObject oilwarn;
    public GameObject motorbrake_on;
    public GameObject retarderOn;
    public GameObject ParkOn;
    public GameObject AirOn;
    public GameObject EngineCoolant;
    public GameObject BatteryLow;
    public GameObject LowBeam;
    public GameObject HighBeamOn;
    public Slider BrakeValue;
    public float ABS_Speed;
    public blinkV2 ABS_ON;
    public blinkV2 T_ABS_ON;
    public bool TrailerABS_Active;

    public float Watertemp;

    private void Update()
    {
        try
        {
            // Both parses run before any lamp changes, so an empty or non-numeric string here
            // leaves every lamp in last frame's state.
            ABS_Speed = float.Parse(ParserV6.Truck_speed, CultureInfo.InvariantCulture);
            Watertemp = float.Parse(ParserV6.Truck_waterTemperature, CultureInfo.InvariantCulture);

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

            // Either the flag or a parsed temperature above 90 lights the lamp; exactly 90 with
            // the flag off leaves it dark.
            if (ParserV6.Truck_waterTemperatureWarningOn == "true" || Watertemp > 90)
            {
                waterwarn.SetActive(true);
            }
            else
            {
                waterwarn.SetActive(false);
            }

            // The single & evaluates both sides; the oil lamp needs the warning flag and the
            // engine string both reading "true".
            if (ParserV6.Truck_oilPressureWarningOn == "true" & ParserV6.Truck_engineOn == "true")
            {
                oilwarn.SetActive(true);
            }
            else
            {
                oilwarn.SetActive(false);
            }

            if (ParserV6.Truck_airPressureEmergencyOn == "true")
            {
                AirOn.SetActive(true);
            }
            else
            {
                AirOn.SetActive(false);
            }

            if (ParserV6.Truck_motorBrakeOn == "true")
            {
                motorbrake_on.SetActive(true);
            }
            else
            {
                motorbrake_on.SetActive(false);
            }

            // Only the texts "1" to "4" light the retarder lamp; "0", "5" or an empty string keep
            // it off.
            if (ParserV6.Truck_retarderBrake == "1" || ParserV6.Truck_retarderBrake == "2" || ParserV6.Truck_retarderBrake == "3" || ParserV6.Truck_retarderBrake == "4")
            {
                retarderOn.SetActive(true);
            }
            else
            {
                retarderOn.SetActive(false);
            }

            if (ParserV6.Truck_parkBrakeOn == "true")
            {
                ParkOn.SetActive(true);
            }
            else
            {
                ParkOn.SetActive(false);
            }

            if (ParserV6.Truck_airPressureEmergencyOn == "true")
            {
                AirOn.SetActive(true);
            }
            else
            {
                AirOn.SetActive(false);
            }

            if (ParserV6.Truck_lightsBeamHighOn == "true")
            {
                HighBeamOn.SetActive(true);
            }
            else
            {
                HighBeamOn.SetActive(false);
            }

            if (ParserV6.Truck_lightsBeamLowOn == "true")
            {
                LowBeam.SetActive(true);
            }
            else
            {
                LowBeam.SetActive(false);
            }

            // As with oil, the battery warning shows only while the engine string is "true".
            if (ParserV6.Truck_batteryVoltageWarningOn == "true" & ParserV6.Truck_engineOn == "true")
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
            // Logged once for each failing frame; lamps switched earlier in that frame keep their
            // new state.
            Debug.Log("Scania-4S Dashboard is refreshing (IsHidden = false)");
        }
    }
}
