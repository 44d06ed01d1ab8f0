using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static bool sIsLowPerformaceDevice;

	/// <summary>
	/// Leaves the level for the first scene.
	/// </summary>
	void OnLevelSenseBack()
	{
		Application.LoadLevel(0);
	}
}
