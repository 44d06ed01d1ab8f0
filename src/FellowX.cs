/*
 * Makes the camera follow a target along x, only moving forward and stopping before its view runs
 * past the end of the tile map. On the first Update it works out the map's world length and the
 * furthest camera x from the tile map and camera settings. After that, each frame ignores leftward
 * target movement and keeps the camera still while the target is within the left half-screen.
 * Otherwise it moves toward the target x minus half a screen width, either smoothed or directly.
 */
using UnityEngine;

public class FellowX : MonoBehaviour {
	

	public Transform mario2Fellow;

	Transform thisTransform;
	Vector2 velocity;
	public bool useSmoothing;
	
	
	
	tk2dTileMap mTileMap;
	private float targetOldX, targetNewX;
	private float mMapLong;
	private float mWholeScreenWidth  ;
	//不要大于这个值 直到最大 
	private float mNeverBigThanThisPos;
	tk2dCamera cam2dtk;
	Vector3 newPos;
	float smoothTime = 0.3F;
	float mOffset = -0.7f;

	public float scaleFactor = 1;
	
	public bool useOffet = true;
	void Start ()
	{
		newPos = new Vector3(0,0,0);

		GameObject map = GameObject.Find ("/TileMap");
		if(map == null)
		{
			map = GameObject.Find ("/map/TileMap");
		}
		
		if(map == null)
		{
			map = GameObject.Find ("/Map/TileMap");
		}
		
		if (map == null) 
		{
			Debug.LogError ("mTileMap is null");	
		}
		else
		{
			mTileMap = map.GetComponent<tk2dTileMap> ();
		}
		
		cam2dtk = this.GetComponent<tk2dCamera>();
		zoomFactor = cam2dtk.ZoomFactor;

		
		//初始化
		targetNewX = targetOldX = mario2Fellow.position.x;
		thisTransform = transform;
		velocity = new Vector2(0.5f, 0.5f);
		
	}
	
	private float MIN_MOVE_IN_X = 0.01f;
	float zoomFactor = 1;

	void Update () 
	{
		if(mMapLong == 0)
		{
			Rect screenExtents =  cam2dtk.ScreenExtents;
			float screenWidth = screenExtents.width;
			mOffset = - screenWidth/2;
			mWholeScreenWidth = screenWidth;
			if(mTileMap != null)
			{
				// World length is tiles times 8 pixels divided by pixels per unit. For example,
				// 200 tiles, a native height of 640 and an orthographic size of 5 give 1600 / 64 =
				// 25 units.
				mMapLong = mTileMap.width * 8;
				float pixelsPerUnit = cam2dtk.nativeResolutionHeight /2 / cam2dtk.CameraSettings.orthographicSize;
				mMapLong = mMapLong / pixelsPerUnit;//地图的世界的实际长度
				mNeverBigThanThisPos = mMapLong - mWholeScreenWidth;
			}
			else
			{
				// With no tile map, the clamp position is so large that it is never reached in
				// practice.
				mMapLong = mNeverBigThanThisPos = int.MaxValue;
			}
		}
		
		if(mario2Fellow)
		{
			targetNewX = mario2Fellow.position.x;//马里奥新的位置
			float detaX = targetNewX - targetOldX;
			// targetOldX is not updated on this path, so the camera stays put until the target
			// passes its last recorded x again.
			if(detaX < 0)
			{
				//小于零啥也不干 
				return;
			}

			if(transform.position.x > mNeverBigThanThisPos )
			{
				//不能大于 就是说只能行进到这里就不动了 
				float x = mNeverBigThanThisPos;
				transform.position = new Vector3(x, transform.position.y, transform.position.z);
			}
			else
			{
				//地图一个像素是8个世界单元 以屏幕宽度个世界单元为单位 进行判断 按道理 大于这个世界单元的时候 摄像机的位置就应该等于人物跑动的大小 并且时刻和x轴同步了
				float halfScreenWidth = mWholeScreenWidth / 2;
				if(targetNewX < halfScreenWidth)
				{//在单元屏幕的左边一半距离 摄像机不移动
					targetOldX = targetNewX;
				}
				else
				{
					Vector2 targetPos = Vector2.zero; 
					if (useSmoothing)
					{

						float midle = Mathf.Max(thisTransform.position.x, mario2Fellow.position.x/ scaleFactor) ;
						if(useOffet)
							midle = midle + mOffset;
						targetPos.x = Mathf.SmoothDamp(thisTransform.position.x,   midle, ref velocity.x, smoothTime);
						targetPos.y = thisTransform.position.y;
					}
					else
					{
						targetPos.x = mario2Fellow.position.x + mOffset;
						targetPos.y = mario2Fellow.position.y;
					}
					
					newPos.Set(Mathf.Min(targetPos.x, mNeverBigThanThisPos) , targetPos.y ,transform.position.z);
					// Slerp clamps t, so once Time.time passes 1 this places the camera exactly at
					// newPos.
					transform.position = Vector3.Slerp(transform.position , newPos , Time.time);
					targetOldX = targetNewX;
				}
				
			}	
		}
	}
}
