using UnityEngine;

public class Scania2009_Fuel : MonoBehaviour
{
    // Start is called before the first frame update

    public static float Fuel_MinAngle = 60f;
    public static float Fuel_MaxAngle = -60f;

    public static Scania2009_Fuel FuelCalculator;
    void Start()
    {
        FuelCalculator = this;

    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void showFuel(float fuel, float min, float max)
    {
        // Sweeps 60° to -60°; a quarter tank gives 30°. Values outside the range clamp.
        var angle = Mathf.Lerp(Fuel_MinAngle, Fuel_MaxAngle, Mathf.InverseLerp(min, max, fuel));
        FuelCalculator.transform.eulerAngles = new Vector3(0, 0, angle);
    }
}
