/*
 * Start saves this object as the fuel needle, and the static showFuel turns it about Z between 45
 * degrees at min and -45 degrees at max.
 */
using UnityEngine;

public class Scania4s_Fuel : MonoBehaviour
{
    public static float Fuel_MinAngle = 45f;
    public static float Fuel_MaxAngle = -45f;

    public static Scania4s_Fuel FuelCalculator;

    private void Start()
    {
        FuelCalculator = this;
    }

    private void Update()
    {
    }

    public static void showFuel(float fuel, float min, float max)
    {
        // Given a 0 to 600 range, 300 gives t = 0.5 and 0 degrees; an empty tank stays at 45.
        float angle = Mathf.Lerp(Fuel_MinAngle, Fuel_MaxAngle, Mathf.InverseLerp(min, max, fuel));
        FuelCalculator.transform.eulerAngles = new Vector3(0.0f, 0.0f, angle);
    }
}
