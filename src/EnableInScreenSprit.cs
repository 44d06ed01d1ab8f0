using UnityEngine;

/// <summary>
/// Shows its first child (the sprite) only while its x lies within the main camera's screen.
/// </summary>
public class EnableInScreenSprit : MonoBehaviour
{
	public float MyY;

	private tk2dCamera mCam;

	void Start()
	{
		MyY = transform.position.y;
		mCam = GameCommonVar.getMainCamera();
	}

	void Update()
	{
		Rect screen = mCam.ScreenExtents;
		float x = transform.position.x;
		transform.GetChild(0).gameObject.SetActive(x >= screen.x && x <= screen.x + screen.width);
	}
}
