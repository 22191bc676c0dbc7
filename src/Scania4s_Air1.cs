/*
 * Turns this object into a needle. Start stores the instance in a static field, and the static
 * showAir1 turns it about Z from 45 to -45 degrees across min to max.
 */
using UnityEngine;

public class Scania4s_Air1 : MonoBehaviour
{
    public static float Air1_MinAngle = 45f;
    public static float Air1_MaxAngle = -45f;

    public static Scania4s_Air1 Air1Calculator;

    private void Start()
    {
        Air1Calculator = this;
    }

    private void Update()
    {
    }

    public static void showAir1(float air1, float min, float max)
    {
        // InverseLerp clamps to 0–1, so with a range of 0 to 150 a reading of 75 gives 0 degrees
        // and 200 stays at -45.
        float angle = Mathf.Lerp(Air1_MinAngle, Air1_MaxAngle, Mathf.InverseLerp(min, max, air1));
        Air1Calculator.transform.eulerAngles = new Vector3(0.0f, 0.0f, angle);
    }
}
