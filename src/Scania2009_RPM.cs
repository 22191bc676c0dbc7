using UnityEngine;


public class Scania2009_RPM : MonoBehaviour
{
    // Start is called before the first frame update

    public static float RPM_MinAngle = 119f;
    public static float RPM_MaxAngle = -119f;

    public static Scania2009_RPM RPMCalculator;
    void Start()
    {
        RPMCalculator = this;


    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void showRPM(float rpm, float min, float max)
    {
        // Sweeps 119° to -119°; 1500 of 0..3000 gives 0°. Values outside the range clamp.
        var angle =  Mathf.Lerp(RPM_MinAngle, RPM_MaxAngle, Mathf.InverseLerp(min, max, rpm));
        RPMCalculator.transform.eulerAngles = new Vector3(0, 0, angle);
    }
}
