using UnityEngine;

public class Piterbilt_Coolant : MonoBehaviour
{
    // Start is called before the first frame update

    public static float Coolant_MinAngle = 114f;
    public static float Coolant_MaxAngle = -111f;


    public static Piterbilt_Coolant CoolantCalculator;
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
        // Sweeps 114° to -111°; 150 of 0..300 gives 1.5°. Values outside the range clamp to the
        // end stops.
        var angle = Mathf.Lerp(Coolant_MinAngle, Coolant_MaxAngle, Mathf.InverseLerp(min, max, coolant));
        CoolantCalculator.transform.eulerAngles = new Vector3(0, 0, angle);
    }
}
