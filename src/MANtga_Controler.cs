/*
 * Each frame reads the truck's telemetry strings from ParserV6, parses them with the invariant
 * culture and drives six gauges. For each one it rotates the assigned GameObject about Z to the
 * raw value negated in degrees, then passes the value and a fixed range to the needle's static
 * show method. All six steps share one try block, so the first failing parse skips every later
 * gauge for that frame, and the empty catch logs nothing.
 */
using System.Globalization;
using UnityEngine;

public class MANtga_Controler : MonoBehaviour
{
    /// <summary>
    /// Source of every reading; its string fields stay null until the first reply, so early frames
    /// throw in float.Parse and are skipped.
    /// </summary>
    public ParserV6 ParserV6;
    public GameObject Rpm_gauge;
    public GameObject Speed_gauge;
    public GameObject Fuel_gauge;
    public GameObject Temp_gauge;
    public GameObject Air1_gauge;
    public GameObject Air2_gauge;

    private float RPMValue;
    private float SpeedValue;
    private float FuelValue;
    private float TempValue;
    private float Air1Value;
    private float Air2Value;



    // Use this for initialization
    void Start()
    {



    }

    // Update is called once per frame
    void Update()
    {
        //----------------------------------------RPM--------------------------------------------
        try {
            RPMValue = float.Parse(ParserV6.Truck_engineRpm, CultureInfo.InvariantCulture);
            // One degree per unit, unrelated to the range given to the show method: an RPM of 1500
            // sets a Z angle of -1500.
            Rpm_gauge.transform.eulerAngles = new Vector3(0, 0, -RPMValue);
            MANtga_RPM.showRPM(RPMValue, 0f, 3000f);

            //----------------------------------------Speed--------------------------------------------
            SpeedValue = float.Parse(ParserV6.Truck_speed, CultureInfo.InvariantCulture);
            Speed_gauge.transform.eulerAngles = new Vector3(0, 0, -SpeedValue);
            MANtga_Speed.showSpeed(SpeedValue, 0f, 125f);

            //----------------------------------------Fuel--------------------------------------------
            FuelValue = float.Parse(ParserV6.Truck_fuel, CultureInfo.InvariantCulture);
            Fuel_gauge.transform.eulerAngles = new Vector3(0, 0, -FuelValue);
            // The fuel needle's full scale is the tank capacity from the same reply; a capacity of
            // 0 makes InverseLerp return 0, so the needle rests at its minimum angle.
            MANtga_Fuel.showFuel(FuelValue, 0f, float.Parse (ParserV6.Truck_fuelCapacity, CultureInfo.InvariantCulture));
   
            //----------------------------------------Coolant--------------------------------------------
            TempValue = float.Parse(ParserV6.Truck_waterTemperature, CultureInfo.InvariantCulture);
            Temp_gauge.transform.eulerAngles = new Vector3(0, 0, -TempValue);
            MANtga_Coolant.showCoolant(TempValue, 0f, 135f);

            //----------------------------------------Air gauge 1--------------------------------------------
            Air1Value = float.Parse(ParserV6.Truck_airPressure, CultureInfo.InvariantCulture);
            Air1_gauge.transform.eulerAngles = new Vector3(0, 0, -Air1Value);
            MANtga_Air1.showAir1(Air1Value, 0f, 135f);

            //----------------------------------------Air gauge 2--------------------------------------------
            Air2Value = float.Parse(ParserV6.Truck_airPressure, CultureInfo.InvariantCulture);
            // Air2Value is parsed from the same airPressure field as gauge 1, so both air gauges
            // always show the same value.
            Air2_gauge.transform.eulerAngles = new Vector3(0, 0, -Air2Value);
            MANtga_Air2.showAir2(Air2Value, 0f, 135f);
        }
        catch
        {
        }
    }
}
