using UnityEngine;
using TMPro;

public class Piterbilt_Speed : MonoBehaviour
{
    // Start is called before the first frame update

    public static float Speed_MinAngle = 120f;
    public static float Speed_MaxAngle = -121f;

    public static Piterbilt_Speed SpeedCalculator;
    

    void Start()
    {
        SpeedCalculator = this;


    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void showSpeed(float speed, float min, float max)
    {
        // Sweeps 120° to -121°; 67.5 of 0..135 gives -0.5°. Values outside the range clamp.
        var angle = Mathf.Lerp(Speed_MinAngle, Speed_MaxAngle, Mathf.InverseLerp(min, max, speed));
        SpeedCalculator.transform.eulerAngles = new Vector3(0, 0, angle);
    }
}
