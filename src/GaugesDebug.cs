/*
 * Debug spinner: each frame turns all eight gauge objects by the slider's value in degrees.
 */
using UnityEngine;
using UnityEngine.UI;

public class GaugesDebug : MonoBehaviour
{
    public Slider Gauges;
    public GameObject RPM, TACHO, Fuel, exhaust, Coolant, Oil, Air1, Air2;

    void Update()
    {
        //Rotate to IN value
        RPM.transform.Rotate(0, 0, Gauges.value);
        TACHO.transform.Rotate(0, 0, Gauges.value);
        Fuel.transform.Rotate(0, 0, Gauges.value);
        exhaust.transform.Rotate(0, 0, Gauges.value);
        Coolant.transform.Rotate(0, 0, Gauges.value);
        Oil.transform.Rotate(0, 0, Gauges.value);
        Air1.transform.Rotate(0, 0, Gauges.value);
        Air2.transform.Rotate(0, 0, Gauges.value);
    }
}
