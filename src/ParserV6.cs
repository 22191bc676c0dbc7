/*
 * Polls a telemetry HTTP server and copies its JSON reply into public string fields and six pedal
 * sliders that the dashboard components read. StartConnection builds the URL from two UI texts and
 * starts an endless coroutine. Every 0.1 s that coroutine creates a GET request and hands it to
 * its own Ask_Data coroutine, so requests can overlap and each reply overwrites the fields when it
 * arrives. Ask_Data reads the reply section by section, each in its own try, so a failure leaves
 * only the rest of that section at its previous values. Update chooses the v3 or v4 trailer layout
 * from the plugin version an earlier reply reported.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using SimpleJSON;
public class ParserV6 : MonoBehaviour
{
  [HideInInspector] public int toolbar1;
  public int toolbar2;
  /// <summary>
  /// False by default, so trailer values are read in the v3 layout until a reply reports plugin
  /// version "10".
  /// </summary>
  public bool IsServer4;
  /// <summary>
  /// Handle of the running polling loop, kept so a later StartConnection can reach it.
  /// </summary>
  IEnumerator Connection_Delay;
  public string Current_Tab;
  [Header("| MISC |")]
  public Slider U_gas_pedal;
  public Slider U_break_pedal;
  public Slider U_Cluch_pedal;
  public Slider G_gas_pedal;
  public Slider G_break_pedal;
  public Slider G_Cluch_pedal;

  [Header("| Client |")]
  public string Game_IsConnected;
  public string Game_gameName;
  public string Game_paused;
  public string Game_time;
  public string Game_timeScale;
  public string Game_nextRestStopTime;
  public string Game_version;
  public string Game_telemetryPluginVersion;

  [Header("| Server |")]
  public Text Server_IP_link;
  public Text Server_PORT_link;
  public string ServerLink;

  /// <summary>
  /// Text of the last successful reply; it is kept when a request fails, so that reply is parsed
  /// again.
  /// </summary>
  public string jsonData;

  public string Truck_id;
  public string Truck_speed;
  public string Truck_make;
  public string Truck_model;
  public string Truck_cruiseControlSpeed;
  public string Truck_cruiseControlOn;
  public string Truck_Odometer;
  public string Truck_gear;
  public string Truck_displayedGear;
  public string Truck_forwardGears;
  public string Truck_reverseGears;
  public string Truck_shifterType;
  public string Truck_engineRpm;
  public string Truck_engineRpmMax;
  public string Truck_fuel;
  public string Truck_fuelCapacity;
  public string Truck_fuelAverageConsumption;
  public string Truck_fuelWarningFactor;
  public string Truck_fuelWarningOn;
  public string Truck_wearEngine;
  public string Truck_wearTransmission;
  public string Truck_wearCabin;
  public string Truck_wearChassis;
  public string Truck_wearWheels;
  public string Truck_userSteer;
  public string Truck_userThrottle;
  public string Truck_userBrake;
  public string Truck_userClutch;
  public string Truck_gameSteer;
  public string Truck_gameThrottle;
  public string Truck_gameBrake;
  public string Truck_gameClutch;
  public string Truck_shifterSlot;
  public string Truck_engineOn;
  public string Truck_electricOn;
  public string Truck_wipersOn;
  public string Truck_retarderBrake;
  public string Truck_retarderStepCount;
  public string Truck_parkBrakeOn;
  public string Truck_motorBrakeOn;
  public string Truck_brakeTemperature;
  public string Truck_adblue;
  public string Truck_adblueCapacity;
  public string Truck_adblueAverageConsumption;
  public string Truck_adblueWarningOn;
  public string Truck_airPressure;
  public string Truck_airPressureWarningOn;
  public string Truck_airPressureWarningValue;
  public string Truck_airPressureEmergencyOn;
  public string Truck_airPressureEmergencyValue;
  public string Truck_oilTemperature;
  public string Truck_oilPressure;
  public string Truck_oilPressureWarningOn;
  public string Truck_oilPressureWarningValue;
  public string Truck_waterTemperature;
  public string Truck_waterTemperatureWarningOn;
  public string Truck_waterTemperatureWarningValue;
  public string Truck_batteryVoltage;
  public string Truck_batteryVoltageWarningOn;
  public string Truck_batteryVoltageWarningValue;
  public string Truck_lightsDashboardValue;
  public string Truck_lightsDashboardOn;
  public string Truck_blinkerLeftActive;
  public string Truck_blinkerRightActive;
  public string Truck_blinkerLeftOn;
  public string Truck_blinkerRightOn;
  public string Truck_lightsParkingOn;
  public string Truck_lightsBeamLowOn;
  public string Truck_lightsBeamHighOn;
  public string Truck_lightsAuxFrontOn;
  public string Truck_lightsAuxRoofOn;
  public string Truck_lightsBeaconOn;
  public string Truck_lightsBrakeOn;
  public string Truck_lightsReverseOn;

  public string Trailer_Attached;
  public string Trailer_Id;
  public string Trailer_Name;
  public string Trailer_Mass;
  public string Trailer_Wear;
  public string Trailer_Pitch;
  public string Trailer_Roll;

  public string Job_income;
  public string Job_deadlineTime;
  public string Job_remainingTime;
  public string Job_sourceCity;
  public string Job_sourceCompany;
  public string Job_destinationCity;
  public string Job_destinationCompany;

  public string Nav_estimatedTime;
  public string Nav_estimatedDistance;
  public string Nav_speedLimit;

  /// <summary>
  /// Reads the version string that Ask_Data stored, so the layout choice lags one reply behind; any
  /// value other than "10" or "9" leaves IsServer4 as it was.
  /// </summary>
  public void Update()
  {
    //====== Check telemetry plugin version ================

    if (Game_telemetryPluginVersion == "10")
    {
      IsServer4 = true;
    }
    if (Game_telemetryPluginVersion == "9")
    {
      IsServer4 = false;
    }
  }

  private void Start()
  {
  }

  /// <summary>
  /// Must be called before any data flows; calling it again restarts polling with the current host
  /// and port texts.
  /// </summary>
  public void StartConnection()
  {

    // Host and port are placed between the http scheme and the fixed telemetry path; a malformed
    // text only shows up when the request is created or sent.
    ServerLink = "http://" + Server_IP_link.text + ":" + Server_PORT_link.text + "/api/ets2/telemetry";

    // The earlier polling loop, kept in Connection_Delay, is stopped before the new one starts.
    if (Connection_Delay != null) StopCoroutine(Connection_Delay);
    // Fixed 0.1 s wait between polls.
    Connection_Delay = WaitAndConnect(0.1f);

    StartCoroutine(Connection_Delay);

  }

  /// <summary>
  /// Runs until stopped: each pass waits, creates a request and starts Ask_Data for it without
  /// waiting for the reply, so with a server slower than the interval several requests are in
  /// flight at once.
  /// </summary>
  IEnumerator WaitAndConnect(float waitTime)
  {
    while (true)
    {
      yield return new WaitForSeconds(waitTime);

      try
      {
        UnityWebRequest www = UnityWebRequest.Get(ServerLink);
        StartCoroutine(Ask_Data(www));
      }
      catch
      {
        // Throwing out of the coroutine ends this loop, so polling stops until StartConnection is
        // called again.
        throw new System.Exception("Connection Error!");
      }
    }
  }

  /// <summary>
  /// Owns the request: waits for it to finish, takes the body only if there was no error, disposes
  /// it, then parses whatever jsonData holds.
  /// </summary>
  IEnumerator Ask_Data(UnityWebRequest www)
  {
    yield return www.SendWebRequest();

    // On an error jsonData keeps the previous reply, so the fields below are refreshed from stale
    // data rather than cleared.
    if (www.error == null)
    {
      jsonData = www.downloadHandler.text;
    }
    www.Dispose();

    // Parsed once per reply; every section below indexes into this node.
    var node = SimpleJSON.JSON.Parse(jsonData);

    //============= V4 or V3 Server Trailer ===========
    // Takes one copy of the version flag so both trailer branches use the same value for this
    // reply.
    bool server_version = IsServer4;



    //============= Pedals =============
    try
    {
      // The node converts implicitly to float; the first failing assignment skips the remaining
      // pedals.
      U_gas_pedal.value = node["truck"]["userThrottle"];
      U_break_pedal.value = node["truck"]["userBrake"];
      U_Cluch_pedal.value = node["truck"]["userClutch"];
      G_gas_pedal.value = node["truck"]["gameThrottle"];
      G_break_pedal.value = node["truck"]["gameBrake"];
      G_Cluch_pedal.value = node["truck"]["gameClutch"];
    }
    catch
    {
      Debug.LogError("Pedals error");
    }

    //======================== Game Values ===========================================
    try
    {
      // ToString gives the node's JSON text, so a boolean becomes "true" or "false", the exact
      // text the dashboard compares against.
      Game_IsConnected = node["game"]["connected"].ToString();
      Game_paused = node["game"]["paused"].ToString();
      // Uses the implicit string conversion rather than ToString, so the text has no JSON quotes
      // and DateTime.Parse in the info display can read it.
      Game_time = node["game"]["time"];
      Game_timeScale = node["game"]["timeScale"].ToString();
      Game_nextRestStopTime = node["game"]["nextRestStopTime"];
      Game_version = node["game"]["version"].ToString();
      // Also assigned without quotes, so Update can compare it directly with "10" and "9".
      Game_telemetryPluginVersion = node["game"]["telemetryPluginVersion"];
      Game_gameName = node["game"]["gameName"].ToString();
  
  
  
    }
    catch
    {
      Debug.LogError("Game Values error");
    }

    //======================== Truck Values ===========================================
    try
    {

      // One try covers every truck field in order; an exception partway through leaves the later
      // fields from the previous reply.
      Truck_id = node["truck"]["id"].ToString();
      Truck_make = node["truck"]["make"].ToString();
      Truck_model = node["truck"]["model"].ToString();
      Truck_speed = node["truck"]["speed"].ToString();
      Truck_cruiseControlSpeed = node["truck"]["cruiseControlSpeed"].ToString();
      Truck_cruiseControlOn = node["truck"]["cruiseControlOn"].ToString();
      Truck_Odometer = node["truck"]["odometer"].ToString();
      Truck_gear = node["truck"]["gear"].ToString();
      Truck_displayedGear = node["truck"]["displayedGear"].ToString();
      Truck_forwardGears = node["truck"]["forwardGears"].ToString();
      Truck_reverseGears = node["truck"]["reverseGears"].ToString();
      Truck_shifterType = node["truck"]["shifterType"].ToString();
      Truck_engineRpm = node["truck"]["engineRpm"].ToString();
      Truck_engineRpmMax = node["truck"]["engineRpmMax"].ToString();
      Truck_fuel = node["truck"]["fuel"].ToString();
      Truck_fuelCapacity = node["truck"]["fuelCapacity"].ToString();
      Truck_fuelAverageConsumption = node["truck"]["fuelAverageConsumption"].ToString();
      Truck_fuelWarningFactor = node["truck"]["fuelWarningFactor"].ToString();
      Truck_fuelWarningOn = node["truck"]["fuelWarningOn"].ToString();
      Truck_wearEngine = node["truck"]["wearEngine"].ToString();
      Truck_wearTransmission = node["truck"]["wearTransmission"].ToString();
      Truck_wearCabin = node["truck"]["wearCabin"].ToString();
      Truck_wearChassis = node["truck"]["wearChassis"].ToString();
      Truck_wearWheels = node["truck"]["wearWheels"].ToString();
      Truck_userSteer = node["truck"]["userSteer"].ToString();
      Truck_userThrottle = node["truck"]["userThrottle"].ToString();
      Truck_userBrake = node["truck"]["userBrake"].ToString();
      Truck_userClutch = node["truck"]["userClutch"].ToString();
      Truck_gameSteer = node["truck"]["gameSteer"].ToString();
      Truck_gameThrottle = node["truck"]["gameThrottle"].ToString();
      Truck_gameBrake = node["truck"]["gameBrake"].ToString();
      Truck_gameClutch = node["truck"]["gameClutch"].ToString();
      Truck_shifterSlot = node["truck"]["shifterSlot"].ToString();
      Truck_engineOn = node["truck"]["engineOn"].ToString();
      Truck_electricOn = node["truck"]["electricOn"].ToString();
      Truck_wipersOn = node["truck"]["wipersOn"].ToString();
      // Kept as the number's text, such as "2"; the dashboard treats "1" to "5" as engaged.
      Truck_retarderBrake = node["truck"]["retarderBrake"].ToString();
      Truck_retarderStepCount = node["truck"]["retarderStepCount"].ToString();
      Truck_parkBrakeOn = node["truck"]["parkBrakeOn"].ToString();
      Truck_motorBrakeOn = node["truck"]["motorBrakeOn"].ToString();
      Truck_brakeTemperature = node["truck"]["brakeTemperature"].ToString();
      Truck_adblue = node["truck"]["adblue"].ToString();
      Truck_adblueCapacity = node["truck"]["adblueCapacity"].ToString();
      Truck_adblueAverageConsumption = node["truck"]["adblueAverageConsumption"].ToString();
      Truck_adblueWarningOn = node["truck"]["adblueWarningOn"].ToString();
      Truck_airPressure = node["truck"]["airPressure"].ToString();
      Truck_airPressureWarningOn = node["truck"]["airPressureWarningOn"].ToString();
      Truck_airPressureWarningValue = node["truck"]["airPressureWarningValue"].ToString();
      Truck_airPressureEmergencyOn = node["truck"]["airPressureEmergencyOn"].ToString();
      Truck_airPressureEmergencyValue = node["truck"]["airPressureEmergencyValue"].ToString();
      Truck_oilTemperature = node["truck"]["oilTemperature"].ToString();
      Truck_oilPressure = node["truck"]["oilPressure"].ToString();
      Truck_oilPressureWarningOn = node["truck"]["oilPressureWarningOn"].ToString();
      Truck_oilPressureWarningValue = node["truck"]["oilPressureWarningValue"].ToString();
      Truck_waterTemperature = node["truck"]["waterTemperature"].ToString();
      Truck_waterTemperatureWarningOn = node["truck"]["waterTemperatureWarningOn"].ToString();
      Truck_waterTemperatureWarningValue = node["truck"]["waterTemperatureWarningValue"].ToString();
      Truck_batteryVoltage = node["truck"]["batteryVoltage"].ToString();
      Truck_batteryVoltageWarningOn = node["truck"]["batteryVoltageWarningOn"].ToString();
      Truck_batteryVoltageWarningValue = node["truck"]["batteryVoltageWarningValue"].ToString();
      Truck_lightsDashboardValue = node["truck"]["lightsDashboardValue"].ToString();
      Truck_lightsDashboardOn = node["truck"]["lightsDashboardOn"].ToString();
      Truck_blinkerLeftActive = node["truck"]["blinkerLeftActive"].ToString();
      Truck_blinkerRightActive = node["truck"]["blinkerRightActive"].ToString();
      Truck_blinkerLeftOn = node["truck"]["blinkerLeftOn"].ToString();
      Truck_blinkerRightOn = node["truck"]["blinkerRightOn"].ToString();
      Truck_lightsParkingOn = node["truck"]["lightsParkingOn"].ToString();
      Truck_lightsBeamLowOn = node["truck"]["lightsBeamLowOn"].ToString();
      Truck_lightsBeamHighOn = node["truck"]["lightsBeamHighOn"].ToString();
      Truck_lightsAuxFrontOn = node["truck"]["lightsAuxFrontOn"].ToString();
      Truck_lightsAuxRoofOn = node["truck"]["lightsAuxRoofOn"].ToString();
      Truck_lightsBeaconOn = node["truck"]["lightsBeaconOn"].ToString();
      Truck_lightsBrakeOn = node["truck"]["lightsBrakeOn"].ToString();
      Truck_lightsReverseOn = node["truck"]["lightsReverseOn"].ToString();
    }
    catch
    {
      Debug.LogError("Truck Values error");
    }

    //======================== Trailer Values versions ===========================================
    if (server_version == false)
    {
      //=============================== Trailer Server v3 values ===============================
      try
      {
        // v3 layout: every trailer value, mass and wear included, is read under "trailer".
        Trailer_Attached = node["trailer"]["attached"].ToString();
        Trailer_Id = node["trailer"]["id"].ToString();
        Trailer_Mass = node["trailer"]["mass"].ToString();
        Trailer_Name = node["trailer"]["name"].ToString();
        Trailer_Wear = node["trailer"]["wear"].ToString();
        Trailer_Pitch = node["trailer"]["placement"]["pitch"].ToString();
        Trailer_Roll = node["trailer"]["placement"]["roll"].ToString();
        // Logged once for every reply read in this layout.
        Debug.Log(server_version + " <==== Server is running v3");
      }
      catch
      {
        Debug.LogError("Trailer (v3) Values error");
      }
    }
    else if (server_version == true)
    {
      //=============================== Trailer Server v4 values ===============================
      try
      {
        // v4 layout: attachment, id, name and placement come from "trailer1", while mass and wear
        // are taken from the "cargo" section's mass and damage.
        Trailer_Attached = node["trailer1"]["attached"].ToString();
        Trailer_Id = node["trailer1"]["id"].ToString();
        Trailer_Mass = node["cargo"]["mass"].ToString();
        Trailer_Name = node["trailer1"]["name"].ToString();
        Trailer_Wear = node["cargo"]["damage"].ToString();
        Trailer_Pitch = node["trailer1"]["placement"]["pitch"].ToString();
        Trailer_Roll = node["trailer1"]["placement"]["roll"].ToString();
        Debug.Log(server_version + " <==== Server is running v4");
      }
      catch
      {
        Debug.LogError("Trailer (v4) Values error");
      }
  
    }

    //======================== Job Values ===========================================
    try
    {

      // Income stays JSON text; deadline and remaining time use the implicit conversion so the
      // info display can parse them as dates.
      Job_income = node["job"]["income"].ToString();
      Job_deadlineTime = node["job"]["deadlineTime"];
      Job_remainingTime = node["job"]["remainingTime"];
      Job_sourceCity = node["job"]["sourceCity"].ToString();
      Job_sourceCompany = node["job"]["sourceCompany"].ToString();
      Job_destinationCity = node["job"]["destinationCity"].ToString();
      Job_destinationCompany = node["job"]["destinationCompany"].ToString();
    }
    catch
    {
      Debug.LogError("Job Values error");
    }
    //======================== Navigation Values ===========================================
    try
    {
      Nav_estimatedTime = node["navigation"]["estimatedTime"];
      // Kept as numeric text; the info display divides it by 1000 for its route label.
      Nav_estimatedDistance = node["navigation"]["estimatedDistance"].ToString();
      Nav_speedLimit = node["navigation"]["speedLimit"].ToString();

    }
    catch
    {

      Debug.LogError("Navigation error");
    }
  }
}
