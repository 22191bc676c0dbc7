/*
 * Each frame parses RPM and speed from ParserV6. It turns Rpm_gauge and Speed_gauge by one degree
 * per unit, then passes the values to scania2016_RPM and scania2016_Speed over the ranges 0–3000
 * and 0–135.
 */
using System.Globalization;
using UnityEngine;

public class scania2016_Controler : MonoBehaviour
{
    public ParserV6 ParserV6;
    public GameObject Rpm_gauge;
    public GameObject Speed_gauge;
    public float RPMValue;
    public float SpeedValue;

    private void Start()
    {
        
    }

    private void Update()
    {
        try
        {
            RPMValue = float.Parse(ParserV6.Truck_engineRpm, CultureInfo.InvariantCulture);
            // The raw turn is the negated value, so an RPM of 1500 sets -1500 degrees.
            Rpm_gauge.transform.eulerAngles = new Vector3(0, 0, -RPMValue);
            scania2016_RPM.showRPM(RPMValue, 0, 3000); 


            // If the speed string fails to parse, the RPM needles above have already moved this
            // frame.
            SpeedValue = float.Parse(ParserV6.Truck_speed, CultureInfo.InvariantCulture);
            Speed_gauge.transform.eulerAngles = new Vector3(0, 0, -SpeedValue);
            scania2016_Speed.showSpeed(SpeedValue, 0, 135);
        }
        catch { }
    }
}
