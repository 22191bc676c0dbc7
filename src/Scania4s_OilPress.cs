/*
 * Start stores this instance, and showOil turns it about Z so that min maps to 45 degrees and max
 * to -45, in a straight line.
 */
using UnityEngine;

public class Scania4s_OilPress : MonoBehaviour
{
    public static float Oil_MinAngle = 45f;
    public static float Oil_MaxAngle = -45f;

    public static Scania4s_OilPress OilCalculator;

    private void Start()
    {
        OilCalculator = this;
    }

    private void Update()
    {
    }

    public static void showOil(float oil, float min, float max)
    {
        // With the 0 to 100 range, a reading of 25 gives t = 0.25 and 45 - 22.5 = 22.5 degrees.
        float angle = Mathf.Lerp(Oil_MinAngle, Oil_MaxAngle, Mathf.InverseLerp(min, max, oil));
        OilCalculator.transform.eulerAngles = new Vector3(0.0f, 0.0f, angle);
    }
}
