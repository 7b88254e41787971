/*
 * Handles clicks on options and title objects by their names. It loads scenes, toggles the
 * control, music, sound and language settings, refreshes the labels through
 * OptionsScript.ChangeOptions, and runs a reset that clears progress and saves. The reset takes
 * two steps: the reset object sets GM_Reset_Flag to 1, and either answer ends by setting it to 2
 * for OptionsScript to act on.
 */
using UnityEngine;

public class TestTouch : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnMouseEnter()
	{
	}

	private void OnMouseExit()
	{
	}

	private void OnMouseDown()
	{
		if (name == "TextOptions_Cheats")
		{
			// Unlocks every level and sets both bonus counts to 99.
			GameGlobal.LevelMaxReach = 100;
			GameGlobal.LevelMax = 100;
			GameGlobal.GM_ExtraBallsIN = 99;
			GameGlobal.GM_ExtraShootgunIN = 99;
		}
		if (name == "Button_Sound_FX")
		{
			Application.LoadLevel("test");
		}
		if (name == "Bouton_Play")
		{
			Application.LoadLevel("newmap");
		}
		if (name == "Bouton_Options")
		{
			Application.LoadLevel("options");
		}
		if (name == "Options_Back")
		{
			Application.LoadLevel("title");
		}
		if (name == "TextOptions_Credits")
		{
			Application.LoadLevel("credits");
		}
		if (name == "Credits_Back")
		{
			Application.LoadLevel("options");
		}
		if (name == "Bouton_GameCenter")
		{
			Application.LoadLevel("test");
		}
		if (name == "TextOptions_Control")
		{
			if (GameGlobal.GM_Control == 0)
			{
				GameGlobal.GM_Control = 1;
			}
			else
			{
				GameGlobal.GM_Control = 0;
			}
			OptionsScript.ChangeOptions();
		}
		if (name == "TextOptions_Music")
		{
			if (GameGlobal.GM_Music == 0)
			{
				GameGlobal.GM_Music = 1;
			}
			else
			{
				GameGlobal.GM_Music = 0;
			}
			OptionsScript.ChangeOptions();
		}
		// Only the sound toggle applies the audio pause at once and saves progress immediately.
		if (name == "TextOptions_Sound")
		{
			if (GameGlobal.GM_Sound == 0)
			{
				GameGlobal.GM_Sound = 1;
			}
			else
			{
				GameGlobal.GM_Sound = 0;
			}
			if (GameGlobal.GM_Sound == 0)
			{
				UnityEngine.AudioListener.pause = true;
			}
			else
			{
				UnityEngine.AudioListener.pause = false;
			}
			OptionsScript.ChangeOptions();
			GameGlobal.SaveProgress();
		}
		if (name == "TextOptions_Language")
		{
			// Cycles through languages 0 to 4, wrapping back to 0.
			GameGlobal.GM_Language++;
			if (GameGlobal.GM_Language > 4)
			{
				GameGlobal.GM_Language = 0;
			}
			OptionsScript.ChangeOptions();
		}
		if (name == "TextOptions_reset")
		{
			GameGlobal.GM_Reset_Flag = 1;
		}
		if (name == "TextOptions_reset_no")
		{
			GameGlobal.GM_Reset_Flag = 2;
		}
		if (name == "TextOptions_reset_yes")
		{
			GameGlobal.CurrentLevel = 0;
			GameGlobal.LevelMax = 100;
			// Evaluates to -1, since CurrentLevel was just set to 0.
			GameGlobal.LevelMaxReach = GameGlobal.CurrentLevel - 1;
			GameGlobal.AnimLucky = 0;
			GameGlobal.LevelMax = 100;
			GameGlobal.LevelScore = 0;
			GameGlobal.CurrentLevelStars = 0;
			// Clears 1000 entries, so LevelStars and LevelHighScore must each hold at least that
			// many.
			for (int i = 0; i < 1000; i++)
			{
				GameGlobal.LevelStars[i] = 0;
				GameGlobal.LevelHighScore[i] = 0;
			}
			GameGlobal.GM_Control = 0;
			GameGlobal.Scene_count = 0;
			GameGlobal.FlagReplayInGame = 0;
			GameGlobal.SaveProgress();
			GameGlobal.GM_Reset_Flag = 2;
		}
	}
}
