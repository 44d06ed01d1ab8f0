using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// One class: the engine stand-in is static, so the tests must not run in parallel.
public class GameTests
{
	static void Play(float seconds, Action eachFrame = null)
	{
		// Rounding fixes the frame count despite float error in seconds × 30; for example, 0.9 s
		// gives 27 frames.
		for (int i = 0; i < Math.Round(seconds * 30); i++)
		{
			Engine.Step(1 / 30f);
			eachFrame?.Invoke();
		}
	}

	static string Log(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { action(); }
		finally { Console.SetOut(console); }
		return log.ToString();
	}

	static void AssertAt(Transform expected, Transform actual)
	{
		Assert.Equal(expected.position.x, actual.position.x, 3);
		Assert.Equal(expected.position.y, actual.position.y, 3);
	}

	[Fact]
	public void DelayEnableActivatesEachObjectAfterItsOwnDelay()
	{
		Level l = Level.Build();
		// 27 frames falls just short of the first 1 s delay. The next 0.3 s passes it, and 2 s
		// more passes the 3 s one.
		Play(0.9f);
		Assert.False(l.delayed[0].activeSelf);
		Play(0.3f);
		Assert.True(l.delayed[0].activeSelf);
		Assert.False(l.delayed[1].activeSelf);
		Play(2f);
		Assert.True(l.delayed[1].activeSelf);
	}

	[Fact]
	public void CameraFollowsThePlayerRightwardOnlyAndWithinTheMap()
	{
		Level l = Level.Build();
		Play(1f);
		Assert.Equal(0, l.camera.transform.position.x);
		// After 3 s the player is at x 17. The camera must lie between 5 and the player, then hold
		// still while the player runs back.
		Play(2f);
		float x = l.camera.transform.position.x;
		Assert.InRange(x, 5f, l.player.transform.position.x);
		Run run = l.player.GetComponent<Run>();
		run.speed = -5;
		Play(1f);
		Assert.Equal(x, l.camera.transform.position.x);
		// 360 tiles of 8 pixels at 64 pixels a unit: 45 units, less a screen of 15.
		run.speed = 30;
		Play(3f, () => Assert.InRange(l.camera.transform.position.x, 0f, 30f));
		Assert.Equal(30, l.camera.transform.position.x, 3);

		// Without smoothing the player stays at the screen's middle, at its height.
		l = Level.Build();
		l.camera.GetComponent<FellowX>().useSmoothing = false;
		Play(2f);
		Assert.Equal(l.player.transform.position.x - 7.5f, l.camera.transform.position.x, 3);
		Assert.Equal(l.player.transform.position.y, l.camera.transform.position.y, 3);
	}

	[Fact]
	public void BackgroundMovesWithTheCameraOnlyWithAnActive2dChild()
	{
		Level l = Level.Build();
		Play(3f);
		Assert.InRange(l.background.transform.position.x, 5f, 20f);
		AssertAt(l.camera.transform, l.background.transform);

		l = Level.Build();
		l.background.transform.GetChild(0).gameObject.SetActive(false);
		Play(0.1f);
		Assert.Null(l.background.transform.parent);
	}

	[Fact]
	public void OnScreenCoinsBobAndSpinInStep()
	{
		Level l = Level.Build();
		// A still player keeps the screen at x 0 to 15, so the coins at 4 and 6 show and the one
		// at 40 is hidden.
		l.player.GetComponent<Run>().speed = 0;
		Transform coin = l.coins.transform.GetChild(0), other = l.coins.transform.GetChild(1);
		tk2dSprite sprite = coin.GetChild(0).GetComponent<tk2dSprite>();
		HashSet<float> heights = new HashSet<float>();
		HashSet<int> sprites = new HashSet<int>();
		Play(1f, () => { heights.Add(coin.position.y); sprites.Add(sprite.spriteId); });
		Assert.All(heights, y => Assert.InRange(y, 3f, 3.1601f));
		// The sets gather distinct values frame by frame, showing several heights and several
		// sprite frames within one second.
		Assert.True(heights.Count > 5 && sprites.Count > 3);
		Assert.Equal(coin.position.y, other.position.y);
		Assert.Equal(sprite.spriteId, other.GetChild(0).GetComponent<tk2dSprite>().spriteId);
		Assert.False(l.coins.transform.GetChild(2).GetChild(0).gameObject.activeSelf);

		// The flag is static, so it is reset in finally for later tests. After 0.1 s for it to
		// take hold, the coin must not move.
		GameManager.sIsLowPerformaceDevice = true;
		try
		{
			Play(0.1f);
			float y = coin.position.y;
			Play(0.5f);
			Assert.Equal(y, coin.position.y);
		}
		finally { GameManager.sIsLowPerformaceDevice = false; }
	}

	[Fact]
	public void ScoreTextAndCoinFlyToTheHud()
	{
		Level l = Level.Build();
		l.player.GetComponent<Run>().speed = 0;
		GameObject coin = Level.Make("flying coin", null, 3, 2);
		// The test expects the coin to stay active at the end with noDestory set.
		coin.AddComponent<CoinFly2RightTop>().noDestory = true;
		Play(0.1f);
		coin.SendMessage("StartAnimation");
		Play(3.2f);
		AssertAt(GameObject.Find("/tk2dCamera/UpperRight/score").transform, l.scoreText.transform);
		Assert.False(l.scoreText.activeSelf);
		AssertAt(GameObject.Find("/tk2dCamera/UpperRight/coin").transform, coin.transform);
		Assert.True(coin.activeSelf);
	}

	static void Hit(Level l, LRC_Direction direction)
	{
		l.brick.DoAction(new RaycastCollider { direction = direction }, l.player.GetComponent<RaycastCharacterController>());
	}

	[Fact]
	public void BrickHitFromBelowBreaksAndPopsItsProp()
	{
		Level l = Level.Build();
		Play(0.1f);
		Assert.Contains("MasterAudio: up_brick", Log(() => Hit(l, LRC_Direction.Up)));
		Assert.False(l.brick.gameObject.activeSelf);
		GameObject pieces = GameObject.Find("/Pieces");
		// Find skips the inactive template, so this is the spawned copy, a root object at the
		// brick's place.
		AssertAt(l.brick.transform, pieces.transform);
		Play(1f);
		Assert.False(pieces.activeSelf);
		// Child 0 is the brick; the spawned prop is appended after it.
		Transform prop = l.brickParent.transform.GetChild(1);
		Assert.Equal(1, prop.GetComponent<tk2dSprite>().spriteId);
		Assert.Equal(RandomPopup.PopupType.mushroom, prop.GetComponent<CollectRandomProp>().typeSetByCode);
		Assert.True(prop.gameObject.activeSelf && prop.localPosition.y > 0);
	}

	[Fact]
	public void BrickIgnoresSideHitsAndDespawnsATypeNoneProp()
	{
		Level l = Level.Build();
		Play(0.1f);
		// A side hit logs nothing and leaves the brick whole.
		Assert.Equal("", Log(() => Hit(l, LRC_Direction.Left)));
		Play(0.5f);
		Assert.True(l.brick.gameObject.activeSelf);
		Assert.Equal(1, l.brickParent.transform.childCount);

		l.brickParent.GetComponent<RandomPopup>().myPopupType = RandomPopup.PopupType.none;
		Hit(l, LRC_Direction.Up);
		Play(0.5f);
		Assert.False(l.brickParent.transform.GetChild(1).gameObject.activeSelf);
	}

	[Fact]
	public void BackLeavesTheLevelUnlessADialogIsShowing()
	{
		Level l = Level.Build();
		DialogHelper.isShowing = true;
		try
		{
			l.backButton.SendMessage("onBackButton");
			Assert.Equal(1, Application.loadedLevel);
		}
		finally { DialogHelper.isShowing = false; }
		l.backButton.SendMessage("onBackButton");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void InterstitialIsShownWhenItLoadsUnlessHiddenBefore()
	{
		Level.Build();
		Assert.Equal("", Log(AdManager.ShowInterstitialAd));
		Assert.Contains("interstitial ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX shown", Log(() => Engine.Step(1 / 30f)));
		AdManager.ShowInterstitialAd();
		AdManager.HideInterstitialAd();
		// The ad was hidden before its load finished, so that frame is expected not to show it.
		Assert.DoesNotContain("shown", Log(() => Engine.Step(1 / 30f)));
		// The ad loaded meanwhile is shown at the next call.
		Assert.Contains("shown", Log(AdManager.ShowInterstitialAd));
	}

	[Fact]
	public void BannerIsShownAtTheTopAndHidden()
	{
		Level.Build();
		Assert.Equal("", Log(AdManager.HideBarAd));
		Assert.Contains("banner ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY shown at Top", Log(AdManager.ShowBarAd));
		Assert.Contains("banner ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY hidden", Log(AdManager.HideBarAd));
	}
}
