/*
 * Drives the Scania 2009 needles from ParserV6 each frame, using the same pattern for every gauge.
 * It parses a reading, rotates the gauge object by the negated value, then calls the gauge's
 * static show method. Only the speed needle has two branches, chosen by the reverse-light field.
 * Readings above a scale's maximum pin the needle at its end, and one failed parse or null
 * reference silently skips the gauges after it.
 */
using System.Globalization;
using UnityEngine;

using UnityEngine.UI;


public class Scania2009_Controler : MonoBehaviour
{
    public ParserV6 ParserV6;

    public GameObject Rpm_gauge;
    public GameObject Speed_gauge;
    public GameObject Fuel_gauge;
    public GameObject Temp_gauge;
    public GameObject Oil_gauge;
    public GameObject AvgFuelCons_gauge;

    private float RPMValue;
    private float SpeedValue;
    private float FuelValue;
    private float TempValue;
    private float OilValue;
    private float AvgFuelConsValue;

    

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
        Rpm_gauge.transform.eulerAngles = new Vector3(0, 0, -RPMValue);
        Scania2009_RPM.showRPM(RPMValue, 0f, 3000f);


            // Only the exact string "false" takes the forward branch; "true", null or any other
            // value takes the reverse one. Going forward, 60 on the 0..120 scale gives 0°.
            if (ParserV6.Truck_lightsReverseOn == "false")
            {
                SpeedValue = float.Parse(ParserV6.Truck_speed, CultureInfo.InvariantCulture);
                Speed_gauge.transform.eulerAngles = new Vector3(0, 0, -SpeedValue);
                Scania2009_Speed.showSpeed(SpeedValue, 0f, 120f);
            }
            else
            {

                SpeedValue = float.Parse(ParserV6.Truck_speed, CultureInfo.InvariantCulture);
                // In reverse the sign is flipped twice: the gauge object turns by the plain value,
                // and showSpeed maps the negated value over 0..125. So only a negative feed speed
                // moves the needle; -10, for example, gives about 100°.
                Speed_gauge.transform.eulerAngles = new Vector3(0, 0, SpeedValue);
                Scania2009_Speed.showSpeed(-SpeedValue, 0f, 125f);
            }

        FuelValue = float.Parse(ParserV6.Truck_fuel, CultureInfo.InvariantCulture);
        Fuel_gauge.transform.eulerAngles = new Vector3(0, 0, -FuelValue);
        Scania2009_Fuel.showFuel(FuelValue, 0f, float.Parse(ParserV6.Truck_fuelCapacity, CultureInfo.InvariantCulture));


        TempValue = float.Parse(ParserV6.Truck_waterTemperature, CultureInfo.InvariantCulture);
        Temp_gauge.transform.eulerAngles = new Vector3(0, 0, -TempValue);
        // Coolant spans 0..100 across 63° to -63°, so 90 gives about -50°.
        Scania2009_Coolant.showCoolant(TempValue, 0f, 100f);


        OilValue = float.Parse(ParserV6.Truck_oilPressure, CultureInfo.InvariantCulture);
        Oil_gauge.transform.eulerAngles = new Vector3(0, 0, -OilValue);
        Scania2009_OilPress.showOil(OilValue, 0f, 100f);


        AvgFuelConsValue = float.Parse(ParserV6.Truck_fuelAverageConsumption, CultureInfo.InvariantCulture);
        AvgFuelCons_gauge.transform.eulerAngles = new Vector3(0, 0, -AvgFuelConsValue);
        // The scale is 0..1, so any average consumption of 1 or more pins the needle at -63°.
        Scania2009_AvgFuelCons.showFuelCons(AvgFuelConsValue, 0f, 1f);


        }
        catch { };
    }
    
}
