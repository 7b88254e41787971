/*
 * Tests for the level map, level selection, the scrolling cameras, the social panel, the shop, the
 * bonus choice and the leaderboard. Every test starts with World.Reset, directly or through Shop,
 * because GameGlobal and PlayerPrefs are static and shared between tests. Each test then sets
 * GameGlobal values and builds a small scene of named objects before running frames. It drives the
 * scene by releasing buttons or moving the mouse, and reads back label texts, transforms, animator
 * values, scene names or console output.
 */
using UnityEngine;
using Xunit;

public class MapTests
{
	/// <summary>
	/// Position of the GUI camera, which the tests use to tell the panels apart: they expect y 3.29
	/// on the map, -10.34882 on the social panel and -19.89526 in the shop. It looks the object up
	/// by name each time, so World.Menu or World.Map must have created it.
	/// </summary>
	static Vector3 GUICamera { get { return GameObject.Find("GUI Camera").transform.localPosition; } }

	[Fact]
	public void J9_LevelMap()
	{
		World.Reset();
		// Stars 3, 1 and 2 on the first three levels add up to the total of 6 checked below.
		GameGlobal.LevelStars[0] = 3;
		GameGlobal.LevelStars[1] = 1;
		GameGlobal.LevelStars[2] = 2;
		// Only indexes up to 1 count as reached, so step 1 and step 2 are expected to be drawn in
		// different colours.
		GameGlobal.LevelMaxReach = 1;
		// CurrentLevel is a zero-based index: index 2 is shown as "3", together with its high
		// score 1200 and its 2 stars.
		GameGlobal.CurrentLevel = 2;
		GameGlobal.LevelHighScore[2] = 1200;
		GameGlobal.GM_ExtraBallsIN = 4;
		MapGeneration map = World.Map();
		World.Frames();
		// World.Count also counts the template step's own active Line child, so one is subtracted
		// to count the 100 generated steps.
		Assert.Equal(100, World.Count("Line") - 1);
		Assert.Equal("6", LevelScene.Text("GUI_Text_TotalStars"));
		// Step 0 has three stars and step 1 has one, so each step holds as many Animators as
		// LevelStars gives it.
		Assert.Equal(3, GameObject.Find("Step-0").GetComponentsInChildren<Animator>().Length);
		Assert.Single(GameObject.Find("Step-1").GetComponentsInChildren<Animator>());
		// Step labels are one-based: the label object Gui_41 reads 42.
		Assert.Equal("42", LevelScene.Text("Gui_41"));
		Assert.Equal(Color.white, GameObject.Find("Step-1").GetComponentInChildren<SpriteRenderer>().color);
		Assert.Equal(new Color(0.66f, 0.66f, 0.066f, 0.66f), GameObject.Find("Step-2").GetComponentInChildren<SpriteRenderer>().color);
		Assert.Equal(1000f, GameObject.Find("Step-50").GetComponentInChildren<LineRenderer>().GetPosition(0).x);
		Assert.Equal("3", LevelScene.Text("GUI_Map_Level"));
		Assert.Equal("1200", LevelScene.Text("GUI_Map_Score"));
		Assert.Equal("*Phrase du niveau 3*", LevelScene.Text("GUI_Map_Level_Text"));
		Assert.Equal(2, map.MapStarsAnimator.GetInteger("StarsValue"));
		Assert.Equal("4", LevelScene.Text("GUI_Text_Bonus1"));
		// 100 frames are 2 s of game time at 0.02 s each.
		World.Frames(100);
		MapGeneration.ChangeMap();
		Assert.Equal(40f, map.LuckyLuke.transform.position.x);
		Assert.Equal(40f, map.MainCamera.transform.position.x, 3);
		Assert.Equal(-310.44f, map.MainCamera.transform.position.z, 3);
	}

	[Fact]
	public void J10_LevelSelectAndPlay()
	{
		World.Reset();
		World.Menu();
		// Every named object gets the same buttontouch component, so what a release does depends
		// on the object's name.
		World.Buttons("GUI_Menu_Niveau", "GUI_Menu_Choix_Niveau", "GUI_Play", "GUI_back");
		World.Frames();
		World.Release("GUI_back");
		Assert.Equal("title", Application.loadedLevelName);
		// From level 0, two releases of GUI_Menu_Choix_Niveau and one of GUI_Menu_Niveau leave
		// level 1, so the first moves forward and the second moves back.
		World.Release("GUI_Menu_Choix_Niveau");
		World.Release("GUI_Menu_Choix_Niveau");
		World.Release("GUI_Menu_Niveau");
		Assert.Equal(1, GameGlobal.CurrentLevel);
		World.Release("GUI_Play");
		// Play shows the loading indicator at once, but the scene name only changes after the
		// following frame.
		Assert.True(Handheld.indicatorShown);
		World.Frames();
		Assert.Equal("Level-001", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectStaysWithin0And100AndLevel100GoesToTheCredits()
	{
		World.Reset();
		World.Menu();
		World.Buttons("GUI_Menu_Niveau", "GUI_Menu_Choix_Niveau", "GUI_Play", "GUI_WIN_BUTTON_NEXT");
		World.Frames();
		// Stepping back from level 0 keeps it at 0.
		World.Release("GUI_Menu_Niveau");
		Assert.Equal(0, GameGlobal.CurrentLevel);
		// Index 99 is the hundredth level, so the win screen's next button leads to the credits
		// instead of another level.
		GameGlobal.CurrentLevel = 99;
		World.Release("GUI_WIN_BUTTON_NEXT");
		Assert.Equal("credits2", Application.loadedLevelName);
		// The test expects 100 after this step, and Play then to load Level-099, while level 1 in
		// J10 loads Level-001.
		World.Release("GUI_Menu_Choix_Niveau");
		Assert.Equal(100, GameGlobal.CurrentLevel);
		World.Release("GUI_Play");
		World.Frames();
		Assert.Equal("Level-099", Application.loadedLevelName);
	}

	/// <summary>
	/// Builds a camera named View driven by a T scroll component, with limits at x 0 and x right,
	/// runs one frame and returns the camera whose position the tests check. scroll is dynamic
	/// because TheCamera, leftLimit and rightLimit belong to the concrete scroll classes, not to
	/// MonoBehaviour; a T without them fails at run time with a binder exception.
	/// </summary>
	static GameObject Scroll<T>(float right) where T : MonoBehaviour, new()
	{
		GameObject view = World.Add<Camera>("View").gameObject;
		dynamic scroll = World.Add<T>("Scroll");
		scroll.TheCamera = view;
		scroll.leftLimit = new GameObject("Left");
		scroll.rightLimit = LevelScene.Make("Right", new Vector3(right, 0f, 0f));
		World.Frames();
		return view;
	}

	// Pressed at one screen x, dragged to another over 0.3 s, released further on.
	static void Drag(float from, float to)
	{
		// Press and hold are separate flags: the first frame sees only the press, and the next
		// fifteen see the button held.
		Input.mousePosition = new Vector3(from, 360f, 0f);
		Input.mouseDown = true;
		World.Frames();
		Input.mouseHeld = true;
		for (int i = 1; i <= 15; i++)
		{
			// Linear steps: from 800 to 400 each frame moves -26.67 px, and i = 15 lands exactly
			// on 400.
			Input.mousePosition = new Vector3(from + (to - from) * i / 15f, 360f, 0f);
			World.Frames();
		}
		Input.mouseHeld = false;
		Input.mouseUp = true;
		// The release point lies one more step along, 373.33 px for 800 to 400, so the movement
		// carries on into the release frame.
		Input.mousePosition = new Vector3(to + (to - from) / 15f, 360f, 0f);
		World.Frames();
	}

	[Fact]
	public void J11_MapAndShopScrolling()
	{
		World.Reset();
		World.Menu();
		GameGlobal.CurrentLevel = 2;
		Transform map = Scroll<CameraScroll>(100f).transform;
		// With CurrentLevel 2, the test expects the map camera to start at x 3.7.
		Assert.Equal(3.7f, map.position.x);
		// Dragging the pointer to the left moves the camera to the right, past 4.5.
		Drag(800f, 400f);
		float x = map.position.x;
		Assert.True(x > 4.5f);
		// One more frame with no input still moves it further, so the scroll keeps momentum after
		// the release.
		World.Frames();
		Assert.True(map.position.x > x);
		// With the GUI camera at the social panel's height the map must not scroll, so the same
		// drag leaves x unchanged.
		GameObject.Find("GUI Camera").transform.localPosition = new Vector3(-27.89f, -10.34882f, -310f);
		x = map.position.x;
		Drag(800f, 400f);
		Assert.Equal(x, map.position.x);

		World.Reset();
		World.Menu();
		// The shop limits are x 0 and 2; a drag of 1100 px is expected to end clamped at the right
		// limit, 2.
		Transform shop = Scroll<CameraScrollInApp>(2f).transform;
		Drag(1200f, 100f);
		Assert.Equal(2f, shop.position.x);

		// CameraScrollXX reacts to the press alone, with no drag; the test expects y -4.306 after
		// pressing at (100, 50).
		Camera view = World.Add<Camera>("XX");
		World.Add<CameraScrollXX>("ScrollXX").CameraScrollX = view.gameObject;
		Input.mousePosition = new Vector3(100f, 50f, 0f);
		Input.mouseDown = true;
		World.Frames();
		Assert.Equal(-4.306f, view.transform.localPosition.y, 3);
	}

	[Fact]
	public void J12_SocialPanelAndFacebook()
	{
		World.Reset();
		// World.Menu returns the FacebookMenu it created, so the test can wire the invite and
		// share buttons to it directly.
		FacebookMenu menu = World.Menu();
		World.Buttons("GUI_SOCIAL", "GUI_back_2", "GUI_Facebook_Login", "GUI_Facebook_Invitation", "GUI_Facebook_Share", "GUI_Facebook_JoinUS");
		// The login button needs a text mesh so that its Login/Logout caption can be read.
		GameObject.Find("GUI_Facebook_Login").AddComponent<EasyFontTextMesh>();
		menu.InviteBtn = GameObject.Find("GUI_Facebook_Invitation");
		menu.ShareBtn = GameObject.Find("GUI_Facebook_Share");
		World.Frames();
		// World.Reset logs out any user, so the session counts as connected but not logged in, and
		// the invite button starts hidden.
		Assert.True(ASE_Facebook.IsConnected());
		Assert.False(menu.InviteBtn.activeSelf);
		Assert.Equal("Facebook\nLogin", LevelScene.Text("GUI_Facebook_Login"));
		// Opening the social panel moves the GUI camera and sets FlagDesactiveTouch to 1; the back
		// button clears both again.
		World.Release("GUI_SOCIAL");
		Assert.Equal(-10.34882f, GUICamera.y);
		Assert.Equal(1, MapGeneration.FlagDesactiveTouch);
		// The event and share calls are only visible as console lines, so the output is captured.
		string log = World.Log(() => { World.Release("GUI_Facebook_Login"); World.Frames(); });
		Assert.Contains("Flurry: LOGIN_FACEBOOK_BUTTON", log);
		Assert.True(menu.InviteBtn.activeSelf);
		Assert.True(menu.ShareBtn.activeSelf);
		Assert.Equal("Facebook\nLogout", LevelScene.Text("GUI_Facebook_Login"));
		log = World.Log(() => { World.Release("GUI_Facebook_Invitation"); World.Release("GUI_Facebook_Share"); World.Release("GUI_Facebook_JoinUS"); });
		Assert.Contains("Facebook: invite Invitation", log);
		Assert.Contains("Facebook: publish", log);
		Assert.Contains("Flurry: JOIN_US", log);
		Assert.Equal("http://www.facebook.com/examplestudio", Application.openedURL);
		// A second release of the login button logs out, which hides the share button again.
		World.Release("GUI_Facebook_Login");
		World.Frames();
		Assert.False(menu.ShareBtn.activeSelf);
		World.Release("GUI_back_2");
		Assert.Equal(3.29f, GUICamera.y);
		Assert.Equal(0, MapGeneration.FlagDesactiveTouch);
	}

	/// <summary>
	/// Shared setup for the shop tests: 2 balls and 1 shotgun, a map scene, the purchase manager
	/// with its four price and subtitle labels, one frame for start-up, and then the shop opened.
	/// </summary>
	static void Shop()
	{
		World.Reset();
		GameGlobal.GM_ExtraBallsIN = 2;
		GameGlobal.GM_ExtraShootgunIN = 1;
		World.Map();
		World.Add<InAppManager>("InApp");
		foreach (string label in new[] { "Price_1", "Price_2", "Sub_1", "Sub_2" }) LevelScene.Label("GUI_InApp_Text_" + label);
		World.Buttons("GUI_Shop", "GUI_back_3", "__InAppShop_1");
		World.Frames();
		World.Release("GUI_Shop");
	}

	[Fact]
	public void J13_Shop()
	{
		Shop();
		Assert.Equal("$0.99", LevelScene.Text("GUI_InApp_Text_Price_1"));
		Assert.Equal("extra balls x3", LevelScene.Text("GUI_InApp_Text_Sub_1"));
		Assert.Equal("winchester x3", LevelScene.Text("GUI_InApp_Text_Sub_2"));
		// The shop moves the GUI camera to y -19.89526, and CameraShop stays findable until the
		// back button is released.
		Assert.Equal(-19.89526f, GUICamera.y);
		Assert.NotNull(GameObject.Find("CameraShop"));
		// A purchase is a press with the pointer at (600, 300), three held frames, and then a
		// release.
		string log = World.Log(() =>
		{
			Input.mousePosition = new Vector3(600f, 300f, 0f);
			Input.mouseDown = true;
			World.Press("__InAppShop_1");
			World.Frames();
			Input.mouseHeld = true;
			World.Frames(3);
			World.Release("__InAppShop_1");
			Input.mouseHeld = false;
		});
		// The failed purchase hides the loading indicator again and leaves the ball count at 2.
		Assert.Contains("Purchase failed: extraballs", log);
		Assert.False(Handheld.indicatorShown);
		Assert.Equal(2, GameGlobal.GM_ExtraBallsIN);
		World.Release("GUI_back_3");
		Assert.Equal(3.29f, GUICamera.y);
		Assert.Null(GameObject.Find("CameraShop"));
	}

	[Fact]
	public void ACompletedPurchaseAddsThreeSavesAndReturnsToTheMap()
	{
		Shop();
		// The completion handler is raised directly with item 1. World.Reset sets this event to
		// null, so the call relies on Shop's setup having assigned it.
		Unibiller.onPurchaseCompleteEvent(new PurchaseEvent { PurchasedItem = Unibiller.AllPurchasableItems[1] });
		// The 1 shotgun owned plus the 3 bought gives 4, both in GameGlobal and in PlayerPrefs,
		// while the balls stay at 2.
		Assert.Equal(4, GameGlobal.GM_ExtraShootgunIN);
		Assert.Equal(4, PlayerPrefs.GetInt("GM_ExtraShootgunIN"));
		Assert.Equal(2, GameGlobal.GM_ExtraBallsIN);
		Assert.Null(GameObject.Find("CameraShop"));
		Assert.NotNull(GameObject.Find("MainCameraScroll"));
		Assert.Equal(3.29f, GUICamera.y);
	}

	[Fact]
	public void J14_BonusChoice()
	{
		World.Reset();
		GameGlobal.GM_ExtraBallsIN = 1;
		GameGlobal.GM_ExtraShootgunIN = 0;
		MapGeneration map = World.Map();
		World.Buttons("GUI_Bonus1", "GUI_Bonus2");
		World.Frames();
		// With one ball owned, Bonus1 selects the ball bonus: flag 1 and animator selection 1.
		World.Release("GUI_Bonus1");
		Assert.Equal(1, GameGlobal.Flag_ExtaBalls);
		Assert.Equal(1, map.BonusAnimX.GetInteger("BonusSelection"));
		// With no shotgun owned, Bonus2 does nothing, so its flag stays 0 and the selection stays
		// on the balls.
		World.Release("GUI_Bonus2");
		Assert.Equal(0, GameGlobal.Flag_ExtraShootgun);
		Assert.Equal(1, map.BonusAnimX.GetInteger("BonusSelection"));
		// Releasing Bonus1 again toggles it off and clears the selection to 0.
		World.Release("GUI_Bonus1");
		Assert.Equal(0, GameGlobal.Flag_ExtaBalls);
		Assert.Equal(0, map.BonusAnimX.GetInteger("BonusSelection"));
		// Once a shotgun is owned, Bonus2 selects it, giving selection 2.
		GameGlobal.GM_ExtraShootgunIN = 1;
		World.Release("GUI_Bonus2");
		Assert.Equal(1, GameGlobal.Flag_ExtraShootgun);
		Assert.Equal(2, map.BonusAnimX.GetInteger("BonusSelection"));
	}

	[Fact]
	public void J15_Leaderboard()
	{
		World.Reset();
		World.Menu();
		World.Buttons("GUI_Facebook_LeaderBoard");
		World.Frames();
		// VSSocial.Init runs after the frame and before the scores are saved and the board is
		// opened.
		VSSocial.Init();
		GameGlobal.LevelHighScore[0] = 1200;
		GameGlobal.LevelHighScore[7] = 800;
		GameGlobal.SaveProgress();
		// The reported best score is the sum over the levels: 1200 + 800 = 2000.
		string log = World.Log(() => World.Release("GUI_Facebook_LeaderBoard"));
		Assert.Contains("Leaderboard BESTSCORE: 2000", log);
	}
}
