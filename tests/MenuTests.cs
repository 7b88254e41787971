/*
 * Tests for the title and options menus, the exit prompt, languages, saved progress and the
 * credits. Each test resets the static state with World.Reset, attaches the component under test
 * to named objects, and drives it with World.Press or World.Frames. It then checks scene names,
 * label texts, GameGlobal fields, PlayerPrefs keys or transforms. Config files in the Resources
 * folder, the current culture and Application.platform are changed only inside try blocks and
 * restored in finally, so later tests see the usual values.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Folder of text config files next to the test binaries. Inside this class the name hides
	/// UnityEngine.Resources, so it means this path.
	/// </summary>
	static readonly string Resources = Path.Combine(AppContext.BaseDirectory, "Resources");

	[Theory]
	[InlineData("Bouton_Play", "newmap")]
	[InlineData("Bouton_Options", "options")]
	[InlineData("Options_Back", "title")]
	[InlineData("TextOptions_Credits", "credits")]
	[InlineData("Credits_Back", "options")]
	[InlineData("Bouton_GameCenter", "test")]
	[InlineData("Button_Sound_FX", "test")]
	public void J1_TitleAndOptionsNavigation(string button, string scene)
	{
		// Each case builds a single TestTouch button and presses it; the scene it loads depends
		// only on the object's name.
		World.Reset();
		World.Add<TestTouch>(button);
		World.Press(button);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void J2_ExitPrompt()
	{
		World.Reset();
		Animator camera = World.Add<Animator>("Camera");
		foreach (string name in new[] { "Bouton_Exit", "Bouton_no", "Bouton_yes" })
		{
			// All three buttons share one camera and its Animator, so each press acts on the same
			// camera.
			ExitTouch exit = World.Add<ExitTouch>(name);
			exit.UseCamera = camera.gameObject;
			exit.AnimatorCamera = camera;
		}
		World.Press("Bouton_Exit");
		// Exit turns the camera animator off and moves the camera to y 6.179976; No turns it back
		// on and returns the camera to y -0.74.
		Assert.False(camera.enabled);
		Assert.Equal(6.179976f, camera.transform.position.y);
		World.Press("Bouton_no");
		Assert.True(camera.enabled);
		Assert.Equal(-0.74f, camera.transform.position.y);
		// The flag is cleared before Yes so that the assertion sees only this press; World.Reset
		// leaves the flag alone.
		Application.quitCalled = false;
		World.Press("Bouton_yes");
		Assert.True(Application.quitCalled);
	}

	/// <summary>
	/// Builds the options scene and returns the Animator on its camera, whose CReset value J4
	/// reads. It calls World.Reset itself, so fields that Reset leaves alone, such as GM_Sound, are
	/// set before calling it, and fields Reset clears, such as LevelHighScore, are set after.
	/// </summary>
	static Animator Options()
	{
		World.Reset();
		OptionsScript options = World.Add<OptionsScript>("Options");
		options.cam = World.Add<Camera>("Camera");
		Animator animator = options.cam.gameObject.AddComponent<Animator>();
		foreach (string name in new[] { "Sound", "Music", "Control", "Language", "reset", "reset_no", "reset_yes", "Cheats" }) LevelScene.Label("TextOptions_" + name).gameObject.AddComponent<TestTouch>();
		LevelScene.Label("TextOptions_Sound_var");
		LevelScene.Label("TextOptions_Language_var");
		// One frame lets the options code fill in the on/off and language labels.
		World.Frames();
		return animator;
	}

	[Fact]
	public void J3_OptionSettings()
	{
		GameGlobal.GM_Sound = 1;
		GameGlobal.GM_Music = 0;
		GameGlobal.GM_Control = 0;
		Options();
		Assert.Equal("on", LevelScene.Text("TextOptions_Sound_var"));
		// Turning sound from on to off pauses the AudioListener, shows "off" and saves GM_Sound as
		// 0.
		World.Press("TextOptions_Sound");
		Assert.True(AudioListener.pause);
		Assert.Equal("off", LevelScene.Text("TextOptions_Sound_var"));
		Assert.True(PlayerPrefs.HasKey("GM_Sound"));
		Assert.Equal(0, PlayerPrefs.GetInt("GM_Sound"));
		// Music and Control both start at 0, and each press toggles them to 1.
		World.Press("TextOptions_Music");
		World.Press("TextOptions_Control");
		Assert.Equal(1, GameGlobal.GM_Music);
		Assert.Equal(1, GameGlobal.GM_Control);
		// The language moves from 1, set by World.Reset, to 2, and both the language name and the
		// sound state are rewritten in German.
		World.Press("TextOptions_Language");
		Assert.Equal("Deutsch", LevelScene.Text("TextOptions_Language_var"));
		Assert.Equal("aus", LevelScene.Text("TextOptions_Sound_var"));
		// Turning sound back on resumes the audio.
		World.Press("TextOptions_Sound");
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void J4_ResetProgress()
	{
		Animator camera = Options();
		GameGlobal.LevelHighScore[3] = 900;
		GameGlobal.LevelStars[3] = 2;
		GameGlobal.LevelMaxReach = 5;
		// The progress is saved first, so that the reset below has stored keys to clear as well.
		GameGlobal.SaveProgress();
		// CReset goes to 1 when the prompt opens and to 2 when it closes, whether by No or by Yes;
		// only Yes clears the progress.
		World.Press("TextOptions_reset");
		World.Frames();
		Assert.Equal(1, camera.GetInteger("CReset"));
		World.Press("TextOptions_reset_no");
		World.Frames();
		Assert.Equal(2, camera.GetInteger("CReset"));
		Assert.Equal(900, GameGlobal.LevelHighScore[3]);
		World.Press("TextOptions_reset");
		World.Frames();
		World.Press("TextOptions_reset_yes");
		World.Frames();
		Assert.Equal(2, camera.GetInteger("CReset"));
		Assert.Equal(0, GameGlobal.LevelHighScore[3]);
		Assert.Equal(0, GameGlobal.LevelStars[3]);
		// After the reset LevelMaxReach is -1, the same value World.Reset uses.
		Assert.Equal(-1, GameGlobal.LevelMaxReach);
		Assert.Equal(0, PlayerPrefs.GetInt("LevelHighScore3"));
	}

	[Fact]
	public void J5_Cheats()
	{
		Options();
		// The cheat unlocks all 100 levels and sets both bonus stocks to 99.
		World.Press("TextOptions_Cheats");
		Assert.Equal(100, GameGlobal.LevelMaxReach);
		Assert.Equal(99, GameGlobal.GM_ExtraBallsIN);
		Assert.Equal(99, GameGlobal.GM_ExtraShootgunIN);

		World.Reset();
		GameGlobal.GM_ExtraBallsIN = 1;
		// A CheatCodes.txt holding "1" makes LoadProgress apply the same cheat; the file is put
		// back to "0\n" even if loading throws.
		File.WriteAllText(Path.Combine(Resources, "CheatCodes.txt"), "1");
		try { GameGlobal.LoadProgress(); }
		finally { File.WriteAllText(Path.Combine(Resources, "CheatCodes.txt"), "0\n"); }
		Assert.Equal(100, GameGlobal.LevelMaxReach);
		Assert.Equal(99, GameGlobal.GM_ExtraBallsIN);
	}

	[Fact]
	public void J6_Languages()
	{
		World.Reset();
		LevelScene.Label("GUI_PLAY");
		LevelScene.Label("TextOptions_Sound");
		World.Add<ChangeLanguage>("Language");
		// Only the fifth entry is enabled, so on its first frame ChangeLanguage moves from index 1
		// to index 4, which gives the Italian texts below.
		File.WriteAllText(Path.Combine(Resources, "LanguageConfig.txt"), "0 0 0 0 1");
		try { World.Frames(); }
		finally { File.WriteAllText(Path.Combine(Resources, "LanguageConfig.txt"), "1 1 1 1 1\n"); }
		Assert.Equal("Gioca", LevelScene.Text("GUI_PLAY"));
		Assert.Equal("Effetti sonori", LevelScene.Text("TextOptions_Sound"));
		// With every language enabled, Change keeps the current index 0 rather than stepping past
		// it.
		GameGlobal.langConfig = new int[] { 1, 1, 1, 1, 1, 1, 1, 1 };
		GameGlobal.GM_Language = 0;
		ChangeLanguage.Change();
		Assert.Equal("Jouer", LevelScene.Text("GUI_PLAY"));
	}

	/// <summary>
	/// Change keeps an enabled index and otherwise moves forward to the next enabled one, wrapping
	/// around. For example, 1 goes to 3 past the disabled 2, 3 goes past 4 to 0, and 7, beyond the
	/// five entries, ends on 2, the only enabled index.
	/// </summary>
	[Theory]
	[InlineData(new[] { 1, 0, 0, 1, 0 }, 1, 3)]
	[InlineData(new[] { 1, 1, 0, 0, 0 }, 3, 0)]
	[InlineData(new[] { 0, 0, 1, 0, 0 }, 7, 2)]
	public void LanguageAdaptorStepsToAnEnabledLanguageWrapsAroundAndForcesASingleOne(int[] config, int language, int expected)
	{
		World.Reset();
		LevelScene.Label("GUI_PLAY");
		GameGlobal.langConfig = config;
		GameGlobal.GM_Language = language;
		ChangeLanguage.Change();
		Assert.Equal(expected, GameGlobal.GM_Language);
		// The expected label is the play word at the resulting index, from 0 to 4.
		Assert.Equal(new[] { "Jouer", "Play", "Spielen", "Jugar", "Gioca" }[expected], LevelScene.Text("GUI_PLAY"));
	}

	[Fact]
	public void AMissingTranslationShowsTheFrenchTextMarked()
	{
		World.Reset();
		LevelScene.Label("GUI_PLAY");
		GameGlobal.GM_Language = 3;
		// The texts follow the label name. With language 3 and an empty translation, the first
		// text is shown between *T* marks; with language 0 it is shown as it is.
		ChangeLanguage.VsChangeTextMulti("GUI_PLAY", "menu", "", "", "", "");
		Assert.Equal("*T*menu*T*", LevelScene.Text("GUI_PLAY"));
		GameGlobal.GM_Language = 0;
		ChangeLanguage.VsChangeTextMulti("GUI_PLAY", "menu", "", "", "", "");
		Assert.Equal("menu", LevelScene.Text("GUI_PLAY"));
	}

	[Fact]
	public void J7_Progress()
	{
		World.Reset();
		PlayerPrefs.SetInt("LevelHighScore4", 1500);
		PlayerPrefs.SetInt("LevelMaxReach", 4);
		PlayerPrefs.SetInt("GM_Sound", 0);
		// With FirstTimeLaunch 0 the language is expected to come from the current culture, and
		// de-DE gives 2.
		GameGlobal.FirstTimeLaunch = 0;
		World.Add<GameGlobal>("GameGlobal");
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		// The culture is put back even if the frame throws, so the following tests do not run
		// under de-DE.
		try { World.Frames(); }
		finally { CultureInfo.CurrentCulture = culture; }
		// The frame loads the preset PlayerPrefs keys: score 1500 for index 4, reach 4, and sound
		// 0, which pauses the audio.
		Assert.Equal(1500, GameGlobal.LevelHighScore[4]);
		Assert.Equal(4, GameGlobal.LevelMaxReach);
		Assert.Equal(2, GameGlobal.GM_Language);
		Assert.True(AudioListener.pause);
		GameGlobal.LevelHighScore[5] = 700;
		// SaveProgress writes each score under "LevelHighScore" plus the index, and stores the
		// language as well.
		GameGlobal.SaveProgress();
		Assert.Equal(700, PlayerPrefs.GetInt("LevelHighScore5"));
		Assert.Equal(2, PlayerPrefs.GetInt("GM_Language"));

		// a first launch in the editor, where the Java bridge is missing, takes English
		World.Reset();
		GameGlobal.FirstTimeLaunch = 0;
		GameGlobal.GM_Language = 0;
		// The platform is set back to Android in finally, for the tests that follow.
		Application.platform = RuntimePlatform.WindowsEditor;
		try { World.Add<GameGlobal>("GameGlobal"); World.Frames(); }
		finally { Application.platform = RuntimePlatform.Android; }
		Assert.Equal(1, GameGlobal.GM_Language);
		// The editor path is also expected to leave the volume at 1.
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void LoadProgressKeepsDefaultsForMissingKeysAndASavedLanguageOverTheLocale()
	{
		World.Reset();
		// These four values are set before loading. The test expects CurrentLevel, LevelMax and
		// LevelMaxReach to be replaced by 0, 100 and -1 although no keys exist for them, while
		// GM_ExtraBallsIN, which also has no key, keeps 5.
		GameGlobal.CurrentLevel = 7;
		GameGlobal.LevelMax = 3;
		GameGlobal.LevelMaxReach = 7;
		GameGlobal.GM_ExtraBallsIN = 5;
		// A saved language of 3 is expected to win over the French culture.
		PlayerPrefs.SetInt("GM_Language", 3);
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
		try { GameGlobal.LoadProgress(); }
		finally { CultureInfo.CurrentCulture = culture; }
		Assert.Equal(0, GameGlobal.CurrentLevel);
		Assert.Equal(100, GameGlobal.LevelMax);
		Assert.Equal(-1, GameGlobal.LevelMaxReach);
		Assert.Equal(5, GameGlobal.GM_ExtraBallsIN);
		Assert.Equal(3, GameGlobal.GM_Language);
	}

	[Fact]
	public void J8_Credits()
	{
		World.Reset();
		World.Add<Camera>("Main Camera").tag = "MainCamera";
		CreditScroll scroll = World.Add<CreditScroll>("Credits");
		// After one frame, the test expects both backgrounds to be 29.995 further right and the
		// text to be 0.005 higher.
		scroll.transform.position = new Vector3(-29.995f, 0f, 0f);
		CreditScroll2 scroll2 = World.Add<CreditScroll2>("Credits2");
		scroll2.transform.position = new Vector3(0.005f, 0f, 0f);
		CreditScrollText text = World.Add<CreditScrollText>("Text");
		text.transform.position = new Vector3(0.5f, 0f, -25f);
		World.Frames();
		Assert.Equal(0f, scroll.transform.position.x);
		Assert.Equal(30f, scroll2.transform.position.x);
		Assert.Equal(0.005f, text.transform.position.y, 4);

		// a drag up by one unit (72 pixels), then the push kept after the release
		Input.mousePosition = new Vector3(640f, 360f, 0f);
		Input.mouseDown = true;
		World.Frames();
		Input.mouseHeld = true;
		Input.mousePosition = new Vector3(640f, 432f, 0f);
		World.Frames();
		Assert.Equal(1f, text.transform.position.y, 1);
		Input.mouseHeld = false;
		Input.mouseUp = true;
		World.Frames();
		// This value is read after the release frame, so the rise measured next comes only from
		// the push kept after the release.
		float released = text.transform.position.y;
		World.Frames(10);
		Assert.True(text.transform.position.y - released > 0.1f);
	}

	[Fact]
	public void CreditScrollTextStaysBetweenMinusTwoAndFive()
	{
		World.Reset();
		World.Add<Camera>("Main Camera").tag = "MainCamera";
		CreditScrollText text = World.Add<CreditScrollText>("Text");
		// 360 px is 5 units at 72 px per unit. Each pass puts the text back at y 0 first, and the
		// test expects -2 after both the upward and the downward drag.
		foreach (float drag in new[] { 360f, -360f })
		{
			text.transform.position = new Vector3(0.5f, 0f, -25f);
			Input.mousePosition = new Vector3(640f, 360f, 0f);
			Input.mouseDown = true;
			World.Frames();
			Input.mouseHeld = true;
			Input.mousePosition = new Vector3(640f, 360f + drag, 0f);
			World.Frames();
			Input.mouseHeld = false;
			Assert.Equal(-2f, text.transform.position.y, 3);
		}
	}
}
