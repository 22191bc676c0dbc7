/*
 * Shows or hides the Scania 2009 lamps each frame from ParserV6 strings. Most lamps light only
 * while the electric-on field is also "true", so turning the electrics off darkens them; the
 * blinkers ignore that field. On any exception the pass stops and the message is logged as an
 * error.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Scania2009_Dashboard : MonoBehaviour
{
    public ParserV6 ParserV6;

    [Header("Dashboard")]
    public GameObject ParkingBreak;
    public GameObject EngineWarning;
    public GameObject Retarder;
    public GameObject ParkLights;
    public GameObject LowBeam;
    public GameObject HighBeamOn;
    public GameObject EngineBreak;
    public GameObject BlinkerL;
    public GameObject BlinkerR;
    public GameObject FuelWarn;



    [Header("misc")]
    public Slider BrakeValue;


    public float ABS_Speed;
    public float Watertemp;
    public float Oiltemp;
    public float Breaktemp;

    void Update()
{

        try
        {

            // All four readings are parsed before any lamp is touched, so a missing or malformed
            // value in any of them skips every lamp update for that frame.
            ABS_Speed = float.Parse(ParserV6.Truck_speed, CultureInfo.InvariantCulture);
            Watertemp = float.Parse(ParserV6.Truck_waterTemperature, CultureInfo.InvariantCulture);
            Oiltemp = float.Parse(ParserV6.Truck_oilTemperature, CultureInfo.InvariantCulture);
            Breaktemp = float.Parse(ParserV6.Truck_brakeTemperature, CultureInfo.InvariantCulture);

            if (ParserV6.Truck_parkBrakeOn == "true" & ParserV6.Truck_electricOn == "true") { ParkingBreak.SetActive(true); } else { ParkingBreak.SetActive(false); };

        

            // Retarder stages "1" through "5" count as on. The parenthesised || group is evaluated
            // first, then combined with the electrics test by &.
            if ((ParserV6.Truck_retarderBrake == "1" || ParserV6.Truck_retarderBrake == "2" || ParserV6.Truck_retarderBrake == "3" || ParserV6.Truck_retarderBrake == "4"|| ParserV6.Truck_retarderBrake == "5") & ParserV6.Truck_electricOn == "true") { Retarder.SetActive(true); } else { Retarder.SetActive(false); };

            if (ParserV6.Truck_motorBrakeOn == "true" & ParserV6.Truck_electricOn == "true") { EngineBreak.SetActive(true); } else { EngineBreak.SetActive(false); };

            if (ParserV6.Truck_lightsParkingOn == "true" & ParserV6.Truck_electricOn == "true") { ParkLights.SetActive(true); } else { ParkLights.SetActive(false); };

            if (ParserV6.Truck_lightsBeamLowOn == "true" & ParserV6.Truck_electricOn == "true") { LowBeam.SetActive(true); } else { LowBeam.SetActive(false); };

            if (ParserV6.Truck_lightsBeamHighOn == "true" & ParserV6.Truck_electricOn == "true") { HighBeamOn.SetActive(true); } else { HighBeamOn.SetActive(false); };

            // The blinkers follow the feed even with the electrics off.
            if (ParserV6.Truck_blinkerRightOn == "true") { BlinkerR.SetActive(true); } else { BlinkerR.SetActive(false); };

            if (ParserV6.Truck_blinkerLeftOn == "true") { BlinkerL.SetActive(true); } else { BlinkerL.SetActive(false); };

            if (ParserV6.Truck_fuelWarningOn == "true" & ParserV6.Truck_electricOn == "true") { FuelWarn.SetActive(true); } else { FuelWarn.SetActive(false); };

        }
        catch (System.Exception e) { Debug.LogError("ERROR FOUND: Scania(2009) Dashboard " + e.Message); };

    }
}
