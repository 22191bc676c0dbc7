/*
 * Fills the info display each frame from ParserV6 text fields. Two timestamps become a
 * weekday-and-clock label and a rest-stop clock. Numeric strings are parsed to floats, and the
 * results go to Text labels and to the fill of four bar Images. The steps run in a fixed order
 * inside one try block, so the first value that fails stops the frame and leaves every later label
 * showing its old content.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class scania2016_infodash : MonoBehaviour
{
    public ParserV6 ParserV6;
    public Text CC;
    public Text GearsType;
    public Text Gear;
    public Text Voltage;
    public Text CargoWeight;
    public Text TrailerDamage;
    public Text TruckDamage;
    public Text FuelAVG;
    public Text FuelCons;
    public Text JobdeadlineTime;
    public Text BrakeTemp;
    public Text CoolantTemp;
    public Text OilTemp;
    public Text Adblue;
    public Text DigitalSpeedo;
    public Text DigitalOdometer;
    public Text FuelStop;
    public Text RestStop;
    public Image Fuel;
    public Image WaterTemp;
    public Image AirPressure;
    public Image oilPressure;
    public Text txt_AirPressure;
    public Text txt_OilPressure;
    public Text DateConverted;
    public Text RestConverted;
    private float float_Voltage;
    private float float_TrailerDamage;
    private float float_TruckDamage;
    private float float_FuelAVG;
    private float float_FuelCons;
    private float float_BrakeTemp;
    private float float_CoolantTemp;
    private float float_OilTemp;
    private float float_Adblue;
    private float float_DigitalSpeedo;
    private float float_DigitalOdometer;
    private float float_FuelStop;
    private float float_txt_AirPressure;
    private float float_txt_OilPressure;
    private float float_cc;
    private float FuelFill;
    private float OilFill;
    private float WaterFill;
    private float AirFill;
    private string DateISO;
    private string RestISO;

    /// <summary>
    /// The numeric strings are parsed in the invariant culture, as the feed writes them with a dot;
    /// a string that is no number makes the catch run.
    /// </summary>
    private void Update()
    {
        try
        {
            DateISO = ParserV6.Game_time;
            // RoundtripKind keeps a time ending in Z as UTC instead of shifting it to local time.
            // The null provider means the current culture drives parsing.
            System.DateTime dateValue = System.DateTime.Parse(DateISO, null, System.Globalization.DateTimeStyles.RoundtripKind);
            // "#00" pads to two digits, so 7:05 shows as "07:05", with the weekday name on the
            // line above.
            DateConverted.text = dateValue.DayOfWeek.ToString() + System.Environment.NewLine + dateValue.Hour.ToString("#00") + ":" + dateValue.Minute.ToString("#00");

            RestISO = ParserV6.Game_nextRestStopTime;
            System.DateTime restvalue = System.DateTime.Parse(RestISO, null, System.Globalization.DateTimeStyles.RoundtripKind);
            // Only the hour and minute of the rest-stop time are shown; its date part is dropped.
            RestConverted.text = restvalue.Hour.ToString("#00") + ":" + restvalue.Minute.ToString("#00");

            // The clock labels are already set, so a failure from here on updates the time but
            // leaves the other labels stale. A fuel of 300 with a capacity of 600 gives 0.5.
            FuelFill = float.Parse(ParserV6.Truck_fuel, CultureInfo.InvariantCulture) / float.Parse(ParserV6.Truck_fuelCapacity, CultureInfo.InvariantCulture);
            // The coolant bar is full when the temperature reaches its warning value: 45 against
            // 90 gives 0.5.
            WaterFill = float.Parse(ParserV6.Truck_waterTemperature, CultureInfo.InvariantCulture) / float.Parse(ParserV6.Truck_waterTemperatureWarningValue, CultureInfo.InvariantCulture);
            // Fixed divisors: an air reading of 60 fills half of 120, and below, oil at 39 fills
            // half of 78.
            AirFill = float.Parse(ParserV6.Truck_airPressure, CultureInfo.InvariantCulture) / 120;
            OilFill = float.Parse(ParserV6.Truck_oilPressure, CultureInfo.InvariantCulture) / 78;
            float_BrakeTemp = float.Parse(ParserV6.Truck_brakeTemperature, CultureInfo.InvariantCulture);
            float_CoolantTemp = float.Parse(ParserV6.Truck_waterTemperature, CultureInfo.InvariantCulture);
            float_OilTemp = float.Parse(ParserV6.Truck_oilTemperature, CultureInfo.InvariantCulture);
            float_Adblue = float.Parse(ParserV6.Truck_adblue, CultureInfo.InvariantCulture);
            float_DigitalSpeedo = float.Parse(ParserV6.Truck_speed, CultureInfo.InvariantCulture);
            float_DigitalOdometer = float.Parse(ParserV6.Truck_Odometer, CultureInfo.InvariantCulture);
            float_txt_AirPressure = float.Parse(ParserV6.Truck_airPressure, CultureInfo.InvariantCulture);
            float_txt_OilPressure = float.Parse(ParserV6.Truck_oilPressure, CultureInfo.InvariantCulture);
            float_Voltage = float.Parse(ParserV6.Truck_batteryVoltage, CultureInfo.InvariantCulture);
            float_TrailerDamage = float.Parse(ParserV6.Trailer_Wear, CultureInfo.InvariantCulture);
            float_FuelAVG = float.Parse(ParserV6.Truck_fuelAverageConsumption, CultureInfo.InvariantCulture);
            float_cc = float.Parse(ParserV6.Truck_cruiseControlSpeed, CultureInfo.InvariantCulture);

            // The gearbox label is always the fixed text "MT". The gear label shows the
            // displayed-gear string unparsed.
            GearsType.text = "MT";
            Gear.text = ParserV6.Truck_displayedGear;
            // Truck damage is the plain mean of five wear readings: 10, 20, 0, 0 and 20 give 10,
            // shown as "10%".
            float_TruckDamage = (float.Parse(ParserV6.Truck_wearCabin, CultureInfo.InvariantCulture) + float.Parse(ParserV6.Truck_wearChassis, CultureInfo.InvariantCulture) + float.Parse(ParserV6.Truck_wearEngine, CultureInfo.InvariantCulture) + float.Parse(ParserV6.Truck_wearTransmission, CultureInfo.InvariantCulture) + float.Parse(ParserV6.Truck_wearWheels, CultureInfo.InvariantCulture)) / 5;

            // "#0" rounds to a whole number, so 87.6 shows as "88". ToString uses the current
            // culture, unlike the invariant parsing above.
            BrakeTemp.text = float_BrakeTemp.ToString("#0");
            CoolantTemp.text = float_CoolantTemp.ToString("#0");
            OilTemp.text = float_OilTemp.ToString("#0");
            Adblue.text = "Adblue <color=lime>" + float_Adblue.ToString("#0") + "</color>%";
            DigitalSpeedo.text = float_DigitalSpeedo.ToString("#0");
            DigitalOdometer.text = float_DigitalOdometer.ToString("#0");
            // One decimal place, so 24.36 shows as "24.4v".
            Voltage.text = float_Voltage.ToString("#0.0") + "v";
            TrailerDamage.text = float_TrailerDamage.ToString("#0") + "%";
            TruckDamage.text = float_TruckDamage.ToString("#0") + "%";
            FuelAVG.text = float_FuelAVG.ToString("#0.0");
            FuelCons.text = float_FuelAVG.ToString("#0") + "L/100";
            CC.text = float_cc.ToString("#0");
            // Image.fillAmount clamps to 0–1, so a ratio above 1, or an infinite one from a zero
            // divisor, shows a full bar.
            Fuel.fillAmount = FuelFill;
            WaterTemp.fillAmount = WaterFill;
            AirPressure.fillAmount = AirFill;
            oilPressure.fillAmount = OilFill;
            txt_AirPressure.text = float_txt_AirPressure.ToString("#0");
            txt_OilPressure.text = float_txt_OilPressure.ToString("#0");
        }
        catch
        {
            // Any parse failure or unassigned reference ends here, with one log line for each
            // failing frame.
            Debug.Log("Scania(2016) InfoDash is refreshing  (Ishidden = false)");
        }
    }
}
