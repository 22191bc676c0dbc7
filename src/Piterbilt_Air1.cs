using UnityEngine;

public class Piterbilt_Air1 : MonoBehaviour
{
    // Start is called before the first frame update

    public static float Air1_MinAngle = 110f;
    public static float Air1_MaxAngle = -110f;

    public static Piterbilt_Air1 Air1Calculator;
    void Start()
    {
        Air1Calculator = this;


    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void showAir1(float air1, float min, float max)
    {
        // Sweeps 110° to -110°, and the middle of the range points straight up at 0°. Values
        // outside the range clamp to the ends.
        var angle = Mathf.Lerp(Air1_MinAngle, Air1_MaxAngle, Mathf.InverseLerp(min, max, air1));
        Air1Calculator.transform.eulerAngles = new Vector3(0, 0, angle);
    }
}
