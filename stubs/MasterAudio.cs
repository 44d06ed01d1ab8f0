// Stand-in for MasterAudio: no audio device here, so a sound asked for is logged.
using UnityEngine;

public class MasterAudio
{
	public static void PlaySound(string soundName) { Debug.Log("MasterAudio: " + soundName); }
}
