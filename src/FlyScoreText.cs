/*
 * Starts the inherited fly animation, aimed at the upper-right score object.
 */
using UnityEngine;

public class FlyScoreText : CoinFly2RightTop {
	
	void Start () {
		base.Start ();
		thisTargetTransform = GameObject.Find("/tk2dCamera/UpperRight/score").transform;
		StartAnimation() ;
	}
	

}
