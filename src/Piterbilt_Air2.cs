using UnityEngine;

public class Piterbilt_Air2 : MonoBehaviour
{
    // Start is called before the first frame update

    public static float Air2_MinAngle = 110f;
    public static float Air2_MaxAngle = -110f;


    public static Piterbilt_Air2 Air2Calculator;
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
        // Sweeps 110° to -110°, and the middle of the range is 0°. Values outside the range clamp
        // to the ends.
        var angle = Mathf.Lerp(Air2_MinAngle, Air2_MaxAngle, Mathf.InverseLerp(min, max, air2));
        Air2Calculator.transform.eulerAngles = new Vector3(0, 0, angle);
    }
}
