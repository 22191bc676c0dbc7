/*
 * Fills the Scania 2009 info bars each frame from ParserV6 readings: air pressure, fuel as a share
 * of the tank, and average consumption.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public  class Scania2009_infodash : MonoBehaviour
{
    public ParserV6 ParserV6;


    public Image AirPress;
    public Image Fuel;
    public Image AvgFuel;
    public Image TruckWear;

    private float float_FuelAVG;
    private float float_Fuel;
    private float float_AirPress;
    private float float_TruckWear;

    private float float_cc;

    public void Update()
    {
        try
        {
            float_FuelAVG = float.Parse(ParserV6.Truck_fuelAverageConsumption, CultureInfo.InvariantCulture);
            float_Fuel = float.Parse(ParserV6.Truck_fuel, CultureInfo.InvariantCulture);
            float_AirPress = float.Parse(ParserV6.Truck_airPressure, CultureInfo.InvariantCulture);
            // Cruise-control speed is parsed as well; if that parse fails, none of the bars is
            // updated that frame.
            float_cc = float.Parse(ParserV6.Truck_cruiseControlSpeed, CultureInfo.InvariantCulture);



            // Fuel is a share of the tank and air pressure of a fixed 120, as on the 2016 display;
            // fillAmount clamps to 0..1.
            AirPress.fillAmount = float_AirPress / 120;
            Fuel.fillAmount = float_Fuel / float.Parse(ParserV6.Truck_fuelCapacity, CultureInfo.InvariantCulture);
            // Average consumption is used as the fill amount directly, so readings of 1 or more
            // show a full bar.
            AvgFuel.fillAmount = float_FuelAVG;

        }
        catch (Exception e) { Debug.LogError("ERROR FOUND:Scania (2009) ===> [InfoDash]" + e.Message); };
    }
}
