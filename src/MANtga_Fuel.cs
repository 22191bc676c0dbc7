/*
 * Rotates the fuel needle from the fuel level through the static instance that Start stores; the
 * controller passes the tank capacity as max.
 */
using UnityEngine;

public class MANtga_Fuel : MonoBehaviour
{
    public static float Fuel_MinAngle = 129f;
    public static float Fuel_MaxAngle = 50f;
    public static MANtga_Fuel FuelCalculator;

    // Use this for initialization
    void Start()
    {
        FuelCalculator = this;

    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void showFuel(float fuel, float min, float max)
    {
        // Example: 200 of a 400 capacity gives t = 0.5 and an angle of 89.5°; a capacity of 0
        // makes InverseLerp return 0, so the angle stays at 129°.
        float FuelRotation = Mathf.Lerp(Fuel_MinAngle, Fuel_MaxAngle, Mathf.InverseLerp(min, max, fuel));
        
        FuelCalculator.transform.eulerAngles = new Vector3(0, 0, FuelRotation);

    }
}
