/*
 * Rebuilds the options screen labels from the GameGlobal sound and language settings and applies
 * the audio pause state on start. Update drives the camera animator through the reset confirmation
 * by polling GM_Reset_Flag, which TestTouch sets.
 */
using UnityEngine;

public class OptionsScript : MonoBehaviour
{
	public EasyFontTextMesh testx;

	public Camera cam;

	private Animator animator;

	public float ResetScroll;

	public static void ChangeOptions()
	{
		ChangeLanguage.Change();
		// Set first, then replaced below by the language name whenever GM_Language is 0 to 4.
		ChangeLanguage.VsChangeTextMulti("TextOptions_Language_var", "marche", "on", "an", "on", "attiva");
		if (GameGlobal.GM_Sound == 1)
		{
			ChangeLanguage.VsChangeTextMulti("TextOptions_Sound_var", "marche", "on", "an", "on", "attiva");
		}
		// Sound values other than 0 or 1 leave the sound label unchanged.
		if (GameGlobal.GM_Sound == 0)
		{
			ChangeLanguage.VsChangeTextMulti("TextOptions_Sound_var", "arrêt", "off", "aus", "off", "disattiva");
		}
		if (GameGlobal.GM_Language == 0)
		{
			GameGlobal.VSChangeText("TextOptions_Language_var", "Français");
		}
		if (GameGlobal.GM_Language == 1)
		{
			GameGlobal.VSChangeText("TextOptions_Language_var", "English");
		}
		if (GameGlobal.GM_Language == 2)
		{
			GameGlobal.VSChangeText("TextOptions_Language_var", "Deutsch");
		}
		if (GameGlobal.GM_Language == 3)
		{
			GameGlobal.VSChangeText("TextOptions_Language_var", "Español");
		}
		if (GameGlobal.GM_Language == 4)
		{
			GameGlobal.VSChangeText("TextOptions_Language_var", "Italiano");
		}
	}

	private void Start()
	{
		GameGlobal.GM_Reset_Flag = 0;
		this.ResetScroll = 0f;
		if (GameGlobal.GM_Sound == 0)
		{
			AudioListener.pause = true;
		}
		else
		{
			AudioListener.pause = false;
		}
		OptionsScript.ChangeOptions();
		this.animator = this.cam.GetComponent<Animator>();
	}

	private void Update()
	{
		// Flag 1 is sent again every frame until the value changes; flag 2 is sent once and then
		// cleared to 0.
		if (GameGlobal.GM_Reset_Flag == 1)
		{
			this.animator.SetInteger("CReset", 1);
		}
		if (GameGlobal.GM_Reset_Flag == 2)
		{
			this.animator.SetInteger("CReset", 2);
			GameGlobal.GM_Reset_Flag = 0;
		}
	}
}
