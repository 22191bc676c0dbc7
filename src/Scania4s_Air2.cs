/*
 * Start records this instance, and the static showAir2 then turns it about Z, moving linearly from
 * 45 degrees at min to -45 degrees at max.
 */
using UnityEngine;

public class Scania4s_Air2 : MonoBehaviour
{
    public static float Air2_MinAngle = 45f;
    public static float Air2_MaxAngle = -45f;

    public static Scania4s_Air2 Air2Calculator;

    private void Start()
    {
        Air2Calculator = this;
    }

    private void Update()
    {
    }

    public static void showAir2(float air2, float min, float max)
    {
        // Out-of-range readings pin to an end because InverseLerp clamps; over 0 to 150, a reading
        // of 37.5 gives 22.5 degrees.
        float angle = Mathf.Lerp(Air2_MinAngle, Air2_MaxAngle, Mathf.InverseLerp(min, max, air2));
        Air2Calculator.transform.eulerAngles = new Vector3(0.0f, 0.0f, angle);
    }
}
