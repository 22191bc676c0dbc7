/*
 * Maps engine speed onto a needle angle from 126° to -126° on the instance registered in Start.
 */
using UnityEngine;
public class DafXF_RPM : MonoBehaviour
{
    public static float RPM_MinAngle = 126f;
    public static float RPM_MaxAngle = -126f;

    public static DafXF_RPM RPMCalculator;
    // Use this for initialization
    void Start()
    {
        RPMCalculator = this;
    }

    // Update is called once per frame
    void Update()
    {
    }
    public static void showRPM(float rpm , float min , float max)
    {

        // In 0..2500, 1250 rpm gives t 0.5 and an angle of 0°; anything above 2500 pins at -126°.
        float angle = Mathf.Lerp(RPM_MinAngle, RPM_MaxAngle, Mathf.InverseLerp(min, max, rpm));
        RPMCalculator.transform.eulerAngles = new Vector3(0, 0, angle);
    }
}
