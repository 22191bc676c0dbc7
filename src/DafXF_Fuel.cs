/*
 * Maps the fuel level onto a needle angle between -53° and -125° and rotates the instance
 * registered in Start.
 */
using UnityEngine;

public class DafXF_Fuel : MonoBehaviour
{
    public static float Fuel_MinAngle= -53f;
    public static float Fuel_MaxAngle= -125f;

    public static DafXF_Fuel FuelCalculator;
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

        // With max 400, fuel 200 gives t 0.5 and an angle of -89°; t is clamped to 0..1.
        float angle = Mathf.Lerp(Fuel_MinAngle, Fuel_MaxAngle, Mathf.InverseLerp(min, max, fuel));
        FuelCalculator.transform.eulerAngles = new Vector3(0, 0, angle);
    }
}
