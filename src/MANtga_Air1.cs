/*
 * Rotates the needle this component sits on to show an air pressure value; Start must have stored
 * the instance in the static field before showAir1 is called.
 */
using UnityEngine;

public class MANtga_Air1 : MonoBehaviour
{
    public static float Air1_MinAngle = 129f;
    public static float Air1_MaxAngle = 50f;
    public static MANtga_Air1 Air1Calculator;

    // Use this for initialization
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
        // InverseLerp clamps the value into 0..1 over min..max, and Lerp maps that from 129° down
        // to 50°; with 0..135, 67.5 gives 89.5°.
        float Air1Rotation = Mathf.Lerp(Air1_MinAngle, Air1_MaxAngle, Mathf.InverseLerp(min, max, air1));
        
        Air1Calculator.transform.eulerAngles = new Vector3(0, 0, Air1Rotation);

    }
}
