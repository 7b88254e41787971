/*
 * Routes clicks on map, pause, win-screen, shop and Facebook buttons by object name. Each click
 * changes GameGlobal and InGame_Script state, moves the GUI camera between panels, logs an
 * analytics event or loads a scene. Update tracks how long the pointer has been held still, so
 * shop purchases fire only after a deliberate press and not at the end of a drag. The shop and
 * bonus buttons use static references set by MapGeneration.Start, so that scene object must have
 * started first.
 */
using System.Collections;
using UnityEngine;

public class buttontouch : MonoBehaviour
{
	/// <summary>
	/// Seconds the button has been held without horizontal movement; reset on each press and
	/// whenever the pointer drifts.
	/// </summary>
	private float timer;

	private Vector3 _lastposition;

	/// <summary>
	/// Cleared on the first Start; not read anywhere else in this class.
	/// </summary>
	private static bool firstStart = true;

	private IEnumerator LoadLevelWithIndicator(string level)
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		// Yields at least one frame so the activity indicator can appear before the scene load
		// begins.
		yield return new WaitForSeconds(0f);
		Application.LoadLevel(level);
	}

	private void PlayLevel()
	{
		// Level 100 goes to the credits scene. Any other level index is zero-padded to three
		// digits, so level 7 loads "Level-007".
		if (GameGlobal.CurrentLevel != 100)
		{
			StartCoroutine(this.LoadLevelWithIndicator("Level-" + GameGlobal.CurrentLevel.ToString("d3")));
		}
		else
		{
			Application.LoadLevel("credits2");
		}
	}

	private void Start()
	{
		if (buttontouch.firstStart)
		{
			buttontouch.firstStart = false;
		}
		// Stops any indicator left running by the scene load that led here.
		Handheld.StopActivityIndicator();
	}

	private void Update()
	{
		Vector3 viewportPoint = Camera.main.ScreenToViewportPoint(Input.mousePosition);
		if (Input.GetMouseButtonDown(0))
		{
			this.timer = 0f;
			this._lastposition = viewportPoint;
		}
		else if (Input.GetMouseButton(0))
		{
			this.timer += Time.deltaTime;
			// Any horizontal move of more than 0.001 of the viewport width restarts the timer, so
			// a scroll gesture never builds up hold time.
			if (Mathf.Abs(viewportPoint.x - this._lastposition.x) > 0.001f)
			{
				this.timer = 0f;
			}
		}
		FacebookMenu.UpdateAllButtons();
	}

	private void OnMouseDown()
	{
		if (name == "__InAppShop_1")
		{
			// Enlarges the shop buttons on press as feedback; OnMouseUp or OnMouseExit restores
			// the scale.
			transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
		}
		if (name == "__InAppShop_2")
		{
			transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
		}
	}

	private void OnMouseExit()
	{
		if (name == "__InAppShop_1")
		{
			transform.localScale = new Vector3(1f, 1f, 1f);
		}
		if (name == "__InAppShop_2")
		{
			transform.localScale = new Vector3(1f, 1f, 1f);
		}
	}

	private void OnMouseUp()
	{
		// Requires more than 0.02 seconds of still hold, so releasing at the end of a drag does
		// not trigger a purchase.
		if (this.timer > 0.02f && name == "__InAppShop_1")
		{
			transform.localScale = new Vector3(1f, 1f, 1f);
			InAppManager.PurchaseItem(0);
		}
		if (this.timer > 0.02f && name == "__InAppShop_2")
		{
			transform.localScale = new Vector3(1f, 1f, 1f);
			InAppManager.PurchaseItem(1);
		}
		if (name == "GUI_Facebook_JoinUS")
		{
			Application.OpenURL("http://www.facebook.com/examplestudio");
			ASE_Flurry.LogEvent("JOIN_US");
		}
		if (name == "GUI_SOCIAL")
		{
			// A fixed GUI camera position selects which panel is shown, and a value of 1 marks a
			// panel as open.
			MapGeneration.FlagDesactiveTouch = 1;
			GameObject guiCamera = GameObject.Find("GUI Camera");
			guiCamera.camera.transform.localPosition = new Vector3(-27.89f, -10.34882f, -310f);
		}
		if (name == "GUI_Shop")
		{
			MapGeneration.FlagDesactiveTouch = 1;
			GameObject guiCamera = GameObject.Find("GUI Camera");
			guiCamera.camera.transform.localPosition = new Vector3(-27.89f, -19.89526f, -310f);
			// Switches scrolling from the map to the shop.
			MapGeneration.CameraShopX.SetActive(true);
			MapGeneration.GO_MainCameraScrollX.SetActive(false);
			MapGeneration.GO_ShopCameraScrollX.SetActive(true);
		}
		if (name == "GUI_back_2")
		{
			MapGeneration.FlagDesactiveTouch = 0;
			GameObject guiCamera = GameObject.Find("GUI Camera");
			guiCamera.camera.transform.localPosition = new Vector3(-27.89f, 3.29f, -310f);
		}
		if (name == "GUI_back_3")
		{
			MapGeneration.FlagDesactiveTouch = 0;
			GameObject guiCamera = GameObject.Find("GUI Camera");
			guiCamera.camera.transform.localPosition = new Vector3(-27.89f, 3.29f, -310f);
			MapGeneration.CameraShopX.SetActive(false);
			MapGeneration.GO_MainCameraScrollX.SetActive(true);
			MapGeneration.GO_ShopCameraScrollX.SetActive(false);
		}
		if (GameGlobal.GM_ExtraBallsIN > 0 && name == "GUI_Bonus1")
		{
			// Pressing the same bonus again deselects it and sets BonusSelection and the flag back
			// to 0; the button works only while its bonus count is above zero.
			if (MapGeneration.BonusAnimator.GetInteger("BonusSelection") != 1)
			{
				GameGlobal.Flag_ExtaBalls = 1;
				MapGeneration.BonusAnimator.SetInteger("BonusSelection", 1);
				ASE_Flurry.LogEvent("USE_EXTRABALL");
			}
			else
			{
				GameGlobal.Flag_ExtaBalls = 0;
				MapGeneration.BonusAnimator.SetInteger("BonusSelection", 0);
				ASE_Flurry.LogEvent("USE_WINCHESTER");
			}
		}
		if (GameGlobal.GM_ExtraShootgunIN > 0 && name == "GUI_Bonus2")
		{
			if (MapGeneration.BonusAnimator.GetInteger("BonusSelection") != 2)
			{
				GameGlobal.Flag_ExtraShootgun = 1;
				MapGeneration.BonusAnimator.SetInteger("BonusSelection", 2);
			}
			else
			{
				GameGlobal.Flag_ExtraShootgun = 0;
				MapGeneration.BonusAnimator.SetInteger("BonusSelection", 0);
			}
		}
		if (name == "GUI_Menu_Niveau")
		{
			GameGlobal.CurrentLevel--;
			if (GameGlobal.CurrentLevel < 0)
			{
				GameGlobal.CurrentLevel = 0;
			}
		}
		if (name == "GUI_Menu_Choix_Niveau")
		{
			// The two level arrows keep CurrentLevel between 0 and 100.
			GameGlobal.CurrentLevel++;
			if (GameGlobal.CurrentLevel > 100)
			{
				GameGlobal.CurrentLevel = 100;
			}
		}
		if (name == "GUI_PAUSE")
		{
			InGame_Script.Pause = 1;
			InGame_Script.pauseCnt = 0;
		}
		if (name == "GUI_PAUSE_RETURN")
		{
			InGame_Script.Pause = 0;
			InGame_Script.ExitPause = 0;
			InGame_Script.waiting_pause = 0.5f;
		}
		if (name == "GUI_Play")
		{
			InGame_Script.pauseCnt = 0;
			// Level 100 is stepped back to 99, so Play starts the last level rather than the
			// credits.
			if (GameGlobal.CurrentLevel > 99)
			{
				GameGlobal.CurrentLevel--;
			}
			this.PlayLevel();
			ASE_Flurry.LogEvent("PLAY_BUTTON");
		}
		if (name == "GUI_back")
		{
			Application.LoadLevel("title");
		}
		if (name == "GUI_WIN_BUTTON_NEXT")
		{
			// Not clamped here; reaching 100 makes PlayLevel load credits2.
			GameGlobal.CurrentLevel++;
			this.PlayLevel();
			ASE_Flurry.LogEvent("NEXT_LEVEL_BUTTON");
		}
		if (name == "GUI_WIN_BUTTON_MENU")
		{
			InGame_Script.pauseCnt = 0;
			Application.LoadLevel("newmap");
		}
		if (name == "GUI_WIN_BUTTON_REPLAY")
		{
			InGame_Script.pauseCnt = 0;
			GameGlobal.FlagReplayInGame = 1;
			// Reloads the active scene by index with FlagReplayInGame set to 1.
			Application.LoadLevel(Application.loadedLevel);
			ASE_Flurry.LogEvent("RELOAD_LEVEL_BUTTON_" + (GameGlobal.CurrentLevel + 1));
		}
		if (name == "GUI_Facebook_Login")
		{
			FacebookMenu.ToggleLoginLogout();
			ASE_Flurry.LogEvent("LOGIN_FACEBOOK_BUTTON");
		}
		if (name == "GUI_Facebook_Invitation")
		{
			if (ASE_Facebook.IsConnected())
			{
				ASE_Facebook.InviteFriends("Invitation", "Hello les amis", string.Empty);
			}
			ASE_Flurry.LogEvent("INVITATION_FACEBOOK_BUTTON");
		}
		if (name == "GUI_Facebook_Share")
		{
			if (ASE_Facebook.IsConnected())
			{
				ASE_Facebook.Publish("Best Shooter in the West", " ", "Play now!", "http://www.facebook.com/examplestudio", "http://www.studio.example/LLS/Icon.jpg");
			}
			ASE_Flurry.LogEvent("SHARE_FACEBOOK_BUTTON");
		}
		if (name == "GUI_Facebook_LeaderBoard")
		{
			ASE_Flurry.LogEvent("LEADERBOARD_BUTTON");
			VSSocial.ShowLeaderboardUI();
		}
	}
}
