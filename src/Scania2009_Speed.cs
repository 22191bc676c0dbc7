/*
 * Maps a speed onto a needle angle from 119° down to -119°, clamped to the given range. It rotates
 * the instance stored in Start; 60 on a 0..120 scale, for example, gives 0°.
 */
using UnityEngine;
using TMPro;

public class Scania2009_Speed : MonoBehaviour
{
    // Start is called before the first frame update

    public static float Speed_MinAngle = 119f;
    public static float Speed_MaxAngle = -119f;

    public static Scania2009_Speed SpeedCalculator;
    void Start()
    {
        SpeedCalculator = this;

    }

    public static void showSpeed(float speed, float min, float max)
    {
        var angle = Mathf.Lerp(Speed_MinAngle, Speed_MaxAngle, Mathf.InverseLerp(min, max, speed));
        SpeedCalculator.transform.eulerAngles = new Vector3(0, 0, angle);
    }
}
