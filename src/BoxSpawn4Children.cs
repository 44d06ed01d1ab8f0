using UnityEngine;
using PathologicalGames;

/// <summary>
/// The four pieces of a broken brick: they fly apart from its centre, then the whole returns to the pool.
/// </summary>
public class BoxSpawn4Children : MonoBehaviour
{
	public float distance = 1f;

	public float time = 0.5f;

	public void doAnimation()
	{
		iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", distance, "time", time,
											"easetype", iTween.EaseType.easeOutQuad,
											"onupdate", "onItweenUpdate",
											"oncomplete", "onItweenComplete"));
	}

	void onItweenUpdate(float value)
	{
		// Child i goes to its own corner: left or right by i, up for the first two.
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).localPosition = new Vector3(i % 2 == 0 ? -value : value, i < 2 ? value : -value, 0);
		}
	}

	void onItweenComplete()
	{
		PoolManager.Pools["SpritPool"].Despawn(transform);
	}
}
