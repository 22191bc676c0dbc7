/*
 * Turns a speed into a needle angle from 115.5° to -99°, clamped to the given range, and applies
 * it to the instance stored in Start.
 */
using UnityEngine;


public class MANtga_Speed : MonoBehaviour
{
    public static MANtga_Speed SpeedCalculator;
    public static float Speed_MinAngle = 115.5f;
    public static float Speed_MaxAngle = -99f;


    // Start is called before the first frame update
    void Start()
    {
        SpeedCalculator = this;
    }

    public static void showSpeed(float speed, float min, float max)
    {
        // Halfway, for example 50 on 0..100, gives t 0.5 and an angle of 8.25°.
        var angle = Mathf.Lerp(Speed_MinAngle, Speed_MaxAngle, Mathf.InverseLerp(min, max, speed));
        SpeedCalculator.transform.eulerAngles = new Vector3(0, 0, angle);
    }
}
