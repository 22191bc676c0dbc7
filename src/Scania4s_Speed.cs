/*
 * Start keeps this object as the speed needle, and showSpeed turns it about Z across a 260-degree
 * sweep from 130 at min to -130 at max.
 */
using UnityEngine;

public class Scania4s_Speed : MonoBehaviour
{
    public static float Speed_MinAngle = 130f;
    public static float Speed_MaxAngle = -130f;

    public static Scania4s_Speed SpeedCalculator;

    private void Start()
    {
        SpeedCalculator = this;
    }

    private void Update()
    {
    }

    public static void showSpeed(float speed, float min, float max)
    {
        // Over a 0 to 140 range, 70 lands on 0 degrees and 140 on -130.
        float angle = Mathf.Lerp(Speed_MinAngle, Speed_MaxAngle, Mathf.InverseLerp(min, max, speed));
        SpeedCalculator.transform.eulerAngles = new Vector3(0.0f, 0.0f, angle);
    }
}
