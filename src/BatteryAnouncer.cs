/*
 * Plays one of three assigned clips through the AudioManager singleton's DashPlay with SoundPool;
 * each parameterless method can be wired to a Unity event.
 */
using UnityEngine;
using ChrisTutorials.Persistent;

public class BatteryAnouncer : MonoBehaviour
{
    public AudioClip TestPlay50, TestPlay25, TestPlay10;
	public Transform SoundPool;
	
	public void playsoundtest50() 
	{
		AudioManager.Instance.DashPlay(TestPlay50,SoundPool);
	}

	public void playsoundtest25() 
	{
		AudioManager.Instance.DashPlay(TestPlay25,SoundPool);
	}

	public void playsoundtest10() 
	{
		AudioManager.Instance.DashPlay(TestPlay10,SoundPool);
	}
}
