using UnityEngine;
using TMPro;

public class Scania2009_Coolant : MonoBehaviour
{
    // Start is called before the first frame update

    public static float Coolant_MinAngle = 63f;
    public static float Coolant_MaxAngle = -63f;

    public static Scania2009_Coolant CoolantCalculator;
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
        // Sweeps 63° to -63°; 50 of 0..100 gives 0°. Values outside the range clamp.
        var angle = Mathf.Lerp(Coolant_MinAngle, Coolant_MaxAngle, Mathf.InverseLerp(min, max, coolant));
        CoolantCalculator.transform.eulerAngles = new Vector3(0, 0, angle);
    }
}
