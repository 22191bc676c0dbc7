/*
 * Rotates the coolant needle from a temperature value through the static instance that Start
 * stores; the controller passes a 0..135 range.
 */
using UnityEngine;

public class MANtga_Coolant : MonoBehaviour
{
    public static float Coolant_MinAngle = 129f;
    public static float Coolant_MaxAngle = 50f;
    public static MANtga_Coolant CoolantCalculator;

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
        // Example with 0..135: a reading of 90 gives t of about 0.667 and an angle of about 76.3°,
        // between 129° at min and 50° at max.
        float CoolantRotation = Mathf.Lerp(Coolant_MinAngle, Coolant_MaxAngle, Mathf.InverseLerp(min, max, coolant));
        
        CoolantCalculator.transform.eulerAngles = new Vector3(0, 0, CoolantRotation);

    }
}
