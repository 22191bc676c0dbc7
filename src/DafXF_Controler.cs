/*
 * Each frame, reads engine speed, road speed, fuel and coolant temperature as invariant-culture
 * strings from ParserV6 and turns a gauge object by each negative raw value. It then passes each
 * value to the matching static needle class, which maps it over a fixed range and rotates its own
 * registered instance; fuel is mapped over the reported tank capacity.
 */
using System.Globalization;
using UnityEngine;

public class DafXF_Controler : MonoBehaviour
{
    public ParserV6 ParserV6;
    public GameObject Rpm_gauge, Speed_gauge, Fuel_gauge, temp_gauge;
    public float RPMValue, SpeedValue, FuelValue, TempValue;

    void Update()
    {
        // Any parse or null failure jumps to the empty catch, so the gauges after the failing one
        // keep last frame's pose.
        try
        {
            //RPM
             RPMValue = float.Parse(ParserV6.Truck_engineRpm, CultureInfo.InvariantCulture);
            Rpm_gauge.transform.eulerAngles = new Vector3(0, 0, -RPMValue);
            DafXF_RPM.showRPM(RPMValue, 0, 2500);

            //Speedometer

            SpeedValue = float.Parse(ParserV6.Truck_speed, CultureInfo.InvariantCulture);
            Speed_gauge.transform.eulerAngles = new Vector3(0, 0, -SpeedValue);
            DafXF_Speed.showSpeed(SpeedValue, 0, 160);

            //Fuel

            FuelValue = float.Parse(ParserV6.Truck_fuel, CultureInfo.InvariantCulture);
            Fuel_gauge.transform.eulerAngles = new Vector3(0, 0, -FuelValue);
            DafXF_Fuel.showFuel(FuelValue, 0, float.Parse(ParserV6.Truck_fuelCapacity, CultureInfo.InvariantCulture));

            //Temperature

            TempValue = float.Parse(ParserV6.Truck_waterTemperature, CultureInfo.InvariantCulture);
            temp_gauge.transform.eulerAngles = new Vector3(0, 0, -TempValue);
            DafXF_Coolant.showCoolant(TempValue, 0, 120);

        }
        catch
        {

        }
    }
}
