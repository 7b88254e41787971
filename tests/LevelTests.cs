/*
 * Builds a level with LevelScene, drives it by clicks, collision messages, explosion calls and
 * whole frames, then checks the static game state in GameGlobal, LevelValue and InGame_Script, GUI
 * texts, animator integers, counts of cloned prefabs and saved prefs. Level resets the World
 * before StartLevel; StartLevel alone skips the reset, so a test can start several levels in a row
 * and watch bonus stock carry over. StartLevel loads Level-000, which in the stub queues every
 * root object not kept by DontDestroyOnLoad for destruction, then builds the scene and runs one
 * frame.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	static LevelScene Level(int balls, int bestScore, params Vector3[] cans)
	{
		World.Reset();
		return StartLevel(balls, bestScore, cans);
	}

	static LevelScene StartLevel(int balls, int bestScore, params Vector3[] cans)
	{
		Application.LoadLevel("Level-000");
		LevelScene scene = LevelScene.Build(balls, bestScore, cans);
		World.Frames();
		return scene;
	}

	static void Shoot(LevelScene scene, float x, float y)
	{
		// Aims in world units: the point on the plane z = 0 is turned into a screen point by the
		// level's main camera and clicked there.
		LevelScene.Click(scene.MainCamera.WorldToScreenPoint(new Vector3(x, y, 0f)));
	}

	static int Int(GameObject holder, string parameter) { return holder.GetComponent<Animator>().GetInteger(parameter); }

	/// <summary>
	/// Name of the clip the level's sound object played last.
	/// </summary>
	static string Played(LevelScene scene) { return scene.Sound.audio.lastPlayed.name; }

	[Fact]
	public void J16_LevelStart()
	{
		World.Reset();
		GameGlobal.CurrentLevel = 36;
		GameGlobal.LevelHighScore[36] = 1500;
		GameGlobal.FlagReplayInGame = 1;
		GameGlobal.Flag_ExtaBalls = 1;
		GameGlobal.GM_ExtraBallsIN = 2;
		GameGlobal.Flag_ExtraShootgun = 1;
		GameGlobal.GM_ExtraShootgunIN = 1;
		InGame_Script.InGameTouchedCan = 999;
		InGame_Script.AllCanOkFlag = 1;
		// Level 36 is shown as 37; the best score shown comes from LevelHighScore (1500), not the
		// 2000 passed to Build; the extra ball turns 3 balls into 4 and takes one of 2 in stock,
		// the shotgun takes the only one, and the replay flag and leftover counters are cleared.
		LevelScene scene = StartLevel(3, 2000, Vector3.zero);
		Assert.True(scene.MainCamera.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("InGameCameraIDLE"));
		Assert.Equal(0, GameGlobal.FlagReplayInGame);
		Assert.Equal("37", LevelScene.Text("GUI_LevelShow"));
		Assert.Equal("1500", LevelScene.Text("GUI_BestScore"));
		Assert.Equal("Knock down 1", LevelScene.Text("GUI_Can_Goal"));
		Assert.Equal(4, LevelValue.balls);
		Assert.Equal(1, GameGlobal.GM_ExtraBallsIN);
		Assert.Equal(1, LevelValue.winchesterOk);
		Assert.Equal(0, GameGlobal.GM_ExtraShootgunIN);
		Assert.Equal(0, InGame_Script.InGameTouchedCan);
		Assert.Equal(0, InGame_Script.AllCanOkFlag);
		Assert.False(scene.Game.GoalCan.activeSelf);
		Assert.True(scene.Game.GoalTotem.activeSelf);
		Assert.Equal(-28.19f, scene.Game.GoalTotem.transform.position.x);
	}

	[Fact]
	public void BonusesAreUsedOnlyWhenChosenAndInStock()
	{
		World.Reset();
		GameGlobal.Flag_ExtaBalls = 1;
		GameGlobal.GM_ExtraBallsIN = 0;
		GameGlobal.GM_ExtraShootgunIN = 3;
		// Extra balls are chosen but none are in stock, and shotguns are in stock but not chosen,
		// so neither is used and the shotgun stock stays 3.
		StartLevel(3, 2000, Vector3.zero);
		Assert.Equal(3, LevelValue.balls);
		Assert.Equal(0, LevelValue.winchesterOk);
		Assert.Equal(3, GameGlobal.GM_ExtraShootgunIN);
		// a choice on the map covers the next level start only
		GameGlobal.GM_ExtraBallsIN = 2;
		GameGlobal.Flag_ExtraShootgun = 1;
		// Both are now chosen and in stock: 4 balls and the shotgun, with the stocks going from 2
		// to 1 and from 3 to 2.
		StartLevel(3, 2000, Vector3.zero);
		Assert.Equal(4, LevelValue.balls);
		Assert.Equal(1, LevelValue.winchesterOk);
		// A third start without choosing again gets neither bonus and leaves the stocks at 1 and
		// 2.
		StartLevel(3, 2000, Vector3.zero);
		Assert.Equal(3, LevelValue.balls);
		Assert.Equal(0, LevelValue.winchesterOk);
		Assert.Equal(1, GameGlobal.GM_ExtraBallsIN);
		Assert.Equal(2, GameGlobal.GM_ExtraShootgunIN);
	}

	[Fact]
	public void J17_Shooting()
	{
		World.Reset();
		GameGlobal.Flag_ExtraShootgun = 1;
		GameGlobal.GM_ExtraShootgunIN = 1;
		LevelScene scene = StartLevel(3, 2000, new Vector3(-3f, 0f, 0f));
		// With the shotgun, one shot just left of the can at x −3 spawns five BallShoot clones yet
		// costs one ball, 3 to 2, and pushes the can toward positive x.
		Shoot(scene, -3.5f, 0f);
		Assert.Equal("shot", Played(scene));
		Assert.Equal("...", LevelScene.Text("GUI_Can_Status"));
		Assert.Equal(1, Int(scene.Game.StatusChange, "StatusGame"));
		Assert.Equal(5, World.Count("BallShoot(Clone)"));
		Assert.Equal(2, LevelValue.balls);
		Assert.True(scene.Cans[0].rigidbody2D.velocity.x > 2f);
		Assert.Null(GameObject.Find("GUI_Extraballs"));
	}

	[Fact]
	public void ThePauseCornerAndDontTouchHereBlockAShot()
	{
		LevelScene scene = Level(3, 2000, new Vector3(-5f, 0f, 0f));
		// On the stub's 1280 by 720 screen this clicks at (1024, 648), near the top right;
		// together with the shot aimed at a DontTouchHere body, it must leave all 3 balls and
		// create no BallShoot clone.
		LevelScene.Click(new Vector3(0.8f * Screen.width, 0.9f * Screen.height, 0f));
		LevelScene.Body("Sign", "DontTouchHere", new Vector3(2f, -2f, 0f));
		Shoot(scene, 2.2f, -2.2f);
		Assert.Equal(3, LevelValue.balls);
		Assert.Equal(0, World.Count("BallShoot(Clone)"));
	}

	[Fact]
	public void J18_Explosions()
	{
		LevelScene scene = Level(3, 2000, new Vector3(-6f, -3f, 0f));
		GameObject bottle = LevelScene.Body("Bottle", "CanBottle", new Vector3(3f, 0.5f, 0f));
		GameObject barrel = LevelScene.Body("Barrel", "CanExplose", new Vector3(3f, -0.5f, 0f));
		GameObject box = LevelScene.Body("Box", "Untagged", new Vector3(3f, 2.2f, 0f));
		// The sound plays and the box 2.2 above the centre gains upward speed at once, while the
		// bottle and barrel, 0.5 from the centre, are checked only after a frame because Destroy
		// is deferred.
		InGame_Script.startExplosion(300f, new Vector3(3f, 0f, 0f), 1f);
		Assert.Equal("explosion", Played(scene));
		Assert.True(box.rigidbody2D.velocity.y > 0f);
		World.Frames();
		Assert.True(bottle == null);
		Assert.True(barrel == null);
		Assert.Equal(1, World.Count("BottleBreak(Clone)"));
		Assert.Equal(1, World.Count("CanExplosion(Clone)"));
		// ExplodeAnimation with 2 at the origin spawns the red bottle break; with 4 at (3, 1.5),
		// 0.7 below the box, it must push the box up faster than 10.
		InGame_Script.ExplodeAnimation(2f, Vector3.zero);
		Assert.Equal(1, World.Count("BottleBreakRed(Clone)"));
		InGame_Script.ExplodeAnimation(4f, new Vector3(3f, 1.5f, 0f));
		Assert.True(box.rigidbody2D.velocity.y > 10f);

		// a nearer body is pushed no less than a farther one
		GameObject near = LevelScene.Body("Near", "Untagged", new Vector3(-3f, 0.3f, 0f));
		GameObject far = LevelScene.Body("Far", "Untagged", new Vector3(-3f, 0.9f, 0f));
		// Near sits 0.3 and far 0.9 above this centre.
		InGame_Script.startExplosion(300f, new Vector3(-3f, 0f, 0f), 1f);
		Assert.True(near.rigidbody2D.velocity.y >= far.rigidbody2D.velocity.y);
	}

	[Fact]
	public void ExplosionsByTagLightDynamiteBreakJointsAndSpareProtectedBodies()
	{
		Level(3, 2000, new Vector3(-6f, -3f, 0f));
		GameObject sack = LevelScene.Body("Sack", "MeshDynamite", new Vector3(-3f, 0f, 0f));
		sack.AddComponent<InGameMesh>().NodePos = 3;
		GameObject near = LevelScene.Body("Near", "Untagged", new Vector3(-3f, 0.5f, 0f));
		// With a MeshDynamite sack at the centre, the explosion sets MeshDynamite to 1 and copies
		// the sack's NodePos 3 into MeshDynamiteValue, and the body 0.5 above gets no push.
		InGame_Script.startExplosion(300f, new Vector3(-3f, 0f, 0f), 1f);
		Assert.Equal(1, InGame_Script.MeshDynamite);
		Assert.Equal(3, InGame_Script.MeshDynamiteValue);
		Assert.Equal(0f, near.rigidbody2D.velocity.y);

		HingeJoint2D chain = LevelScene.Make("Chain", new Vector3(3f, 1.6f, 0f)).AddComponent<HingeJoint2D>();
		chain.tag = "ChaineX";
		chain.gameObject.AddComponent<BoxCollider2D>();
		GameObject kept = LevelScene.Make("Kept", Vector3.zero);
		kept.tag = "DontBreak";
		HingeJoint2D keptHinge = LevelScene.Body("KeptHinged", "Untagged", new Vector3(3f, -0.5f, 0f)).AddComponent<HingeJoint2D>();
		keptHinge.transform.parent = kept.transform;
		HingeJoint2D hinge = LevelScene.Body("Hinged", "Untagged", new Vector3(3f, 0f, 0f)).AddComponent<HingeJoint2D>();
		GameObject still = LevelScene.Make("Still", Vector3.zero);
		still.tag = "DontTouchHere";
		GameObject spared = LevelScene.Body("Spared", "Untagged", new Vector3(2.5f, 0f, 0f));
		spared.transform.parent = still.transform;
		// The hinge at the centre and the ChaineX chain 1.6 above are disabled, a hinge under a
		// DontBreak parent stays enabled, a body under a DontTouchHere parent keeps zero speed,
		// and the freed hinged body starts to spin.
		InGame_Script.startExplosion(300f, new Vector3(3f, 0f, 0f), 1f);
		Assert.False(hinge.enabled);
		Assert.False(chain.enabled);
		Assert.True(keptHinge.enabled);
		Assert.Equal(0f, spared.rigidbody2D.velocity.x);
		Assert.True(hinge.rigidbody2D.angularVelocity > 0f);
	}

	[Fact]
	public void J19_CanKnockDown()
	{
		LevelScene scene = Level(3, 2000, new Vector3(0f, 0f, 0f), new Vector3(-5f, 0f, 0f));
		// Tilting the first of two cans to 50° must count it within one frame, with the green
		// tint, 100 points, 1/2 down and the tutorial animator set; the second frame checks it is
		// not counted twice.
		scene.Cans[0].transform.eulerAngles = new Vector3(0f, 0f, 50f);
		World.Frames();
		Assert.Equal(new Color(0f, 1f, 0f, 1f), scene.Cans[0].GetComponent<SpriteRenderer>().color);
		Assert.Equal(100, InGame_Script.InGameTouchedCan);
		Assert.Equal("1/2", LevelScene.Text("GUI_Can_Turn"));
		Assert.Equal(1, scene.Cans[0].GetComponentInChildren<Animator>().GetInteger("CanTutorial"));
		World.Frames();
		Assert.Equal(100, InGame_Script.InGameTouchedCan);
	}

	[Fact]
	public void ACanCountsTiltedOver45DegreesOrOutOfRangeAndExplodingCansDoNotCount()
	{
		World.Reset();
		// Build runs without StartLevel, so no level load or frame comes first. Tilts of 10° and
		// 350° (10° the other way) stay under 45° and do not count, cans at x −8.5 and 4.1 count
		// as out of range, and the CanExplose can is left out of the total, giving 2/4.
		LevelScene scene = LevelScene.Build(3, 2000, Vector3.zero, new Vector3(0f, 1f, 0f), new Vector3(-8.5f, 0f, 0f), new Vector3(4.1f, 0f, 0f), new Vector3(0f, 2f, 0f));
		scene.Cans[0].transform.eulerAngles = new Vector3(0f, 0f, 10f);
		scene.Cans[1].transform.eulerAngles = new Vector3(0f, 0f, 350f);
		scene.Cans[4].tag = "CanExplose";
		World.Frames();
		Assert.Equal("2/4", LevelScene.Text("GUI_Can_Turn"));
	}

	static Collision2D Hit(float speed, float x, float y)
	{
		// A collision with relative velocity along x at the given speed and a single contact at
		// (x, y).
		return new Collision2D { relativeVelocity = new Vector2(speed, 0f), contacts = new[] { new ContactPoint2D { point = new Vector2(x, y) } } };
	}

	[Fact]
	public void J20_HitScoring()
	{
		LevelScene scene = Level(3, 2000, Vector3.zero, new Vector3(-5f, 0f, 0f));
		// A hit at speed 2 inside the area scores 10 and spawns one hit effect; with no earlier
		// score, the best score shown equals it.
		scene.Cans[0].SendMessage("OnCollisionEnter2D", Hit(2f, 0f, 0f));
		Assert.Equal(10, InGame_Script.InGameTouchedCan);
		Assert.Equal("score", Played(scene));
		Assert.Equal("10", LevelScene.Text("GUI_Score"));
		Assert.Equal("score:10", LevelScene.Text("GUI_score_end"));
		Assert.Equal("best score:10", LevelScene.Text("GUI_highscore_end"));
		Assert.Equal(1, World.Count("BallShootHit(Clone)"));
		InGameScoreCollision glass = LevelScene.Body("Glass", "Untagged", new Vector3(1f, 1f, 0f)).AddComponent<InGameScoreCollision>();
		glass.ExplodeAfterVelocity = 3f;
		glass.AnimExplode = 1f;
		// Speed 2 is below the glass's ExplodeAfterVelocity of 3 and leaves it whole; speed 4
		// destroys it after a frame and spawns one BottleBreak.
		glass.gameObject.SendMessage("OnCollisionEnter2D", Hit(2f, 1f, 1f));
		World.Frames();
		Assert.True(glass != null);
		glass.gameObject.SendMessage("OnCollisionEnter2D", Hit(4f, 1f, 1f));
		World.Frames();
		Assert.True(glass == null);
		Assert.Equal(1, World.Count("BottleBreak(Clone)"));
	}

	[Fact]
	public void HitsScoreOnlyInsideThePlayAreaAndBeforeTheEnd()
	{
		LevelScene scene = Level(3, 2000, Vector3.zero, new Vector3(-5f, 0f, 0f));
		// Contacts at x 4.1, x −8.5 and y −3.3 lie outside the play area, a hit at speed 0.5 also
		// scores nothing, and once AllCanOkFlag is 1 even a normal hit is ignored, so the score
		// stays 0.
		foreach (Vector2 point in new[] { new Vector2(4.1f, 0f), new Vector2(-8.5f, 0f), new Vector2(0f, -3.3f) })
		{
			scene.Cans[0].SendMessage("OnCollisionEnter2D", Hit(2f, point.x, point.y));
		}
		scene.Cans[0].SendMessage("OnCollisionEnter2D", Hit(0.5f, 0f, 0f));
		InGame_Script.AllCanOkFlag = 1;
		scene.Cans[0].SendMessage("OnCollisionEnter2D", Hit(2f, 0f, 0f));
		Assert.Equal(0, InGame_Script.InGameTouchedCan);
		Assert.Equal("0", LevelScene.Text("GUI_Score"));
	}

	static GameObject Sack(int node, float x, bool body)
	{
		// One node of a MeshDynamite fuse at x on the line y = 0; the body is optional so the
		// dynamite itself can be built without a Rigidbody2D.
		GameObject sack = LevelScene.Make("Sack" + node, new Vector3(x, 0f, 0f));
		if (body) sack.AddComponent<Rigidbody2D>();
		sack.AddComponent<BoxCollider2D>();
		sack.tag = "MeshDynamite";
		sack.AddComponent<InGameMesh>().NodePos = node;
		return sack;
	}

	[Fact]
	public void J21_DynamiteFuse()
	{
		Level(3, 2000, new Vector3(-6f, -3f, 0f));
		GameObject dynamite = Sack(0, 0f, false);
		GameObject sack1 = Sack(1, 1f, true);
		GameObject sack2 = Sack(2, 2f, true);
		GameObject box = LevelScene.Body("Box", "Untagged", new Vector3(0f, 0.6f, 0f));
		// The explosion lights node 2 at x 2. By frame 30 node 2 still stands and one Flames clone
		// exists; by frame 75 node 2 is gone, MeshDynamiteValue is 1 and the box is not yet
		// pushed; by frame 125 nodes 1 and 0 are gone, MeshDynamite is 2, one CanExplosion was
		// spawned and the box above node 0 is pushed up.
		InGame_Script.startExplosion(300f, new Vector3(2f, 0f, 0f), 0.3f);
		World.Frames(30);
		Assert.True(sack2 != null);
		Assert.Equal(1, World.Count("Flames(Clone)"));
		World.Frames(45);
		Assert.True(sack2 == null);
		Assert.True(sack1 != null);
		Assert.Equal(1, InGame_Script.MeshDynamiteValue);
		Assert.Equal(0f, box.rigidbody2D.velocity.y);
		World.Frames(50);
		Assert.True(sack1 == null);
		Assert.True(dynamite == null);
		Assert.Equal(2, InGame_Script.MeshDynamite);
		Assert.Equal(1, World.Count("CanExplosion(Clone)"));
		Assert.True(box.rigidbody2D.velocity.y > 0f);
	}

	[Fact]
	public void J22_LevelEnd()
	{
		LevelScene scene = Level(3, 2000, new Vector3(-1f, 0f, 0f), Vector3.zero, new Vector3(1f, 0f, 0f));
		// One shot at the middle of three cans wins: 2 balls left give the +2000 bonus, so 300 of
		// the 2300 high score come from the cans; the score is also saved under LevelHighScore0,
		// and LevelMaxReach stays 0, the level played.
		Shoot(scene, 0f, 0f);
		World.Frames(50);
		Assert.Equal(1, InGame_Script.AllCanOkFlag);
		Assert.Equal("+2000", LevelScene.Text("GUI_Can_BonusBall"));
		Assert.Equal(2300, GameGlobal.LevelHighScore[0]);
		Assert.Equal(3, GameGlobal.LevelStars[0]);
		Assert.Equal(0, GameGlobal.LevelMaxReach);
		Assert.Equal(2300, PlayerPrefs.GetInt("LevelHighScore0"));
		Assert.Equal(1, Int(scene.MainCamera.gameObject, "WinGame"));
		Assert.Equal(3, Int(scene.Game.Final3Stars, "WinStars"));
		World.Frames(150);
		Assert.Equal("your turn, cowboy", LevelScene.Text("GUI_Can_Status"));

		// With one ball and a shot far from the only can, the loss (AllCanOkFlag 2) comes between
		// frame 10 and frame 40, not at once.
		scene = Level(1, 2000, new Vector3(-5f, 0f, 0f));
		Shoot(scene, 6f, -3f);
		World.Frames(10);
		Assert.Equal(0, InGame_Script.AllCanOkFlag);
		World.Frames(30);
		Assert.Equal(2, InGame_Script.AllCanOkFlag);
		Assert.Equal(2, Int(scene.Game.LuckyLoseAnimation, "LuckyLooseVal"));
	}

	[Theory]
	[InlineData(3200, 0)]
	[InlineData(3100, 1)]
	[InlineData(2600, 2)]
	[InlineData(2100, 3)]
	public void AWinAddsAThousandPerBallLeftAndCountsStarsAgainstTheBestScore(int bestScore, int stars)
	{
		LevelScene scene = Level(2, bestScore, new Vector3(0f, 0f, 0f));
		// Tilting the only can to 90° wins without a shot: 2 balls left give 2000 plus the can's
		// 100, so 2100; against a best of 2100, 2600, 3100 and 3200 that earns 3, 2, 1 and 0
		// stars.
		scene.Cans[0].transform.eulerAngles = new Vector3(0f, 0f, 90f);
		World.Frames(2);
		Assert.Equal(2100, GameGlobal.LevelHighScore[0]);
		Assert.Equal(stars, GameGlobal.LevelStars[0]);
	}

	[Fact]
	public void AWinKeepsABetterHighScoreAndRaisesTheLevelReached()
	{
		World.Reset();
		GameGlobal.CurrentLevel = 4;
		GameGlobal.LevelMaxReach = 2;
		GameGlobal.LevelHighScore[4] = 5000;
		// The win's 2100 is below the stored 5000, which is kept; stars are counted against the
		// 2000 passed to Build, and LevelMaxReach rises from 2 to the current level, 4.
		LevelScene scene = LevelScene.Build(2, 2000, Vector3.zero);
		scene.Cans[0].transform.eulerAngles = new Vector3(0f, 0f, 90f);
		World.Frames(3);
		Assert.Equal(5000, GameGlobal.LevelHighScore[4]);
		Assert.Equal(3, GameGlobal.LevelStars[4]);
		Assert.Equal(4, GameGlobal.LevelMaxReach);
		Assert.Equal(4, GameGlobal.CurrentLevel);
	}

	[Fact]
	public void ALossWaitsUntilTheWorldIsAtRest()
	{
		LevelScene scene = Level(1, 2000, new Vector3(-5f, 0f, 0f));
		Shoot(scene, 6f, -3f);
		// The can's upward speed keeps the world moving, so 300 frames pass with no loss; the loss
		// must come within the next 150.
		scene.Cans[0].rigidbody2D.velocity = new Vector2(0f, 10f);
		World.Frames(300);
		Assert.Equal(0, InGame_Script.AllCanOkFlag);
		World.Frames(150);
		Assert.Equal(2, InGame_Script.AllCanOkFlag);
	}

	[Fact]
	public void J23_Pause()
	{
		LevelScene scene = Level(3, 2000, new Vector3(-5f, 0f, 0f));
		World.Add<FacebookMenu>("FacebookMenu");
		World.Buttons("GUI_PAUSE", "GUI_PAUSE_RETURN");
		Rigidbody2D body = scene.Bottle.rigidbody2D;
		body.velocity = new Vector2(1f, 0f);
		World.Frames();
		// Releasing the pause button puts the bottle to sleep and shows the pause GUI; a shot
		// during the pause fires nothing, and the bottle does not move for 10 frames.
		World.Release("GUI_PAUSE");
		World.Frames();
		Assert.True(body.IsSleeping());
		Assert.Equal(1, Int(scene.GUICamera.gameObject, "PauseGUI"));
		Vector3 position = body.transform.position;
		Shoot(scene, 0f, 2f);
		World.Frames(10);
		Assert.Equal(position, body.transform.position);
		Assert.Equal(3, LevelValue.balls);
		// Returning wakes the bottle with its speed kept; a shot right after the return is still
		// ignored, and only one 25 frames later costs a ball and spawns one BallShoot.
		World.Release("GUI_PAUSE_RETURN");
		World.Frames();
		Assert.False(body.IsSleeping());
		Assert.True(body.velocity.x > 0.5f);
		Shoot(scene, 0f, 2f);
		Assert.Equal(3, LevelValue.balls);
		World.Frames(25);
		Shoot(scene, 0f, 2f);
		Assert.Equal(2, LevelValue.balls);
		Assert.Equal(1, World.Count("BallShoot(Clone)"));
	}

	[Fact]
	public void J24_WinScreen()
	{
		World.Reset();
		World.Menu();
		World.Buttons("GUI_WIN_BUTTON_NEXT", "GUI_WIN_BUTTON_MENU", "GUI_WIN_BUTTON_REPLAY");
		World.Frames();
		Application.LoadLevel("Level-004");
		GameGlobal.CurrentLevel = 4;
		// Replay reloads the current scene and sets FlagReplayInGame without a frame, and menu
		// loads newmap; next is checked after a frame and loads the scene after CurrentLevel 4,
		// Level-005.
		World.Release("GUI_WIN_BUTTON_REPLAY");
		Assert.Equal("Level-004", Application.loadedLevelName);
		Assert.Equal(1, GameGlobal.FlagReplayInGame);
		World.Release("GUI_WIN_BUTTON_MENU");
		Assert.Equal("newmap", Application.loadedLevelName);
		World.Release("GUI_WIN_BUTTON_NEXT");
		World.Frames();
		Assert.Equal("Level-005", Application.loadedLevelName);
	}
}
