/*
 * Drives the dashboard's warning lamps from ParserV6's telemetry strings, each frame while the
 * game reports itself connected. Update first parses four numeric readings, then walks the lamps
 * in a fixed order, switching each GameObject on or off from a string flag compared with "true" or
 * from a numeric threshold. Every lamp is written on every pass, so its state follows the latest
 * reply. Any exception stops the pass where it occurs, leaves the lamps not yet reached as they
 * were, and is logged.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class MANtga_Dashboard : MonoBehaviour
{

    /// <summary>
    /// Shared telemetry holder; its fields are strings, so flags are tested by text and numbers are
    /// parsed here.
    /// </summary>
    public ParserV6 ParserV6;

    [Header("Dashboard 1")]
    public GameObject RestWarning;
    public GameObject wippersState;
    public GameObject EngineTemp;
    public GameObject EngineFault;
    public GameObject BatteryWarning;


    [Header("Dashboard 2")]
    public GameObject AirWarnig;
    public GameObject ParkingBreak;
    public GameObject EngineWarning;
    public GameObject ABS;
    public GameObject Retarder;
    public GameObject OilWarning;
    public GameObject HighBeamOn;
    public GameObject BreaksTemp;
    public GameObject HazardLight;
    public GameObject EngineBreak;


    [Header("Dashboard General")]
    public GameObject BlinkerL;
    public GameObject BlinkerR;
    public GameObject FuelWarn;
    public GameObject WaterWarn;
    public GameObject Air1Warning;
    public GameObject Air2Warning;


    /// <summary>
    /// Public, so the last parsed readings show in the Inspector; they are overwritten at the start
    /// of each connected frame.
    /// </summary>
    [Header("misc")]
    public Slider BrakeValue;
    public float ABS_Speed;
    public float Watertemp;
    public float Oiltemp;
    public float Breaktemp;

    // Update is called once per frame
    void Update()

    {
        // The flag is the JSON text of the game's connected value; anything other than exactly
        // "true", including null before the first reply, leaves every lamp untouched.
        if (ParserV6.Game_IsConnected == "true")
        {
            // All four parses run before any lamp changes, so one unparsable reading leaves the
            // whole dashboard as it was for this frame.
            try
            {

                //------------------------------ Checking Engine -------------------------------------
                ABS_Speed = float.Parse(ParserV6.Truck_speed, CultureInfo.InvariantCulture);
                Watertemp = float.Parse(ParserV6.Truck_waterTemperature, CultureInfo.InvariantCulture);
                Oiltemp = float.Parse(ParserV6.Truck_oilTemperature, CultureInfo.InvariantCulture);
                Breaktemp = float.Parse(ParserV6.Truck_brakeTemperature, CultureInfo.InvariantCulture);
                //-------------------------------- Battery ------------------------------
                if (ParserV6.Truck_batteryVoltageWarningOn == "true" & ParserV6.Truck_engineOn == "true")
                {
                    // Non-short-circuit & evaluates both comparisons; the lamp shows only while
                    // the engine runs, so a low-voltage flag with the engine off stays dark.
                    BatteryWarning.SetActive(true);
                }
                else
                {
                    BatteryWarning.SetActive(false);
                }
                //-------------------------------- Wipers ------------------------------
                if (ParserV6.Truck_wipersOn == "true")
                {
                    wippersState.SetActive(true);
                }
                else
                {
                    wippersState.SetActive(false);
                }
                //-------------------------------- Engine tempeture warning  ------------------------------
                if (Watertemp > 90 & Oiltemp > 90)
                {
                    // Needs both temperatures above 90: water 95 with oil 85 leaves this lamp off,
                    // though the water lamp further down still lights.
                    EngineTemp.SetActive(true);
                }
                else
                {
                    EngineTemp.SetActive(false);
                }
                //-------------------------------- Air warning  ------------------------------
                if (ParserV6.Truck_airPressureEmergencyOn == "true")
                {
                    AirWarnig.SetActive(true);
                }
                else
                {
                    AirWarnig.SetActive(false);
                }
                //-------------------------------- Parking breac ------------------------------
                if (ParserV6.Truck_parkBrakeOn == "true")
                {
                    ParkingBreak.SetActive(true);
                }
                else
                {
                    ParkingBreak.SetActive(false);
                }
                //-------------------------------- ABS ------------------------------
                if (ABS_Speed > 10 & BrakeValue.value > 0.5)
                {
                    // Example: speed 40 with the slider at 0.8 lights the lamp; speed 8, or the
                    // slider at exactly 0.5, leaves it off.
                    ABS.SetActive(true);
                }
                else
                {
                    ABS.SetActive(false);
                }
                //-------------------------------- Retarder ------------------------------
                if (ParserV6.Truck_retarderBrake == "1" || ParserV6.Truck_retarderBrake == "2" || ParserV6.Truck_retarderBrake == "3" || ParserV6.Truck_retarderBrake == "4" || ParserV6.Truck_retarderBrake == "5")
                {
                    // Only the texts "1" to "5" count as engaged; "0", any higher step or a
                    // non-integer text turns the lamp off.
                    Retarder.SetActive(true);
                }
                else
                {
                    Retarder.SetActive(false);
                }
                //-------------------------------- Oil Pressure ------------------------------
                if (ParserV6.Truck_oilPressureWarningOn == "true")
                {
                    OilWarning.SetActive(true);
                }
                else
                {
                    OilWarning.SetActive(false);
                }
                //-------------------------------- Breaks temperature ------------------------------
                if (Breaktemp > 200f)
                {
                    // Strictly above 200: a brake temperature of exactly 200 leaves the lamp off.
                    BreaksTemp.SetActive(true);
                }
                else
                {
                    BreaksTemp.SetActive(false);
                }
                //-------------------------------- Hazard Light  ------------------------------
                if (ParserV6.Truck_blinkerLeftOn == "true" & ParserV6.Truck_blinkerRightOn == "true")
                {
                    // Lit only while both blinker flags are "true" in the same reply.
                    HazardLight.SetActive(true);
                }
                else
                {
                    HazardLight.SetActive(false);
                }
                //-------------------------------- Engine Breake  ------------------------------
                if (ParserV6.Truck_motorBrakeOn == "true")
                {
                    EngineBreak.SetActive(true);
                }
                else
                {
                    EngineBreak.SetActive(false);
                }
                //-------------------------------- High Beam  ------------------------------
                if (ParserV6.Truck_lightsBeamHighOn == "true")
                {
                    HighBeamOn.SetActive(true);
                }
                else
                {
                    HighBeamOn.SetActive(false);
                }

                //-------------------------------- Blinker R  ------------------------------
                if (ParserV6.Truck_blinkerRightOn == "true")
                {
                    // Set apart from the hazard rule above, so during hazards both blinker lamps
                    // and the hazard lamp are on together.
                    BlinkerR.SetActive(true);
                }
                else
                {
                    BlinkerR.SetActive(false);
                }
                //-------------------------------- Blinker L  ------------------------------
                if (ParserV6.Truck_blinkerLeftOn == "true")
                {
                    BlinkerL.SetActive(true);
                }
                else
                {
                    BlinkerL.SetActive(false);
                }
                //-------------------------------- Fuel Warn  ------------------------------
                if (ParserV6.Truck_fuelWarningOn == "true")
                {
                    FuelWarn.SetActive(true);
                }
                else
                {
                    FuelWarn.SetActive(false);
                }
                //-------------------------------- Water Warn  ------------------------------
                if (ParserV6.Truck_waterTemperatureWarningOn == "true" || Watertemp > 90f)
                {
                    // Either the game's own flag or a water temperature above 90 lights it, so
                    // this lamp can come on without the engine temperature lamp.
                    WaterWarn.SetActive(true);
                }
                else
                {
                    WaterWarn.SetActive(false);
                }
                //-------------------------------- Air Warn 1  ------------------------------
                if (ParserV6.Truck_airPressureWarningOn == "true")
                {
                    Air1Warning.SetActive(true);
                }
                else
                {
                    Air1Warning.SetActive(false);
                }
                //-------------------------------- Air Warn 2 ------------------------------
                if (ParserV6.Trailer_Attached == "true" & ParserV6.Truck_airPressureWarningOn == "true")
                {
                    // Mirrors Air Warn 1 but only while a trailer is attached; Trailer_Attached
                    // comes from the v3 or v4 trailer section that ParserV6 selects.
                    Air2Warning.SetActive(true);
                }
                else
                {
                    Air2Warning.SetActive(false);
                }




            }
            catch (System.Exception ERROR)
            {

                // Only the message is logged; the stack trace is not included.
                Debug.LogError("ERROR FOUND: MAN - tga Dashboard " + ERROR.Message);
            }
        }
    }
}
