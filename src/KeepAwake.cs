using UnityEngine;

public class KeepAwake : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        // Keeps the gauges updating when unfocused, and the display never sleeps.
        Application.runInBackground = true;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Caps the frame rate at 60.
        Application.targetFrameRate = 60;
    }

}
