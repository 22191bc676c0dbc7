using UnityEngine;

public class Scania2009_OilPress : MonoBehaviour
{
    // Start is called before the first frame update

    public static float Oil_MinAngle = 60f;
    public static float Oil_MaxAngle = -60f;

    public static Scania2009_OilPress OilCalculator;
    void Start()
    {
        OilCalculator = this;


    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void showOil(float oil, float min, float max)
    {
        // Sweeps 60° to -60°; 25 of 0..100 gives 30°. Values outside the range clamp.
        var angle = Mathf.Lerp(Oil_MinAngle, Oil_MaxAngle, Mathf.InverseLerp(min, max, oil));
        OilCalculator.transform.eulerAngles = new Vector3(0, 0, angle);
    }
}
