/*
 * Polls a telemetry web server every 0.1 s once StartConnection runs and parses each JSON reply
 * with SimpleJSON. Each reply drives six pedal sliders directly, and every truck field is copied
 * into static strings that other scripts can read without a reference. StartConnection builds the
 * URL and starts the WaitAndConnect loop. That loop starts a separate Ask_Data coroutine for each
 * request, and each of those overwrites the shared statics when its reply arrives.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine.Networking;

using UnityEngine.PostProcessing;

public class ParserV5 : MonoBehaviour
{

    /// <summary>
    /// HideInInspector covers only toolbar1; the fields after it still show in the Inspector.
    /// </summary>
    [HideInInspector]
    public int toolbar1 = 0;
    public int toolbar2 = 0;
    public String Current_Tab;
    /// <summary>
    /// Handle to the running WaitAndConnect loop; it is null until StartConnection first runs.
    /// </summary>
    IEnumerator Connection_Delay;




    [Header("| MISC |")]
    public PostProcessingBehaviour PostFx;
    /// <summary>
    /// Three user and three game pedal inputs, set straight from the JSON on every reply.
    /// </summary>
    public Slider U_gas_pedal, U_break_pedal, U_Cluch_pedal, G_gas_pedal, G_break_pedal, G_Cluch_pedal;


    [Header("| GAME |")]
    public Text Server_IP_link;
    public Text Server_PORT_link;
    public string ServerLink;
    /// <summary>
    /// Body text of the latest error-free reply.
    /// </summary>
    public string jsonData;
    public string IsConnected;
    public string gameName;
    public string paused;
    public string time;
    public string timeScale;
    public string nextRestStopTime;    
    public string version;
    public string telemetryPluginVersion;    

    /// <summary>
    /// The statics are shared by every ParserV5 instance, so two parsers would overwrite the same
    /// values.
    /// </summary>
    [Header("| TRUCK |")]
    // Truck
    public static String Truck_id, Truck_speed, Truck_make, Truck_model, Truck_cruiseControlSpeed, Truck_cruiseControlOn, Truck_Odometer;

    // Truck gear system
    public static String Truck_gear, Truck_displayedGear, Truck_forwardGears, Truck_reverseGears, Truck_shifterType;

    // Truck engine
    public static String Truck_engineRpm, Truck_engineRpmMax, Truck_fuel, Truck_fuelCapacity, Truck_fuelAverageConsumption, Truck_fuelWarningFactor, Truck_fuelWarningOn;

    // Truck wear
    public static String Truck_wearEngine, Truck_wearTransmission, Truck_wearCabin, Truck_wearChassis, Truck_wearWheels;

    // Truck inputs
    public static String Truck_userSteer, Truck_userThrottle, Truck_userBrake, Truck_userClutch, Truck_gameSteer, Truck_gameThrottle, Truck_gameBrake, Truck_gameClutch, Truck_shifterSlot;

    // Truck control and systems
    public static String Truck_engineOn, Truck_electricOn, Truck_wipersOn, Truck_retarderBrake, Truck_retarderStepCount, Truck_parkBrakeOn, Truck_motorBrakeOn, Truck_brakeTemperature;

    // Truck adblue
    public static String Truck_adblue, Truck_adblueCapacity, Truck_adblueAverageConsumption, Truck_adblueWarningOn;

    // Truck air
    public static String Truck_airPressure, Truck_airPressureWarningOn, Truck_airPressureWarningValue, Truck_airPressureEmergencyOn, Truck_airPressureEmergencyValue;

    // Truck oil
    public static String Truck_oilTemperature, Truck_oilPressure, Truck_oilPressureWarningOn, Truck_oilPressureWarningValue;

    // Truck temperature
    public static String Truck_waterTemperature, Truck_waterTemperatureWarningOn, Truck_waterTemperatureWarningValue;

    // Truck battery
    public static String Truck_batteryVoltage, Truck_batteryVoltageWarningOn, Truck_batteryVoltageWarningValue;

    // Truck lights
    public static String Truck_lightsDashboardValue, Truck_lightsDashboardOn, Truck_blinkerLeftActive, Truck_blinkerRightActive, Truck_blinkerLeftOn, Truck_blinkerRightOn,
        Truck_lightsParkingOn, Truck_lightsBeamLowOn, Truck_lightsBeamHighOn, Truck_lightsAuxFrontOn, Truck_lightsAuxRoofOn, Truck_lightsBeaconOn, Truck_lightsBrakeOn, Truck_lightsReverseOn;




    /// <summary>
    /// Must be called to start polling; nothing in this class calls it. It reads the text fields at
    /// call time, so changing them later needs another call.
    /// </summary>
    public void StartConnection()
    {
        ServerLink = "http://" + Server_IP_link.text + ":" + Server_PORT_link.text + "/api/ets2/telemetry";
   

        // The handle is kept so the polling loop can be stopped with StopCoroutine, as a second
        // call does before it starts the new loop.
        if (Connection_Delay != null) StopCoroutine(Connection_Delay);
        // A 0.1 s wait means about ten requests per second.
        Connection_Delay = WaitAndConnect(0.1f);
        StartCoroutine(Connection_Delay);
    }

    IEnumerator WaitAndConnect(float waitTime)
    {
        // Never ends by itself; only StopCoroutine, a thrown exception, or deactivating or
        // destroying the GameObject stops it.
        while (true)
        {
            // The wait comes before the request, so the first request goes out 0.1 s after the
            // call.
            yield return new WaitForSeconds(waitTime);

            try {

                UnityWebRequest Server_Connection = UnityWebRequest.Get(ServerLink);
                // Ask_Data is started, not awaited, so if replies take longer than 0.1 s several
                // requests are in flight at once, and whichever finishes last sets the values.
                StartCoroutine(Ask_Data(Server_Connection));
            }
            catch(Exception)
            {
                // An exception leaving a coroutine ends it, so this stops polling until
                // StartConnection is called again.
                throw new Exception("Connection Error!");
            }


        }
    }




    IEnumerator Ask_Data(UnityWebRequest www)
    {
        // Suspends until the request completes or fails.
        yield return www.SendWebRequest();

        // On error, jsonData keeps the previous body, which is still parsed below, so every field
        // repeats its last good value.
        if (www.error == null)
        {
            jsonData = www.downloadHandler.text;
        }
        // The body text is copied out before Dispose frees the request.
        www.Dispose();

        //------------------ ASK DATA --------------
        var N = JSON.Parse(jsonData);

        //Data index
        U_gas_pedal.value = N["truck"]["userThrottle"];//UPDATE THE SLIDER
        U_break_pedal.value = N["truck"]["userBrake"];
        U_Cluch_pedal.value = N["truck"]["userClutch"];

        G_gas_pedal.value = N["truck"]["gameThrottle"];
        G_break_pedal.value = N["truck"]["gameBrake"];
        G_Cluch_pedal.value = N["truck"]["gameClutch"];

        // Truck info
        Truck_id = N["truck"]["id"].ToString();
        Truck_make = N["truck"]["make"].ToString();
        Truck_model = N["truck"]["model"].ToString();

        //----------------- ODOMETER ------------------ ok
        Truck_Odometer = N["truck"]["odometer"].ToString();

        //----------------- SPEED ----------------
         Truck_speed = N["truck"]["speed"].ToString();

        //----------------- MISC -------------- ok
        Truck_cruiseControlSpeed = N["truck"]["cruiseControlSpeed"].ToString();
        // Booleans become exactly "true" or "false", which is the text literal comparisons must
        // match.
        Truck_cruiseControlOn = N["truck"]["cruiseControlOn"].ToString();

        // Truck gear system
    //----------------- GEAR ----------------- ok
        Truck_gear = N["truck"]["gear"].ToString();
        Truck_displayedGear = N["truck"]["displayedGear"].ToString();
        Truck_forwardGears = N["truck"]["forwardGears"].ToString();
        Truck_reverseGears = N["truck"]["reverseGears"].ToString();
    //----------------- GEAR -----------------ok
        Truck_shifterType = N["truck"]["shifterType"].ToString();

        // Truck engine
    //----------------- ENGINE RPM ----------- ok
        Truck_engineRpm = N["truck"]["engineRpm"].ToString();
        // Numbers are stored as JSON number text with a dot decimal separator, so readers must
        // parse them culture-invariantly.
        Truck_engineRpmMax = N["truck"]["engineRpmMax"].ToString();

    //----------------- FUEL TANK -----------ok
        Truck_fuel = N["truck"]["fuel"].ToString();
        Truck_fuelCapacity = N["truck"]["fuelCapacity"].ToString();
        Truck_fuelAverageConsumption = N["truck"]["fuelAverageConsumption"].ToString();

    //----------------- FUEL WARN ----------- ok
        Truck_fuelWarningFactor = N["truck"]["fuelWarningFactor"].ToString();
        Truck_fuelWarningOn = N["truck"]["fuelWarningOn"].ToString();

        // Truck wear
        Truck_wearEngine = N["truck"]["wearEngine"].ToString();
        Truck_wearTransmission = N["truck"]["wearTransmission"].ToString();
        Truck_wearCabin = N["truck"]["wearCabin"].ToString();
        Truck_wearChassis = N["truck"]["wearChassis"].ToString();
        Truck_wearWheels = N["truck"]["wearWheels"].ToString();

        // Truck inputs
        Truck_userSteer = N["truck"]["userSteer"].ToString();
        // userThrottle, userBrake and userClutch are also read above for the sliders; here the
        // same nodes are kept as text.
        Truck_userThrottle = N["truck"]["userThrottle"].ToString();
        Truck_userBrake = N["truck"]["userBrake"].ToString();
        Truck_userClutch = N["truck"]["userClutch"].ToString();
        Truck_gameSteer = N["truck"]["gameSteer"].ToString();
        Truck_gameThrottle = N["truck"]["gameThrottle"].ToString();
        Truck_gameBrake = N["truck"]["gameBrake"].ToString();
        Truck_gameClutch = N["truck"]["gameClutch"].ToString();
        Truck_shifterSlot = N["truck"]["shifterSlot"].ToString();

    //----------------- ENGINE ON -------------------ok
        Truck_engineOn = N["truck"]["engineOn"].ToString();
        Truck_electricOn = N["truck"]["electricOn"].ToString();
        Truck_wipersOn = N["truck"]["wipersOn"].ToString();
        // The retarder level is a number, so its text is a bare digit such as 0 or 2.
        Truck_retarderBrake = N["truck"]["retarderBrake"].ToString();
        Truck_retarderStepCount = N["truck"]["retarderStepCount"].ToString();
    //----------------- BRAKE ------------------ok
        Truck_parkBrakeOn = N["truck"]["parkBrakeOn"].ToString();
        Truck_motorBrakeOn = N["truck"]["motorBrakeOn"].ToString();
        Truck_brakeTemperature = N["truck"]["brakeTemperature"].ToString();

        // Truck adblue
        Truck_adblue = N["truck"]["adblue"].ToString();
        Truck_adblueCapacity = N["truck"]["adblueCapacity"].ToString();
        Truck_adblueAverageConsumption = N["truck"]["adblueAverageConsumption"].ToString();
        Truck_adblueWarningOn = N["truck"]["adblueWarningOn"].ToString();

    //----------------- AIR qBAR ----------------- ok
        Truck_airPressure = N["truck"]["airPressure"].ToString();
        Truck_airPressureWarningOn = N["truck"]["airPressureWarningOn"].ToString();
        Truck_airPressureWarningValue = N["truck"]["airPressureWarningValue"].ToString();
        Truck_airPressureEmergencyOn = N["truck"]["airPressureEmergencyOn"].ToString();
        Truck_airPressureEmergencyValue = N["truck"]["airPressureEmergencyValue"].ToString();

    //----------------- OIL ---------------------- ok
        Truck_oilTemperature = N["truck"]["oilTemperature"].ToString();
        Truck_oilPressure = N["truck"]["oilPressure"].ToString();
        Truck_oilPressureWarningOn = N["truck"]["oilPressureWarningOn"].ToString();
        Truck_oilPressureWarningValue = N["truck"]["oilPressureWarningValue"].ToString();

     //-------------    TEMP ----------
        Truck_waterTemperature = N["truck"]["waterTemperature"].ToString();
        Truck_waterTemperatureWarningOn = N["truck"]["waterTemperatureWarningOn"].ToString();
        Truck_waterTemperatureWarningValue = N["truck"]["waterTemperatureWarningValue"].ToString();

    //-------------- BATTERY V -------------ok
        Truck_batteryVoltage = N["truck"]["batteryVoltage"].ToString();
        Truck_batteryVoltageWarningOn = N["truck"]["batteryVoltageWarningOn"].ToString();
        Truck_batteryVoltageWarningValue = N["truck"]["batteryVoltageWarningValue"].ToString();

    //-------------- LIGHTS -------------ok
        Truck_lightsDashboardValue = N["truck"]["lightsDashboardValue"].ToString();
        Truck_lightsDashboardOn = N["truck"]["lightsDashboardOn"].ToString();
        Truck_blinkerLeftActive = N["truck"]["blinkerLeftActive"].ToString();
        Truck_blinkerRightActive = N["truck"]["blinkerRightActive"].ToString();
        // Both the Active and the On blinker flags are stored, as they are separate JSON fields.
        Truck_blinkerLeftOn = N["truck"]["blinkerLeftOn"].ToString();
        Truck_blinkerRightOn = N["truck"]["blinkerRightOn"].ToString();
        Truck_lightsParkingOn = N["truck"]["lightsParkingOn"].ToString();
        Truck_lightsBeamLowOn = N["truck"]["lightsBeamLowOn"].ToString();
        Truck_lightsBeamHighOn = N["truck"]["lightsBeamHighOn"].ToString();
        Truck_lightsAuxFrontOn = N["truck"]["lightsAuxFrontOn"].ToString();
        Truck_lightsAuxRoofOn = N["truck"]["lightsAuxRoofOn"].ToString();
        Truck_lightsBeaconOn = N["truck"]["lightsBeaconOn"].ToString();
        Truck_lightsBrakeOn = N["truck"]["lightsBrakeOn"].ToString();
        // This is the last read of the parse result; the next reply repeats the whole copy.
        Truck_lightsReverseOn = N["truck"]["lightsReverseOn"].ToString();
        //------------------ END ASK DATA --------------
    }

}
