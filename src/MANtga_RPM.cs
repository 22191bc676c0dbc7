using UnityEngine;


public class MANtga_RPM : MonoBehaviour
{
    public static MANtga_RPM RPMCalculator;
    public static float RPM_MinAngle = 115.5f;
    public static float RPM_MaxAngle = -117.5f;

    // Start is called before the first frame update
    void Start()
    {
        // Set once on Start. showRPM needs this before it is called, and with several instances
        // the last one started wins.
        RPMCalculator = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void showRPM(float rpm, float min, float max)
    {
        // Maps rpm over min..max onto 115.5° to -117.5°, clamped at both ends; 1500 of 0..3000
        // gives -1°.
        var angle = Mathf.Lerp(RPM_MinAngle, RPM_MaxAngle, Mathf.InverseLerp(min, max, rpm));
        RPMCalculator.transform.eulerAngles = new Vector3(0, 0, angle);
    }
}
