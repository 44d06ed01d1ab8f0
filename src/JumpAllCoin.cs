/*
 * Makes the coin objects under this object bob and cycle through animation frames. Start builds
 * the sprite names, collects the coins and starts an iTween ping-pong value tween. On each tween
 * update, every coin whose first child is active is placed above its stored Y, and its sprite is
 * swapped once per frame interval. On low-performance devices the first update stops the tween, so
 * the coins stay still.
 */
using System.Collections;
using UnityEngine;

public class JumpAllCoin : MonoBehaviour
{
	public const int coins_num = 19;

	private EnableInScreenSprit[] pooledCoins;

	private float startTime;

	private int curSpritid;

	private string[] coinsName;

	private Vector3 tmpV;

	private GameObject character;

	public float time = 0.5f;

	public float jumpHeight = 0.16f;

	public int coinsFrameNum = 8;

	private void Start()
	{
		this.startTime = Time.time;
		this.coinsName = new string[coins_num];
		for (int i = 0; i < coins_num; i++)
		{
			// The names run from coin_0001 to coin_0019, because "{0:d4}" zero-pads the number to
			// four digits.
			this.coinsName[i] = "coin_" + string.Format("{0:d4}", i + 1);
		}
		this.tmpV = new Vector3(0f, 0f, 0f);
		this.character = GameCommonVar.getCharacter();
		// The coins are gathered only once, so coins added later are not animated.
		this.pooledCoins = base.gameObject.GetComponentsInChildren<EnableInScreenSprit>();
		Hashtable hashtable = new Hashtable();
		hashtable.Add("from", 0);
		hashtable.Add("to", this.jumpHeight);
		hashtable.Add("time", this.time);
		hashtable.Add("easeType", iTween.EaseType.easeOutBounce);
		hashtable.Add("loopType", iTween.LoopType.pingPong);
		hashtable.Add("onupdate", "onItweenUpdate");
		hashtable.Add("oncomplete", "onFItweenCompelte");
		iTween.ValueTo(base.gameObject, hashtable);
	}

	private void onItweenUpdate(float value)
	{
		if (GameManager.sIsLowPerformaceDevice)
		{
			iTween.Stop(base.gameObject);
		}
		else
		{
			bool nextFrame = false;
			float elapsedMs = (Time.time - this.startTime) * 1000f;
			// This is integer division: with coinsFrameNum at 8, 1000/8 gives 125 ms between
			// sprite changes.
			if (elapsedMs >= 1000 / this.coinsFrameNum)
			{
				this.startTime = Time.time;
				nextFrame = true;
			}
			foreach (EnableInScreenSprit coin in this.pooledCoins)
			{
				float distanceToCharacter = coin.transform.position.x - this.character.transform.position.x;
				if (coin.transform.childCount > 0)
				{
					GameObject child = coin.transform.GetChild(0).gameObject;
					if (child.activeSelf)
					{
						// Y is rebuilt from MyY each time instead of being added to, so the
						// offsets never build up; value ranges from 0 to jumpHeight.
						this.tmpV.Set(coin.transform.position.x, coin.MyY + value, coin.transform.position.z);
						coin.transform.position = this.tmpV;
						if (nextFrame)
						{
							tk2dSprite sprite = child.GetComponent<tk2dSprite>();
							int spriteIdByName = sprite.GetSpriteIdByName(this.coinsName[this.curSpritid]);
							sprite.SetSprite(spriteIdByName);
						}
					}
				}
			}
			// Advances every update, not only when nextFrame is set, so consecutive shown frames can
			// skip indices.
			this.curSpritid++;
			this.curSpritid %= coins_num;
		}
	}
}
