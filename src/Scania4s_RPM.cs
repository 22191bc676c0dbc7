/*
 * The static showRPM turns the instance saved in Start about Z, from 121 degrees at min to -120
 * degrees at max.
 */
using UnityEngine;

public class Scania4s_RPM : MonoBehaviour
{
    public static float RPM_MinAngle = 121f;
    public static float RPM_MaxAngle = -120f;

    public static Scania4s_RPM RPMCalculator;

    private void Start()
    {
        RPMCalculator = this;
    }

    private void Update()
    {
    }

    public static void showRPM(float rpm, float min, float max)
    {
        // Over 0 to 3000, 1500 gives t = 0.5 and 121 - 120.5 = 0.5 degrees; readings beyond 3000
        // stay at -120.
        float angle = Mathf.Lerp(RPM_MinAngle, RPM_MaxAngle, Mathf.InverseLerp(min, max, rpm));
        RPMCalculator.transform.eulerAngles = new Vector3(0.0f, 0.0f, angle);
    }
}
