/*
 * Fills the info display's text fields from ParserV6 each frame: the game clock with a weekday
 * label, next rest and remaining job time, cargo weight, odometer, fuel average, cruise speed,
 * gear and route distance. The three times are parsed as dates in one inner try and the cargo mass
 * in another, and the remaining numbers sit directly in the outer try. A failure therefore only
 * skips what follows it inside the same block.
 */
using System.Globalization;
using UnityEngine;
using TMPro;

public class MANtga_infodash : MonoBehaviour
{
  public ParserV6 ParserV6;

  public TMP_Text CC;
  public TMP_Text GearsType;
  public TMP_Text Gear;
  public TMP_Text CargoWeight;
  public TMP_Text FuelAVG;
  public TMP_Text FuelCons;
  public TMP_Text DigitalOdometer;
  public TMP_Text FuelStop;
  public TMP_Text EstimatedDistance;
  public int DaySwitch;
  public TMP_Text DateConverted;
  public TMP_Text RestConverted;
  public TMP_Text JobConverted;
  float float_FuelAVG;
  float float_FuelCons;
  float float_CargoWeight;
  float float_DigitalOdometer;
  float float_FuelStop;
  float float_DistanceRemain;
  float float_cc;
  string DateISO;
  string RestISO;
  string JobISO;


  public void Update()
  {
    try {
      try {
        DateISO = ParserV6.Game_time;
        // RoundtripKind keeps a trailing Z as UTC instead of converting the hour to local time.
        System.DateTime dateTimeParsed = System.DateTime.Parse(DateISO, null, System.Globalization.DateTimeStyles.RoundtripKind);
        // The game's clock starts on 0001-01-01, a Monday: the weekday picks the label, 1 = MON to 7 = SUN.
        DaySwitch = ((int)dateTimeParsed.DayOfWeek + 6) % 7 + 1;
        // Example: Sunday is DayOfWeek 0, giving (0+6)%7+1 = 7; Monday is 1, giving 7%7+1 = 1.
        switch (DaySwitch)
        {
          case 1:
            // "#00" pads to two digits, so 7:05 shows as "07:05" after the day label and its
            // spaces.
            DateConverted.text = "MON    " + dateTimeParsed.Hour.ToString("#00") + ":" + dateTimeParsed.Minute.ToString("#00");
            break;
          case 2:
            DateConverted.text = "TUE    " + dateTimeParsed.Hour.ToString("#00") + ":" + dateTimeParsed.Minute.ToString("#00");
            break;
          case 3:
            DateConverted.text = "WED    " + dateTimeParsed.Hour.ToString("#00") + ":" + dateTimeParsed.Minute.ToString("#00");
            break;
          case 4:
            DateConverted.text = "THU    " + dateTimeParsed.Hour.ToString("#00") + ":" + dateTimeParsed.Minute.ToString("#00");
            break;
          case 5:
            DateConverted.text = "FRI    " + dateTimeParsed.Hour.ToString("#00") + ":" + dateTimeParsed.Minute.ToString("#00");
            break;
          case 6:
            DateConverted.text = "SAT    " + dateTimeParsed.Hour.ToString("#00") + ":" + dateTimeParsed.Minute.ToString("#00");
            break;
          case 7:
            DateConverted.text = "SUN    " + dateTimeParsed.Hour.ToString("#00") + ":" + dateTimeParsed.Minute.ToString("#00");
            break;
            
        }


        RestISO = ParserV6.Game_nextRestStopTime;
        System.DateTime NextRestParsed = System.DateTime.Parse(RestISO, null, System.Globalization.DateTimeStyles.RoundtripKind);

        // Only hour and minute are shown; the date part of the rest time is not used.
        RestConverted.text = "REST   " + NextRestParsed.Hour.ToString("#00") + ":" + NextRestParsed.Minute.ToString("#00");

        JobISO = ParserV6.Job_remainingTime;
        System.DateTime JobTimeParsed = System.DateTime.Parse(JobISO, null, System.Globalization.DateTimeStyles.RoundtripKind);

        // TimeOfDay drops whole days, so a remaining time beyond one day shows only the hours past
        // the last full day, as hh:mm:ss.
        JobConverted.text = "JOB: " + JobTimeParsed.TimeOfDay;
      }
      catch
      {
        // A failure on the game clock also skips the rest and job texts, which share this block.
        Debug.Log("Iso Date Conversion error");
      }
      try{
      // Example: 18400 becomes 18.4 and is shown as "18 T"; on failure the previous weight is kept
      // and still shown below.
      float_CargoWeight = float.Parse(ParserV6.Trailer_Mass, CultureInfo.InvariantCulture) / 1000;
      }
      catch(System.Exception E)
      {
        Debug.LogError("Trailer error: "+E.Message+"Result: "+ParserV6.Trailer_Mass);
      }
      // Parsed outside the inner blocks: a failure here jumps to the outer catch and leaves every
      // text below at its previous value.
      float_DigitalOdometer = float.Parse(ParserV6.Truck_Odometer, CultureInfo.InvariantCulture);
      float_FuelAVG = float.Parse(ParserV6.Truck_fuelAverageConsumption, CultureInfo.InvariantCulture);
      float_cc = float.Parse(ParserV6.Truck_cruiseControlSpeed, CultureInfo.InvariantCulture);
      float_DistanceRemain = float.Parse(ParserV6.Nav_estimatedDistance, CultureInfo.InvariantCulture) / 1000;
      
      //Gear ----------
      GearsType.text = "MT";
      Gear.text = ParserV6.Truck_displayedGear.ToString();

      //Weight-------------
      CargoWeight.text = float_CargoWeight.ToString("#0") + " T";
      FuelAVG.text = "AVG " + float_FuelAVG.ToString("#0.0");    
      // Both labels come from the average consumption: 32.46 gives "AVG 32.5" and "AVG 32 L/100".
      FuelCons.text = "AVG " + float_FuelAVG.ToString("#0") + " L/100";
      CC.text = float_cc.ToString("#0");
      DigitalOdometer.text = float_DigitalOdometer.ToString("#0") + " Km";
      // Example: an estimated distance of 125400 becomes 125.4 and is shown as "Route: 125 Km".
      EstimatedDistance.text = "Route: " + float_DistanceRemain.ToString("#0") + " Km";
    }
    catch (System.Exception ERROR)
        {

            // Logs the exception's Source rather than its message.
            Debug.LogError("ERROR FOUND: MAN - tga (BLACK) ===> [InfoDash]" + ERROR.Source.ToString());
        }
  }
}
