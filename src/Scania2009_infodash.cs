using System;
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
        // One bad field, including the cruise speed, skips every fill for the frame.
        try
        {
            float_FuelAVG = float.Parse(ParserV6.Truck_fuelAverageConsumption);
            float_Fuel = float.Parse(ParserV6.Truck_fuel);
            float_AirPress = float.Parse(ParserV6.Truck_airPressure);
            float_cc = float.Parse(ParserV6.Truck_cruiseControlSpeed);



            // fillAmount clamps to 0..1, so raw readings are used as fractions and anything above
            // 1 shows full.
            AirPress.fillAmount = float_AirPress;
            Fuel.fillAmount = float_Fuel;
            AvgFuel.fillAmount = float_FuelAVG;

        }
        catch (Exception e) { Debug.LogError("ERROR FOUND:Scania (2009) ===> [InfoDash]" + e.Message); };
    }
}
