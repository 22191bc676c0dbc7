/*
 * Start records the instance, and the static showSpeed turns it about Z over a 270-degree sweep,
 * running from 140 degrees at min to -130 at max.
 */
using UnityEngine;

public class scania2016_Speed : MonoBehaviour
{
    public static float Speed_MinAngle = 140f;
    public static float Speed_MaxAngle = -130f;

    public static scania2016_Speed SpeedCalculator;

    private void Start()
    {
        SpeedCalculator = this;
    }

    private void Update()
    {
    }

    public static void showSpeed(float speed, float min, float max)
    {
        // With the 0 to 135 range, a speed of 67.5 lands on 5 degrees and 135 or more pins at
        // -130.
        float angle = Mathf.Lerp(Speed_MinAngle, Speed_MaxAngle, Mathf.InverseLerp(min, max, speed));
        SpeedCalculator.transform.eulerAngles = new Vector3(0.0f, 0.0f, angle);
    }
}
