/*
 * Maps a coolant temperature onto a needle angle and rotates the one instance stored by Start, so
 * Start must run before showCoolant.
 */
using UnityEngine;

public class DafXF_Coolant : MonoBehaviour
{
    public static float Coolant_MinAngle = 123f;
    public static float Coolant_MaxAngle = 53f;

    public static DafXF_Coolant CoolantCalculator;
    // Use this for initialization
    void Start()
    {
        CoolantCalculator = this;
    }

    // Update is called once per frame
    void Update()
    {
    }
    public static void showCoolant(float coolant, float min, float max)
    {

        // InverseLerp clamps to 0..1: 60 in 0..120 gives 0.5, so the angle is 88°; anything past
        // max pins at 53°.
        float angle = Mathf.Lerp(Coolant_MinAngle, Coolant_MaxAngle, Mathf.InverseLerp(min, max, coolant));
        CoolantCalculator.transform.eulerAngles = new Vector3(0, 0, angle);
    }
}
