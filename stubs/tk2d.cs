// Stand-in for the 2D Toolkit (tk2d): the camera's screen extents, a tile map's width and sprite ids
// by name. Nothing is drawn.
using System;
using UnityEngine;

public class tk2dCameraSettings
{
	public float orthographicSize;
}

public class tk2dCamera : MonoBehaviour
{
	public int nativeResolutionWidth = 960, nativeResolutionHeight = 640;
	public tk2dCameraSettings CameraSettings = new tk2dCameraSettings();
	public float ZoomFactor = 1;

	/// <summary>The world rectangle on screen; its lower left corner is the camera's position.</summary>
	public Rect ScreenExtents
	{
		get
		{
			float height = 2 * CameraSettings.orthographicSize / ZoomFactor;
			return new Rect(transform.position.x, transform.position.y, height * nativeResolutionWidth / nativeResolutionHeight, height);
		}
	}
}

public class tk2dTileMap : MonoBehaviour
{
	public int width;
}

public class tk2dSprite : MonoBehaviour
{
	public string[] spriteNames;
	public int spriteId;

	public int GetSpriteIdByName(string name) { return Array.IndexOf(spriteNames, name); }

	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
}
