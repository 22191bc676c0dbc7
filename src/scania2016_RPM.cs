/*
 * Start saves this object as the needle. The static showRPM turns it about Z from 140 degrees at
 * min to -130 degrees at max.
 */
using UnityEngine;

public class scania2016_RPM : MonoBehaviour
{
    public static float RPM_MinAngle = 140f;
    public static float RPM_MaxAngle = -130f;

    public static scania2016_RPM RPMCalculator;

    private void Start()
    {
        RPMCalculator = this;
    }

    private void Update()
    {
    }

    public static void showRPM(float rpm, float min, float max)
    {
        // With the controller's 0 to 3000 range, 1500 gives t = 0.5 and 140 - 135 = 5 degrees;
        // 3000 and above stay at -130.
        float angle = Mathf.Lerp(RPM_MinAngle, RPM_MaxAngle, Mathf.InverseLerp(min, max, rpm));
        RPMCalculator.transform.eulerAngles = new Vector3(0.0f, 0.0f, angle);
    }
}
