/*
 * Maps road speed onto a needle angle from 122° to -125° on the instance registered in Start.
 */
using UnityEngine;

public class DafXF_Speed : MonoBehaviour
{
    public static float Speed_MinAngle = 122f;
    public static float Speed_MaxAngle = -125f;

    public static DafXF_Speed SpeedCalculator;
    // Use this for initialization
    void Start()
    {
        SpeedCalculator = this;
    }

    // Update is called once per frame
    void Update()
    {
    }
    public static void showSpeed(float speed , float min , float max)
    {

        // In 0..160, a speed of 80 gives t 0.5 and an angle of -1.5°; negative speeds clamp to
        // 122°.
        float angle = Mathf.Lerp(Speed_MinAngle, Speed_MaxAngle, Mathf.InverseLerp(min, max, speed));
        SpeedCalculator.transform.eulerAngles = new Vector3(0, 0, angle);
    }
}
