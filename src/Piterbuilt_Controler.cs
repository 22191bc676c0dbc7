/*
 * Moves the eight Peterbilt needles from ParserV6 telemetry each frame. Each string is parsed in
 * the invariant culture, the matching gauge object is rotated by the negated raw value, and the
 * gauge's static show method then maps the value into its own angle range. Those static methods
 * rotate the instance that registered itself in its Start, so they fail until that has run. The
 * first exception, from a missing reading or an unset reference, silently skips every later gauge
 * for that frame.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Piterbuilt_Controler : MonoBehaviour
{
    public ParserV6 ParserV6;

    public GameObject Rpm_gauge;
    public GameObject Speed_gauge;
    public GameObject Fuel_gauge;
    public GameObject Exhaust_gauge;
    public GameObject Coolant_gauge;
    public GameObject Oil_gauge;
    public GameObject Air1_gauge;
    public GameObject Air2_gauge;


    /// <summary>
    /// Last parsed readings; each is overwritten every frame, so edits made in the Inspector do not
    /// last.
    /// </summary>
    public float RPMValue;
    public float SpeedValue;
    public float FuelValue;
    public float ExhaustValue;
    public float CoolantValue;
    public float OilValue;
    public float Air1Value;
    public float Air2Value;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        try
        {




            RPMValue = float.Parse(ParserV6.Truck_engineRpm, CultureInfo.InvariantCulture);
            // The gauge object first takes the raw value as a Z angle, so 1500 rpm gives -1500°,
            // before showRPM sets the rotation of the registered needle.
            Rpm_gauge.transform.eulerAngles = new Vector3(0, 0, -RPMValue);
            // Clamped to 0..3000 across 121° to -120°: 1500 rpm gives t 0.5 and an angle of 0.5°.
            Piterbilt_RPM.showRPM(RPMValue, 0f, 3000f);


            SpeedValue = float.Parse(ParserV6.Truck_speed, CultureInfo.InvariantCulture);
            Speed_gauge.transform.eulerAngles = new Vector3(0, 0, -SpeedValue);
            Piterbilt_Speed.showSpeed(SpeedValue, 0f, 135f);


            FuelValue = float.Parse(ParserV6.Truck_fuel, CultureInfo.InvariantCulture);
            Fuel_gauge.transform.eulerAngles = new Vector3(0, 0, -FuelValue);
            // The full scale is the tank capacity read from the feed this frame, so a half tank
            // always sits at 1°.
            Piterbilt_Fuel.showFuel(FuelValue, 0f, float.Parse(ParserV6.Truck_fuelCapacity, CultureInfo.InvariantCulture));


            ExhaustValue = float.Parse(ParserV6.Truck_adblue, CultureInfo.InvariantCulture);
            Exhaust_gauge.transform.eulerAngles = new Vector3(0, 0, -ExhaustValue);
            Piterbilt_Exhaust.showExhaust(ExhaustValue, 0f, float.Parse(ParserV6.Truck_adblueCapacity, CultureInfo.InvariantCulture));

            // Коллант

            CoolantValue = float.Parse(ParserV6.Truck_waterTemperature, CultureInfo.InvariantCulture);
            Coolant_gauge.transform.eulerAngles = new Vector3(0, 0, -CoolantValue);
            // Coolant spans 0..300 across 114° to -111°.
            Piterbilt_Coolant.showCoolant(CoolantValue, 0f, 300f);


            // Давление масла двигателя
            OilValue = float.Parse(ParserV6.Truck_oilPressure, CultureInfo.InvariantCulture);
            Oil_gauge.transform.eulerAngles = new Vector3(0, 0, -OilValue);
            Piterbilt_OilPress.showOil(OilValue, 0f, 100f);

            //Давление Воздуха 1

            Air1Value = float.Parse(ParserV6.Truck_airPressure, CultureInfo.InvariantCulture);
            Air1_gauge.transform.eulerAngles = new Vector3(0, 0, -Air1Value);
            Piterbilt_Air1.showAir1(Air1Value, 0f, 150f);


            //Давление Воздуха 2
            Air2Value = float.Parse(ParserV6.Truck_airPressure, CultureInfo.InvariantCulture);
            Air2_gauge.transform.eulerAngles = new Vector3(0, 0, -Air2Value);
            Piterbilt_Air2.showAir2(Air2Value, 0f, 150f);
        }
        catch { };

    }
    }
