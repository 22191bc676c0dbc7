/*
 * Switches dashboard lamps every frame from ParserV6 text fields. Most lamps follow a flag string
 * that must read exactly "true". The retarder lamp checks for step text instead, and the ABS lamp
 * is worked out from parsed speed and a brake slider. Every check sits in one try block, so the
 * first exception ends that frame's pass.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class scania2016_Dashboard : MonoBehaviour
{
    public ParserV6 ParserV6;
    public GameObject blinkerL;
    public GameObject blinkerR;
    public GameObject fuelwarn;
    public GameObject exhaustwarn;
    public GameObject waterwarn;
    public GameObject oilwarn;
    public GameObject air1warn;
    public GameObject retarderOn;
    public GameObject ParkOn;
    public GameObject Service;
    public GameObject BatteryLow;
    public GameObject ABS;
    public GameObject TC;
    public GameObject ParkingLights;
    public GameObject LowBeam;
    public GameObject HighBeamOn;
    public GameObject SeatBelt;
    public Slider BrakeValue;

    public float ABS_Speed;
    public float Watertemp;

    private void Update()
    {
        try
        {
            // Both numbers are parsed before any lamp is touched, so a bad speed or temperature
            // string leaves every lamp as it was.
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

            if (ParserV6.Truck_fuelWarningOn == "true")
            {
                fuelwarn.SetActive(true);
            }
            else
            {
                fuelwarn.SetActive(false);
            }

            // The exhaust lamp follows Truck_adblueWarningOn.
            if (ParserV6.Truck_adblueWarningOn == "true")
            {
                exhaustwarn.SetActive(true);
            }
            else
            {
                exhaustwarn.SetActive(false);
            }

            // The lamp lights on the flag or on a parsed temperature above 90, so 91 shows it even
            // when the flag reads "false".
            if (ParserV6.Truck_waterTemperatureWarningOn == "true" || Watertemp > 90)
            {
                waterwarn.SetActive(true);
            }
            else
            {
                waterwarn.SetActive(false);
            }

            // The single & evaluates both sides; the lamp needs both the oil warning and the
            // engine string to be "true".
            if (ParserV6.Truck_oilPressureWarningOn == "true" & ParserV6.Truck_engineOn == "true")
            {
                oilwarn.SetActive(true);
            }
            else
            {
                oilwarn.SetActive(false);
            }

            if (ParserV6.Truck_airPressureWarningOn == "true")
            {
                air1warn.SetActive(true);
            }
            else
            {
                air1warn.SetActive(false);
            }
            
            // Only the texts "1" through "4" count; "0", "5" or an empty string keep the lamp off.
            if(ParserV6.Truck_retarderBrake == "1" || ParserV6.Truck_retarderBrake == "2" || ParserV6.Truck_retarderBrake == "3" || ParserV6.Truck_retarderBrake == "4")
            {
                retarderOn.SetActive(true);
            }
            else
            {
                retarderOn.SetActive(false);
            }
            if(ParserV6.Truck_parkBrakeOn == "true")
            {
                ParkOn.SetActive(true);
            }
            else
            {
                ParkOn.SetActive(false);
            }
            if(ParserV6.Truck_lightsBeamHighOn == "true")
            {
                HighBeamOn.SetActive(true);
            }
            else
            {
                HighBeamOn.SetActive(false);
            }
            if(ParserV6.Truck_lightsBeamLowOn == "true")
            {
                LowBeam.SetActive(true);
            }
            else
            {
                LowBeam.SetActive(false);
            }
            if(ParserV6.Truck_lightsParkingOn == "true")
            {
                ParkingLights.SetActive(true);
            }
            else
            {
                ParkingLights.SetActive(false);
            }
            // The lamp needs speed above 10 and the slider above 0.5. Speed 30 with slider 0.6
            // lights it, but speed exactly 10 or slider exactly 0.5 does not. An unassigned
            // BrakeValue throws here and skips the battery check.
            if(ABS_Speed > 10 & BrakeValue.value > 0.5)
            {
                ABS.SetActive(true);
            }
            else
            {
                ABS.SetActive(false);
            }
            if(ParserV6.Truck_batteryVoltageWarningOn == "true" & ParserV6.Truck_engineOn == "true")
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
            // Logged once for each failing frame, so a null or unparsable number string repeats
            // this message every frame until it parses.
            Debug.Log("Scania(2016) Dashboard is refreshing (Ishidden = false)");
        }
        }
}
