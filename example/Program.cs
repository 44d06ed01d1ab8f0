// The start. The engine's part is played here: Level.Build() builds the one level in code (scenes are
// not written), a Run component plays the player's input, and Main plays the level at 30 frames a
// second, printing a line a second of what happens.
using System;
using PathologicalGames;
using UnityEngine;

/// <summary>The player's input and controller: runs right at speed.</summary>
public class Run : MonoBehaviour
{
	public float speed = 5;

	/// <summary>
	/// Moves right by speed × deltaTime each frame: at 5 and 1/30 s that is 1/6 unit a frame, so
	/// from x 2 the player reaches x 7 after one second.
	/// </summary>
	void Update() { transform.position = transform.position + new Vector3(speed * Time.deltaTime, 0, 0); }
}

public class Level
{
	public GameObject[] delayed;
	public GameObject player, camera, background, coins, scoreText, brickParent, backButton;
	public RedBreakAnimation brick;

	/// <summary>
	/// The parent is set before localPosition because the parent setter keeps the world position; x
	/// and y are thus relative to the parent, or world coordinates with none. An inactive object is
	/// skipped by the player loop until it is activated.
	/// </summary>
	public static GameObject Make(string name, Transform parent, float x, float y, bool active = true)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, 0);
		g.SetActive(active);
		return g;
	}

	public static Level Build()
	{
		Application.LoadLevel(1);
		Level l = new Level();
		l.delayed = new[] { Make("delayed1", null, 0, 0, false), Make("delayed2", null, 0, 0, false) };
		DelayEnable delay = Make("DelayEnable", null, 0, 0).AddComponent<DelayEnable>();
		delay.groupObjs.AddRange(l.delayed);
		delay.delaySecFloat.AddRange(new[] { 1f, 3f });

		l.player = Make("Player", null, 2, 1);
		l.player.tag = "Player";
		l.player.AddComponent<Run>();
		l.player.AddComponent<RaycastCharacterController>();
		Make("TileMap", null, 0, 0).AddComponent<tk2dTileMap>().width = 360;
		l.camera = Make("tk2dCamera", null, 0, 0);
		l.camera.AddComponent<tk2dCamera>().CameraSettings.orthographicSize = 5;
		FellowX follow = l.camera.AddComponent<FellowX>();
		follow.mario2Fellow = l.player.transform;
		follow.useSmoothing = true;
		GameObject hud = Make("UpperRight", l.camera.transform, 13, 9);
		Make("coin", hud.transform, 0, 0);
		Make("score", hud.transform, 1, 0);
		l.background = Make("Background", null, 0, 0);
		Make("sky_2d", l.background.transform, 0, 0);
		l.background.AddComponent<BackgroudManager>();

		Make("SpritPool", null, 0, 0).AddComponent<SpawnPool>();
		l.coins = Make("Coins", null, 0, 0);
		l.coins.AddComponent<JumpAllCoin>();
		string[] frames = new string[JumpAllCoin.coins_num];
		for (int i = 0; i < frames.Length; i++) frames[i] = "coin_" + (i + 1).ToString("d4");
		// Coins at x 4 and 6 start on the 0–15 screen; the one at 40 does not, and it is the one
		// Main prints.
		foreach (float x in new[] { 4f, 6f, 40f })
		{
			GameObject coin = Make("coin", l.coins.transform, x, 3);
			coin.AddComponent<EnableInScreenSprit>();
			Make("sprite", coin.transform, 0, 0).AddComponent<tk2dSprite>().spriteNames = frames;
		}
		l.scoreText = Make("ScoreText", null, 5, 4);
		l.scoreText.AddComponent<FlyScoreText>();

		l.brickParent = Make("BrickPlace", null, 10, 4);
		l.brickParent.AddComponent<RandomPopup>().myPopupType = RandomPopup.PopupType.mushroom;
		// Inactive templates: the pool copies them when the brick breaks, so they never run
		// themselves. The four children are the pieces that fly to the corners.
		GameObject pieces = Make("Pieces", null, 0, 0, false);
		pieces.AddComponent<BoxSpawn4Children>();
		for (int i = 0; i < 4; i++) Make("piece", pieces.transform, 0, 0);
		GameObject prop = Make("Prop", null, 0, 0, false);
		// Order matters: GetSpriteIdByName returns the position in spriteNames, so mushroom is
		// sprite 1.
		prop.AddComponent<tk2dSprite>().spriteNames = new[] { "coin_0001", "mushroom" };
		prop.AddComponent<CollectRandomProp>();
		l.brick = Make("Brick", l.brickParent.transform, 0, 0).AddComponent<RedBreakAnimation>();
		l.brick.hitSpwanSpritPrefab = pieces.transform;
		l.brick.randomThingPrefab = prop.transform;

		GameObject manager = Make("GameManager", null, 0, 0);
		manager.AddComponent<GameManager>();
		l.backButton = Make("BackButton", null, 0, 0);
		l.backButton.AddComponent<BackButton>().gameManager = manager;
		return l;
	}

	static void Main()
	{
		Level l = Build();
		AdManager.ShowBarAd();
		for (int frame = 1; frame <= 300; frame++)
		{
			// The controller's part: at 1.5 s the player's ray hits the brick from below.
			if (frame == 45)
				l.brick.DoAction(new RaycastCollider { direction = LRC_Direction.Up }, l.player.GetComponent<RaycastCharacterController>());
			Engine.Step(1 / 30f);
			if (frame % 30 != 0) continue;
			Transform coin = l.coins.transform.GetChild(2), text = l.scoreText.transform, place = l.brickParent.transform;
			// The last child under the brick's place is the brick until a prop is spawned there;
			// the brick has no tk2dSprite, hence the null-conditional.
			Transform prop = place.GetChild(place.childCount - 1);
			Console.WriteLine($"{Time.time:0}s delayed {l.delayed[0].activeSelf}/{l.delayed[1].activeSelf} | player x {l.player.transform.position.x:0.00}"
				+ $" camera x {l.camera.transform.position.x:0.00} | coin y {coin.position.y:0.000} sprite {coin.GetChild(0).GetComponent<tk2dSprite>().spriteId}"
				+ $" | score text ({text.position.x:0.00}, {text.position.y:0.00}) active {text.gameObject.activeSelf} | prop y {prop.localPosition.y:0.00} sprite {prop.GetComponent<tk2dSprite>()?.spriteId}");
		}
		AdManager.ShowInterstitialAd();
		Engine.Step(1 / 30f);
		l.backButton.SendMessage("onBackButton");
	}
}
