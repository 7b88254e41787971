/*
 * Helpers shared by all the test classes. Reset clears the scene, PlayerPrefs, the input, the
 * purchase callbacks and several GameGlobal fields, and Frames advances the engine. Add, Child,
 * Buttons, Menu and Map build named objects, Press and Release send mouse messages by name, and
 * Log captures console output. Parallel test runs are disabled for the whole assembly because all
 * of this state is static and shared by every test.
 */
using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// The engine's part for the tests: a fresh scene, frames, mouse messages and the log.
static class World
{
	public static void Reset()
	{
		// FindObjectsOfTypeAll also returns inactive objects, so hidden panels left by the
		// previous test are destroyed too.
		foreach (GameObject go in Resources.FindObjectsOfTypeAll(typeof(GameObject))) UnityEngine.Object.DestroyImmediate(go);
		PlayerPrefs.DeleteAll();
		Application.loadedLevelName = "";
		Input.mouseHeld = false;
		Input.keys.Clear();
		Unibiller.onPurchaseCompleteEvent = null;
		Unibiller.onPurchaseFailed = null;
		Unibiller.onPurchaseCancelled = null;
		Unibiller.onBillerReady = null;
		// Fields not set here, such as GM_Sound, GM_ExtraBallsIN or FlagDesactiveTouch, keep
		// whatever the last test left.
		GameGlobal.FirstTimeLaunch = 1;
		GameGlobal.langConfig = new int[] { 1, 1, 1, 1, 1, 1, 1, 1 };
		GameGlobal.GM_Language = 1;
		GameGlobal.CurrentLevel = 0;
		GameGlobal.LevelMaxReach = -1;
		GameGlobal.Flag_ExtaBalls = 0;
		GameGlobal.Flag_ExtraShootgun = 0;
		Array.Clear(GameGlobal.LevelHighScore);
		Array.Clear(GameGlobal.LevelStars);
		// Logs out only when a user id is set.
		if (ASE_Facebook.GetUserId() != "") ASE_Facebook.Logout();
	}

	public static void Frames(int count = 1)
	{
		// Each frame is a fixed 0.02 s: 15 frames are 0.3 s and 100 frames are 2 s.
		for (int i = 0; i < count; i++) Engine.RunFrame(0.02f);
	}

	public static T Add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	public static T Child<T>(GameObject parent, string name) where T : Component, new()
	{
		T c = Add<T>(name);
		c.transform.parent = parent.transform;
		return c;
	}

	/// <summary>
	/// Find takes the object with that name; if no object has the name, Find returns null and the
	/// message call fails.
	/// </summary>
	public static void Press(string name) { GameObject.Find(name).SendMessage("OnMouseDown"); }
	public static void Release(string name) { GameObject.Find(name).SendMessage("OnMouseUp"); }

	public static string Log(Action action)
	{
		TextWriter old = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		// Console.Out is restored in finally; if the action throws, the captured output is lost
		// along with the exception.
		try { action(); }
		finally { Console.SetOut(old); }
		return log.ToString();
	}

	// The cameras and the social panel that the menus' buttons use.
	public static FacebookMenu Menu()
	{
		// Tagged so that code looking up the main camera by its tag finds it.
		Add<Camera>("Main Camera").tag = "MainCamera";
		Add<Camera>("GUI Camera");
		return Add<FacebookMenu>("FacebookMenu");
	}

	// Counts the active objects of that name.
	public static int Count(string name)
	{
		int count = 0;
		// Only active objects are counted, so a template that stays active in the scene is counted
		// as well.
		foreach (GameObject go in Resources.FindObjectsOfTypeAll(typeof(GameObject))) if (go.name == name && go.activeInHierarchy) count++;
		return count;
	}

	public static void Buttons(params string[] names)
	{
		foreach (string name in names) Add<buttontouch>(name);
	}

	// The map scene: the step template with its sprite, light, number, stars and path line.
	public static MapGeneration Map()
	{
		Menu();
		MapGeneration map = Add<MapGeneration>("Map");
		// The template step stays in the scene at the root, which is why J9 subtracts one from the
		// Line count.
		GameObject step = new GameObject("Step");
		map.Anim_Step = step;
		map.Anim_Step_Sprite = Child<SpriteRenderer>(step, "Sprite").gameObject;
		map.Anim_Step_Light = Child<SpriteRenderer>(step, "Light").gameObject;
		map.Anim_Step_Number = Child<EasyFontTextMesh>(step, "Number").gameObject;
		map.StepStars1 = Child<Animator>(step, "Star1").gameObject;
		map.StepStars2 = Child<Animator>(step, "Star2").gameObject;
		map.StepStars3 = Child<Animator>(step, "Star3").gameObject;
		map.LineR = Child<LineRenderer>(step, "Line").gameObject;
		map.LuckyLuke = Add<SpriteRenderer>("LuckyLuke").gameObject;
		// Reuses the camera that Menu has just created.
		map.MainCamera = GameObject.Find("Main Camera").camera;
		map.MapStarsAnimator = Add<Animator>("MapStars");
		map.BonusAnimX = Add<Animator>("BonusAnim");
		map.CameraShop = new GameObject("CameraShop");
		map.GO_MainCameraScroll = new GameObject("MainCameraScroll");
		map.GO_ShopCameraScroll = new GameObject("ShopCameraScroll");
		foreach (string label in new[] { "GUI_Text_TotalStars", "GUI_Map_Score", "GUI_Map_Level", "GUI_Map_Level_Text", "GUI_Text_Bonus1", "GUI_Text_Bonus2" }) LevelScene.Label(label);
		return map;
	}
}
