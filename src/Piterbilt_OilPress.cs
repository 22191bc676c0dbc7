using UnityEngine;

public class Piterbilt_OilPress : MonoBehaviour
{
    // Start is called before the first frame update

    public static float Oil_MinAngle = 110f;
    public static float Oil_MaxAngle = -110f;


    public static Piterbilt_OilPress OilCalculator;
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
        // Sweeps 110° to -110°; 50 of 0..100 gives 0°. Values outside the range clamp.
        var angle = Mathf.Lerp(Oil_MinAngle, Oil_MaxAngle, Mathf.InverseLerp(min, max, oil));
        OilCalculator.transform.eulerAngles = new Vector3(0, 0, angle);
    }
}
