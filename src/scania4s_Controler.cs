/*
 * Drives the Scania4s needles each frame from ParserV6 strings. For each reading, Update parses
 * the value, turns its gauge object by minus the raw number in degrees, then passes it with a
 * range to the matching static show method, which sets its own needle. One try with an empty catch
 * covers them in order, so the first failure silently leaves the later gauges unchanged.
 */
using System.Globalization;
using UnityEngine;

public class Scania4s_Controler : MonoBehaviour
{
    public ParserV6 ParserV6;
    public GameObject Rpm_gauge;
    public GameObject Speed_gauge;
    public GameObject Fuel_gauge;
    public GameObject Battery_gauge;
    public GameObject Coolant_gauge;
    public GameObject Oil_gauge;
    public GameObject Air1_gauge;
    public GameObject Air2_gauge;
    public GameObject ClockH;
    public GameObject ClockM;
    public float ClockH_Value;
    public float ClockM_value;
    public float RPMValue;
    public float SpeedValue;
    public float FuelValue;
    public float BatterytValue;
    public float CoolantValue;
    public float OilValue;
    public float Air1Value;
    public float Air2Value;

    private void Start()
    {
        
    }

    private void Update()
    {
        try
        {
            RPMValue = float.Parse(ParserV6.Truck_engineRpm, CultureInfo.InvariantCulture);
            // One degree per unit: an RPM of 1500 sets -1500 degrees, which is the same pose as
            // 300.
            Rpm_gauge.transform.eulerAngles = new Vector3(0, 0, -RPMValue);
            Scania4s_RPM.showRPM(RPMValue, 0, 3000);


            SpeedValue = float.Parse(ParserV6.Truck_speed, CultureInfo.InvariantCulture);
            Speed_gauge.transform.eulerAngles = new Vector3(0, 0, -SpeedValue);
            Scania4s_Speed.showSpeed(SpeedValue, 0, 140);


            FuelValue = float.Parse(ParserV6.Truck_fuel, CultureInfo.InvariantCulture);
            Fuel_gauge.transform.eulerAngles = new Vector3(0, 0, -FuelValue);
            // The fuel range ends at the parsed tank capacity, so half a tank is mid-scale
            // whatever its size. A bad capacity string throws before the fuel needle moves.
            Scania4s_Fuel.showFuel(FuelValue, 0, float.Parse(ParserV6.Truck_fuelCapacity, CultureInfo.InvariantCulture));


            BatterytValue = float.Parse(ParserV6.Truck_batteryVoltage, CultureInfo.InvariantCulture);
            Battery_gauge.transform.eulerAngles = new Vector3(0, 0, -BatterytValue);
            // Battery voltage is mapped over -50 to 50, so 0 sits at mid-scale and 25 three
            // quarters along.
            Scania4s_Battery.showBattery(BatterytValue, -50, 50);


            CoolantValue = float.Parse(ParserV6.Truck_waterTemperature, CultureInfo.InvariantCulture);
            Coolant_gauge.transform.eulerAngles = new Vector3(0, 0, -CoolantValue);
            Scania4s_Coolant.showCoolant(CoolantValue, 0, 120);


            OilValue = float.Parse(ParserV6.Truck_oilPressure, CultureInfo.InvariantCulture);
            Oil_gauge.transform.eulerAngles = new Vector3(0, 0, -OilValue);
            Scania4s_OilPress.showOil(OilValue, 0, 100);


            Air1Value = float.Parse(ParserV6.Truck_airPressure, CultureInfo.InvariantCulture);
            Air1_gauge.transform.eulerAngles = new Vector3(0, 0, -Air1Value);
            Scania4s_Air1.showAir1(Air1Value, 0, 150);

            
            // Air2 parses the same air-pressure string as Air1 over the same 0 to 150 range, so
            // both needles show one value.
            Air2Value = float.Parse(ParserV6.Truck_airPressure, CultureInfo.InvariantCulture);
            Air2_gauge.transform.eulerAngles = new Vector3(0, 0, -Air2Value);
            Scania4s_Air2.showAir2(Air2Value, 0, 150);
        }
       catch { }
    }
}
