/*
 * Each fixed step shows the device battery level on a slider and text. It then fires a one-shot
 * UnityEvent when the Battery_Level slider reads exactly 0.5, 0.25 or 0.1 and the status is not
 * Charging.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class batcheck : MonoBehaviour 
{	
	[Header("Battery Level Alert")]
	public UnityEvent Batt50, Batt25, Batt10;

	[Header("Battery UI-Slider")]
	public Slider Battery_Level;
	/// <summary>
	/// These latches stop each alert from firing again on every fixed step; only ResetChecks clears
	/// them.
	/// </summary>
	private bool done50, done25, done10;
	public Slider BatterySlider;
	public Text BatteryLevel;
	
	public string IsCharging;
	private float BatteryLevel_temp;

	void FixedUpdate()
	{
		BatteryLevel_temp = SystemInfo.batteryLevel;
		IsCharging = SystemInfo.batteryStatus.ToString();
		// Unity reports -1 when the battery level is unknown, for example on desktop.
		if (BatteryLevel_temp == -1) 
		{
			BatteryLevel.text = "N/A";
			BatterySlider.value = 0;
		} else 
		{
			BatterySlider.value = SystemInfo.batteryLevel;
			BatteryLevel.text = (SystemInfo.batteryLevel * 100).ToString() + "%";
		}
		
		if (Battery_Level.value == 0.5f & IsCharging != "Charging") 
		{
			if(!done50)
			{
				Batt50.Invoke();
				done50=true;
			}
			
		} else if (Battery_Level.value == 0.25f & IsCharging != "Charging") 
		{
			if(!done25)
			{
				Batt25.Invoke();
				done25=true;
			}
			
		} else if (Battery_Level.value == 0.1f & IsCharging != "Charging") 
		{
			if(!done10)
			{
				Batt10.Invoke();
				done10=true;
			}
		}
	}
	
	public void ResetChecks()
	{
		done10=false;
		done25=false;
		done50=false;
	}
	
}
