using UnityEngine;

public class Piterbilt_Fuel : MonoBehaviour
{
    // Start is called before the first frame update

    public static float Fuel_MinAngle = 93f;
    public static float Fuel_MaxAngle = -91f;


    public static Piterbilt_Fuel FuelCalculator;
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
        // Sweeps 93° to -91°; a half tank gives 1°. Values outside the range clamp to the ends.
        var angle = Mathf.Lerp(Fuel_MinAngle, Fuel_MaxAngle, Mathf.InverseLerp(min, max, fuel));
        FuelCalculator.transform.eulerAngles = new Vector3(0, 0, angle);
    }
}
