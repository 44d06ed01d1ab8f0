/*
 * Holds the settings for one level: its number (-1 by default) and its time.
 */
using UnityEngine;

public class LevelInfo : MonoBehaviour
{
	public int levelNum = -1;

	public float levelTime = 250f;
}
