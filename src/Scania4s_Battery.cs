/*
 * Acts as a needle whose static showBattery sets its Z rotation, mapping the reading from min to
 * max onto 45 down to -45 degrees.
 */
using UnityEngine;

public class Scania4s_Battery : MonoBehaviour
{
    public static float Battery_MinAngle = 45f;
    public static float Battery_MaxAngle = -45f;

    public static Scania4s_Battery BatteryCalculator;

    private void Start()
    {
        BatteryCalculator = this;
    }

    private void Update()
    {
    }

    public static void showBattery(float Battery, float min, float max)
    {
        // With the -50 to 50 range the controller passes, 25 gives t = 0.75 and an angle of 45 -
        // 0.75 × 90 = -22.5.
        float angle = Mathf.Lerp(Battery_MinAngle, Battery_MaxAngle, Mathf.InverseLerp(min, max, Battery));
        BatteryCalculator.transform.eulerAngles = new Vector3(0.0f, 0.0f, angle);
    }
}
