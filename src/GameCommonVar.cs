/*
 * Looks up, on every call, the root object named tk2dCamera and the active Player-tagged object.
 */
using UnityEngine;

public class GameCommonVar
{
	public static tk2dCamera getMainCamera()
	{
		return GameObject.Find("/tk2dCamera").GetComponent<tk2dCamera>();
	}

	public static GameObject getCharacter()
	{
		return GameObject.FindWithTag("Player");
	}
}
