/*
 * Each frame, sets a light's intensity from the time of day in ParserV6.Game_time. The fraction of
 * the day is the light level up to 0.6, and after that the level is 1.2 minus the fraction.
 */
using System;
using UnityEngine;

public class daylight : MonoBehaviour
{
	[Header("Game Time")]
	public ParserV6 ParserV6;
	private string RestISO;
	private float max24value = 86400000;
	private float MAX = 1.20f;
	
	[Header("Light Source")]
	public Light Daylight;
	[Range(0f,15f)]
	public float DayTime;
	[Range(0f,9f)]
	public float NightTime;
	
	[Header("Date Time")]
	private Double DayFraction, LightLevel;


	void Update()
	{
		try {
			RestISO = ParserV6.Game_time;
			DateTime d = DateTime.Parse(RestISO, null, System.Globalization.DateTimeStyles.RoundtripKind);
			var timeOfDay = d - d.Date;
			double totalMS = timeOfDay.TotalMilliseconds;
			// One day is 86,400,000 ms, so 18:00 gives 0.75, a LightLevel of 0.45 and an intensity
			// of 0.9.
			DayFraction = totalMS/max24value;
			
			if (DayFraction < 0.6f)
			{
				LightLevel = DayFraction;
			} else 
			{
				LightLevel = MAX-DayFraction;
			}
			
			try 
			{
				DayTime = Convert.ToSingle(LightLevel);

				// Intensity is twice LightLevel, capped at 1; 0.3 gives 0.6.
				if (LightLevel > 0.5) 
				{
					Daylight.intensity = 1.0f;
				} else 
				{
					Daylight.intensity = DayTime*2;	
				}
				
			} 
			catch
			{
				Debug.Log("Value is greater than 1 at this point (Limited)");
			}
			
		}
		catch{}
	
	}
}
