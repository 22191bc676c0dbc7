/*
 * Polls an HTTP telemetry endpoint and copies the returned JSON into inherited fields.
 * StartConnection builds the address from two text inputs and starts a looping coroutine,
 * replacing any earlier loop. Each pass of that loop, 0.1 seconds apart, starts a separate request
 * coroutine. That coroutine sends the GET and keeps the body in jsonData when there is no error.
 * It then parses the body with SimpleJSON and fills pedal values and text fields section by
 * section, each section inside its own try so one failure does not stop the later sections.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Networking;
using SimpleJSON;
using System;
using WebSocketSharp;
using PusherClient;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.Advertisements;

namespace SyvoRa
{
    /// <summary>
    /// None of the fields written here are declared in this class; they come from ParserData or its
    /// bases.
    /// </summary>
    public class Parser : ParserData {

        /// <summary>
        /// Start is empty, so nothing polls until StartConnection is called.
        /// </summary>
        private void Start() {
        }

        /// <summary>
        /// Calling this again stops the polling loop that Connection_Delay holds and starts a new
        /// one.
        /// </summary>
        public void StartConnection() {
            ServerLink = "http://" + Server_IP_link.text + ":" + Server_PORT_link.text + "/api/ets2/telemetry";

            // Stopping the old loop first leaves only one polling loop alive, but request
            // coroutines it already started still run to completion.
            if (Connection_Delay != null) StopCoroutine(Connection_Delay);
            // The enumerator is kept in Connection_Delay so the next call can stop this exact
            // loop.
            Connection_Delay = WaitAndConnect(0.1f);
            StartCoroutine(Connection_Delay);
        }

        /// <summary>
        /// Never ends on its own: it runs until stopped through Connection_Delay or until an
        /// exception leaves it. waitTime is the pause before each request, so with 0.1 at most
        /// about ten requests start per second.
        /// </summary>
        private IEnumerator WaitAndConnect(float waitTime) {
            while (true) {
                yield return new WaitForSeconds(waitTime);
                try {
                    UnityWebRequest www = UnityWebRequest.Get(ServerLink);
                    // The request coroutine is started, not yielded, so the loop does not wait for
                    // the response; several requests can be in flight at once, and each writes the
                    // same fields when it finishes.
                    StartCoroutine(Ask_Data(www));
                }
                catch (Exception) {
                    // Any exception from building or starting a request is replaced by a generic
                    // one, and throwing from a coroutine ends it, so polling stops until
                    // StartConnection is called again.
                    throw new Exception("Connection Error!");
                }
            }
        }

        /// <summary>
        /// Runs once per request: it sends the request, copies the body, disposes the request, then
        /// parses and distributes the values. The parse runs even when the request failed.
        /// </summary>
        private IEnumerator Ask_Data(UnityWebRequest www) {
            yield return www.SendWebRequest();
            // On error jsonData is left as it was, so the parse below reuses the previous
            // response, or whatever jsonData held before any response arrived.
            if (www.error == null) {
                jsonData = www.downloadHandler.text;
            }
            // The body text has already been copied into jsonData, so the request can be released
            // before parsing.
            www.Dispose();

            // N is the root node; each section below indexes it by a top-level key: truck, game,
            // trailer, job or navigation.
            var N = JSONNode.Parse(jsonData);
        
            //User or game truck pedals position
            try {
                // Pedal values are assigned from the node directly, through SimpleJSON's implicit
                // conversion to the target's type. The same six keys are read again as text in the
                // truck section.
                U_gas_pedal.value = N["truck"]["userThrottle"];
                U_break_pedal.value = N["truck"]["userBrake"];
                U_Cluch_pedal.value = N["truck"]["userClutch"];

                G_gas_pedal.value = N["truck"]["gameThrottle"];
                G_break_pedal.value = N["truck"]["gameBrake"];
                G_Cluch_pedal.value = N["truck"]["gameClutch"];
            }catch{
                Debug.LogError("Pedals error");
            }


            //Game Values
            try {
                Game_IsConnected = N["game"]["connected"].ToString();
                Game_paused = N["game"]["paused"].ToString();
                // Unlike the other game values, time and nextRestStopTime are assigned without
                // ToString, so they go through the implicit conversion for the field's declared
                // type.
                Game_time = N["game"]["time"];
                Game_timeScale = N["game"]["timeScale"].ToString();
                Game_nextRestStopTime = N["game"]["nextRestStopTime"];
                Game_version = N["game"]["version"].ToString();
                Game_telemetryPluginVersion = N["game"]["telemetryPluginVersion"].ToString();
                Game_gameName = N["game"]["gameName"].ToString();
            }catch{
                Debug.LogError("Game Values error");
            }

        
            //Truck Values
            try {
                // Every truck value is stored as the text that ToString returns for its node; none
                // is converted to a number here.
                Truck_id = N["truck"]["id"].ToString();
                Truck_make = N["truck"]["make"].ToString();
                Truck_model = N["truck"]["model"].ToString();
                Truck_speed = N["truck"]["speed"].ToString();
                Truck_cruiseControlSpeed = N["truck"]["cruiseControlSpeed"].ToString();
                Truck_cruiseControlOn = N["truck"]["cruiseControlOn"].ToString();
                Truck_Odometer = N["truck"]["odometer"].ToString();
                Truck_gear = N["truck"]["gear"].ToString();
                Truck_displayedGear = N["truck"]["displayedGear"].ToString();
                Truck_forwardGears = N["truck"]["forwardGears"].ToString();
                Truck_reverseGears = N["truck"]["reverseGears"].ToString();
                Truck_shifterType = N["truck"]["shifterType"].ToString();
                Truck_engineRpm = N["truck"]["engineRpm"].ToString();
                Truck_engineRpmMax = N["truck"]["engineRpmMax"].ToString();
                Truck_fuel = N["truck"]["fuel"].ToString();
                Truck_fuelCapacity = N["truck"]["fuelCapacity"].ToString();
                Truck_fuelAverageConsumption = N["truck"]["fuelAverageConsumption"].ToString();
                Truck_fuelWarningFactor = N["truck"]["fuelWarningFactor"].ToString();
                Truck_fuelWarningOn = N["truck"]["fuelWarningOn"].ToString();
                Truck_wearEngine = N["truck"]["wearEngine"].ToString();
                Truck_wearTransmission = N["truck"]["wearTransmission"].ToString();
                Truck_wearCabin = N["truck"]["wearCabin"].ToString();
                Truck_wearChassis = N["truck"]["wearChassis"].ToString();
                Truck_wearWheels = N["truck"]["wearWheels"].ToString();
                Truck_userSteer = N["truck"]["userSteer"].ToString();
                Truck_userThrottle = N["truck"]["userThrottle"].ToString();
                Truck_userBrake = N["truck"]["userBrake"].ToString();
                Truck_userClutch = N["truck"]["userClutch"].ToString();
                Truck_gameSteer = N["truck"]["gameSteer"].ToString();
                Truck_gameThrottle = N["truck"]["gameThrottle"].ToString();
                Truck_gameBrake = N["truck"]["gameBrake"].ToString();
                Truck_gameClutch = N["truck"]["gameClutch"].ToString();
                Truck_shifterSlot = N["truck"]["shifterSlot"].ToString();
                Truck_engineOn = N["truck"]["engineOn"].ToString();
                Truck_electricOn = N["truck"]["electricOn"].ToString();
                Truck_wipersOn = N["truck"]["wipersOn"].ToString();
                Truck_retarderBrake = N["truck"]["retarderBrake"].ToString();
                Truck_retarderStepCount = N["truck"]["retarderStepCount"].ToString();
                Truck_parkBrakeOn = N["truck"]["parkBrakeOn"].ToString();
                Truck_motorBrakeOn = N["truck"]["motorBrakeOn"].ToString();
                Truck_brakeTemperature = N["truck"]["brakeTemperature"].ToString();
                Truck_adblue = N["truck"]["adblue"].ToString();
                Truck_adblueCapacity = N["truck"]["adblueCapacity"].ToString();
                Truck_adblueAverageConsumption = N["truck"]["adblueAverageConsumption"].ToString();
                Truck_adblueWarningOn = N["truck"]["adblueWarningOn"].ToString();
                Truck_airPressure = N["truck"]["airPressure"].ToString();
                Truck_airPressureWarningOn = N["truck"]["airPressureWarningOn"].ToString();
                Truck_airPressureWarningValue = N["truck"]["airPressureWarningValue"].ToString();
                Truck_airPressureEmergencyOn = N["truck"]["airPressureEmergencyOn"].ToString();
                Truck_airPressureEmergencyValue = N["truck"]["airPressureEmergencyValue"].ToString();
                Truck_oilTemperature = N["truck"]["oilTemperature"].ToString();
                Truck_oilPressure = N["truck"]["oilPressure"].ToString();
                Truck_oilPressureWarningOn = N["truck"]["oilPressureWarningOn"].ToString();
                Truck_oilPressureWarningValue = N["truck"]["oilPressureWarningValue"].ToString();
                Truck_waterTemperature = N["truck"]["waterTemperature"].ToString();
                Truck_waterTemperatureWarningOn = N["truck"]["waterTemperatureWarningOn"].ToString();
                Truck_waterTemperatureWarningValue = N["truck"]["waterTemperatureWarningValue"].ToString();
                Truck_batteryVoltage = N["truck"]["batteryVoltage"].ToString();
                Truck_batteryVoltageWarningOn = N["truck"]["batteryVoltageWarningOn"].ToString();
                Truck_batteryVoltageWarningValue = N["truck"]["batteryVoltageWarningValue"].ToString();
                Truck_lightsDashboardValue = N["truck"]["lightsDashboardValue"].ToString();
                Truck_lightsDashboardOn = N["truck"]["lightsDashboardOn"].ToString();
                Truck_blinkerLeftActive = N["truck"]["blinkerLeftActive"].ToString();
                Truck_blinkerRightActive = N["truck"]["blinkerRightActive"].ToString();
                Truck_blinkerLeftOn = N["truck"]["blinkerLeftOn"].ToString();
                Truck_blinkerRightOn = N["truck"]["blinkerRightOn"].ToString();
                Truck_lightsParkingOn = N["truck"]["lightsParkingOn"].ToString();
                Truck_lightsBeamLowOn = N["truck"]["lightsBeamLowOn"].ToString();
                Truck_lightsBeamHighOn = N["truck"]["lightsBeamHighOn"].ToString();
                Truck_lightsAuxFrontOn = N["truck"]["lightsAuxFrontOn"].ToString();
                Truck_lightsAuxRoofOn = N["truck"]["lightsAuxRoofOn"].ToString();
                Truck_lightsBeaconOn = N["truck"]["lightsBeaconOn"].ToString();
                Truck_lightsBrakeOn = N["truck"]["lightsBrakeOn"].ToString();
                Truck_lightsReverseOn = N["truck"]["lightsReverseOn"].ToString();
            }catch{
                Debug.LogError("Truck Values error");
            }

        
            //Trailer Values
            try {
                Trailer_Attached = N["trailer"]["attached"].ToString();
                Trailer_Id = N["trailer"]["id"].ToString();
                Trailer_Mass = N["trailer"]["mass"].ToString();
                Trailer_Name = N["trailer"]["name"].ToString();
                Trailer_Wear = N["trailer"]["wear"].ToString();
                // Pitch and roll sit one level deeper, under the placement object.
                Trailer_Pitch = N["trailer"]["placement"]["pitch"].ToString();
                Trailer_Roll = N["trailer"]["placement"]["roll"].ToString();
            }catch{
                Debug.LogError("Trailer Values error");
            }

        
            //Job Data
            try {
                Job_income = N["job"]["income"].ToString();
                // deadlineTime and remainingTime are assigned without ToString, unlike the other
                // job values.
                Job_deadlineTime = N["job"]["deadlineTime"];
                Job_remainingTime = N["job"]["remainingTime"];
                Job_sourceCity = N["job"]["sourceCity"].ToString();
                Job_sourceCompany = N["job"]["sourceCompany"].ToString();
                Job_destinationCity = N["job"]["destinationCity"].ToString();
                Job_destinationCompany = N["job"]["destinationCompany"].ToString();
            }catch{
                Debug.LogError("Job Values error");
            }

            //Navigation values
            try {
                // estimatedTime is also assigned without ToString, unlike the distance and speed
                // limit below it.
                Nav_estimatedTime = N["navigation"]["estimatedTime"];
                Nav_estimatedDistance = N["navigation"]["estimatedDistance"].ToString();
                Nav_speedLimit = N["navigation"]["speedLimit"].ToString();
            }catch{
                Debug.LogError("Navigation error");
            }
        }
    }
}
