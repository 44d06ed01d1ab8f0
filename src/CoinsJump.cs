/*
 * Raises its object once at Start, easing out over time seconds from its starting local y to that
 * y plus jumpHeight; each iTween update sets y and leaves x and z alone.
 */
using UnityEngine;

/// <summary>
/// Lifts its object by jumpHeight at Start.
/// </summary>
public class CoinsJump : MonoBehaviour
{
	public float jumpHeight = 1f;

	public float time = 0.5f;

	private float mStartY;

	void Start()
	{
		mStartY = transform.localPosition.y;
		iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", jumpHeight, "time", time,
											"easetype", iTween.EaseType.easeOutQuad,
											"onupdate", "onItweenUpdate"));
	}

	void onItweenUpdate(float value)
	{
		transform.localPosition = new Vector3(transform.localPosition.x, mStartY + value, transform.localPosition.z);
	}
}
