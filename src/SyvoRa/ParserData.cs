/*
 * Holds game, server and truck state as public fields of a Unity component with no methods, so
 * code that uses it reads and writes the fields directly. Apart from the toolbar indices, the
 * slider and Text references and the coroutine slot, every value is a string, flags and counters
 * included, so each reader must parse numbers and compare flag text itself. Grouping comes only
 * from name prefixes and Inspector headers; no field is derived from another.
 */
using System.Runtime;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MaterialUI;
using WebSocketSharp;
using SimpleJSON;

namespace SyvoRa
{
    public class ParserData : MonoBehaviour
    {
        /// <summary>
        /// HideInInspector applies to this one declaration only; toolbar2 and Current_Tab below
        /// still appear in the Inspector.
        /// </summary>
        [HideInInspector]
        public int toolbar1;
        public int toolbar2;
        public string Current_Tab;
        /// <summary>
        /// Typed as IEnumerator, the form Unity coroutines take; this class never assigns or starts
        /// it.
        /// </summary>
        public IEnumerator Connection_Delay;

        /// <summary>
        /// The three U_ and three G_ pedal sliders are references that stay null until set in the
        /// Inspector or by code, and this class never changes their values.
        /// </summary>
        [Header("| MISC |")]
        public Slider U_gas_pedal;
        public Slider U_break_pedal;
        public Slider U_Cluch_pedal;
        public Slider G_gas_pedal;
        public Slider G_break_pedal;
        public Slider G_Cluch_pedal;

        /// <summary>
        /// Game values are kept as text, so a check on Game_paused or Game_IsConnected is a string
        /// comparison, not a bool test.
        /// </summary>
        [Header("| Client |")]
        public string Game_IsConnected;
        public string Game_gameName;
        public string Game_paused;
        public string Game_time;
        public string Game_timeScale;
        public string Game_nextRestStopTime;
        public string Game_version;
        public string Game_telemetryPluginVersion;

        /// <summary>
        /// The address and port live in UI Text components rather than strings, so their values are
        /// whatever those labels display.
        /// </summary>
        [Header("| Server |")]
        public Text Server_IP_link;
        public Text Server_PORT_link;
        public string ServerLink;
        /// <summary>
        /// Raw JSON stored as one string; this class neither parses it nor copies it into the
        /// fields below.
        /// </summary>
        public string jsonData;
        
        //Truck Parameters
        public string Truck_id;
        /// <summary>
        /// Numeric fields must parse as floats written with a dot, or the display scripts skip the
        /// rest of their frame.
        /// </summary>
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
        /// <summary>
        /// The retarder level is text, so a step such as "2" must be compared as a string or parsed
        /// before any arithmetic.
        /// </summary>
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

        //Trailer Parameters
        public string Trailer_Attached;
        /// <summary>
        /// Trailer, job and navigation values continue the same all-string layout and are grouped
        /// only by name prefix.
        /// </summary>
        public string Trailer_Id;
        public string Trailer_Name;
        public string Trailer_Mass;
        public string Trailer_Wear;
        public string Trailer_Pitch;
        public string Trailer_Roll;

        //Job Parameters
        public string Job_income;
        public string Job_deadlineTime;
        public string Job_remainingTime;
        public string Job_sourceCity;
        public string Job_sourceCompany;
        public string Job_destinationCity;
        public string Job_destinationCompany;

        //Navigation parameter
        public string Nav_estimatedTime;
        public string Nav_estimatedDistance;
        public string Nav_speedLimit;
    }
}
