/*
 * Flies a sprite toward the coin object under the camera's upper-right anchor. Start caches the
 * sprite's own transform as the start point and looks up the target, so StartAnimation must run
 * after it. iTween drives a 0-to-1 eased value over three seconds; each update nudges the sprite,
 * and completion returns it to the "SpritPool" pool unless noDestory is set.
 */
using UnityEngine;

public class CoinFly2RightTop : MonoBehaviour {

	private const float DURATION = 0.5F;

	protected Transform thisTargetTransform;
	protected Transform thisBeginTransform;

	private bool mIsFlying;
	private float mStartTime;
	
	private tk2dCamera mCam;
	private Vector3 mCamPos;
	
	public bool noDestory = false;
	
	protected void Start() {
		thisBeginTransform = transform;
		
		mCam = GameCommonVar.getMainCamera();
		mCamPos = mCam.transform.position;
		
		// The leading slash makes Find match a root-level path; if nothing matches, Find returns
		// null and reading transform throws.
		thisTargetTransform = GameObject.Find("/tk2dCamera/UpperRight/coin").transform;
	}
	
	protected void StartAnimation() {
		mIsFlying = true;
		mStartTime = Time.realtimeSinceStartup;
		
		Vector3[] pathVectorData = new Vector3[3];
		pathVectorData[0] = thisBeginTransform.position;
		pathVectorData[2] = thisTargetTransform.position; 
		// Midpoint of start and target, e.g. start (0,0) and target (4,2) give (2,1), then x drops
		// to 1.7 and z stays at the start's z.
		Vector3 stepPoint = thisBeginTransform.position + (thisTargetTransform.position - thisBeginTransform.position) / 2;
		stepPoint.z = pathVectorData[0].z;
		stepPoint.x = stepPoint.x - 0.3f;
		pathVectorData[1] = stepPoint;
		
		iTween.ValueTo(gameObject,iTween.Hash("path", pathVectorData, 
											"time", 3.0f, 
											"from", 0.0f,
											"to", 1.0f,
											"easetype", iTween.EaseType.easeOutQuad,
											"onupdate", "onITweenUpdate",
											"oncomplete", "onITweenCompelte" ));
	}

	protected void onITweenUpdate(float value) {
		// The offset is the current gap to the target, scaled by the eased tween value.
		Vector3 newPosition = (thisTargetTransform.position - thisBeginTransform.position) * value;
		transform.position = transform.position + newPosition;
	}

	protected void onITweenCompelte() {
		if (!noDestory) {
			PathologicalGames.PoolManager.Pools["SpritPool"].Despawn(transform);
		}
	}
	
}
