using UnityEngine;


public class Scania2009_AvgFuelCons : MonoBehaviour
{
    // Start is called before the first frame update

    public static float FuelCons_MinAngle = 63f;
    public static float FuelCons_MaxAngle = -63f;

    public static Scania2009_AvgFuelCons FuelConsCalculator;
    void Start()
    {
        FuelConsCalculator = this;


    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void showFuelCons(float FuelCons, float min, float max)
    {
        // Sweeps 63° to -63° over 0..1 in the controller; 0.5 gives 0°.
        var angle = Mathf.Lerp(FuelCons_MinAngle, FuelCons_MaxAngle, Mathf.InverseLerp(min, max, FuelCons));
        FuelConsCalculator.transform.eulerAngles = new Vector3(0, 0, angle);
    }
}
