/*
 * The static showCoolant turns the instance saved in Start about Z, sweeping from 45 degrees at
 * min to -45 at max.
 */
using UnityEngine;

public class Scania4s_Coolant : MonoBehaviour
{
    public static float Coolant_MinAngle = 45f;
    public static float Coolant_MaxAngle = -45f;

    public static Scania4s_Coolant CoolantCalculator;

    private void Start()
    {
        CoolantCalculator = this;
    }

    private void Update()
    {
    }

    public static void showCoolant(float coolant, float min, float max)
    {
        // With a 0 to 120 range, a reading of 60 lands at t = 0.5 and 0 degrees; below 0 it stays
        // at 45.
        float angle = Mathf.Lerp(Coolant_MinAngle, Coolant_MaxAngle, Mathf.InverseLerp(min, max, coolant));
        CoolantCalculator.transform.eulerAngles = new Vector3(0.0f, 0.0f, angle);
    }
}
