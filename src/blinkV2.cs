using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class blinkV2 : MonoBehaviour
{
    public float MAX = 1f;
    public float current = 10f;
    public float Timer;

    [Header("Textures list")]
    public Sprite[] textures;

    public Image LED;

    [Header("Lights")]
    public Light LED_Light;
    bool swapping;
    

    void Update()
    {
        // With the defaults (MAX 1, current 10) nothing toggles until current drops to 0.7 or
        // below.
        if (current <= MAX * 0.7)
            StartCoroutine(WaitAndPrint());
        else if (current >= MAX * 0.7)
            StopCoroutine(WaitAndPrint());
    }

    /// <summary>
    /// Starts one swap of the LED sprite unless one is held; the dashboards call it while their lamp
    /// blinks.
    /// </summary>
    public void StartBlink()
    {
        StartCoroutine(WaitAndPrint());
    }

    // Deactivating the object ends its coroutines, so a swap cut short must not hold up the next.
    void OnDisable()
    {
        swapping = false;
    }

    /// <summary>
    /// Swaps LED between the two sprites, so textures must hold at least two entries, and holds it
    /// for Timer seconds; a call while a swap is held does nothing.
    /// </summary>
    private IEnumerator WaitAndPrint()
    {
        if (swapping) yield break;
        swapping = true;
        if (LED.sprite == textures[1])
        {
            LED.sprite = textures[0];
            yield return new WaitForSeconds(Timer);
        }
        else
        {
            LED.sprite = textures[1];
            yield return new WaitForSeconds(Timer);
        }
        swapping = false;
    }
}
