using UnityEngine;

public class Piterbilt_Exhaust : MonoBehaviour
{
    // Start is called before the first frame update

    public static float Exhaust_MinAngle = 93f;
    public static float Exhaust_MaxAngle = -91f;


    public static Piterbilt_Exhaust ExhaustCalculator;
    void Start()
    {
        ExhaustCalculator = this;


    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void showExhaust(float exhaust, float min, float max)
    {
        // Sweeps 93° to -91°; halfway through the range gives 1°. Values outside the range clamp
        // to the ends.
        var angle = Mathf.Lerp(Exhaust_MinAngle, Exhaust_MaxAngle, Mathf.InverseLerp(min, max, exhaust));
        ExhaustCalculator.transform.eulerAngles = new Vector3(0, 0, angle);
    }
}
