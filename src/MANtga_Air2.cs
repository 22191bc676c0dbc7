/*
 * Rotates the second air needle the same way, through the static instance that Start stores; until
 * Start has run that reference is null.
 */
using UnityEngine;

public class MANtga_Air2 : MonoBehaviour
{
    public static float Air2_MinAngle = 129f;
    public static float Air2_MaxAngle = 50f;
    public static MANtga_Air2 Air2Calculator;

    // Use this for initialization
    void Start()
    {
        Air2Calculator = this;

    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void showAir2(float air2, float min, float max)
    {
        // Clamped mapping: min gives 129°, max gives 50°, and anything outside the range sticks at
        // the nearer end; 135 or more gives exactly 50°.
        float Air2Rotation = Mathf.Lerp(Air2_MinAngle, Air2_MaxAngle, Mathf.InverseLerp(min, max, air2));
        
        Air2Calculator.transform.eulerAngles = new Vector3(0, 0, Air2Rotation);

    }
}
