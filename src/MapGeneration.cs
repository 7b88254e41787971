/*
 * Builds the level map scene. Start copies inspector references into static fields for other
 * scripts, generates a wavy path of step positions, then stamps one step object per level by
 * setting up template objects and cloning them. Update places the player marker on the current
 * level, mirrors it toward the next step, and eases a camera target from a fixed start pose toward
 * the marker over two seconds. The computed camera position is stored in static fields and is
 * applied only when ChangeMap is called. Shared GameGlobal state (current level, stars, scores and
 * bonus counts) drives every displayed text.
 */
using System;
using UnityEngine;

public class MapGeneration : MonoBehaviour
{
	/// <summary>
	/// Set to 1 by buttontouch when the social or shop panel opens and back to 0 on return; not
	/// read in this class.
	/// </summary>
	public static int FlagDesactiveTouch;

	public GameObject Anim_Step;

	public GameObject LuckyLuke;

	public GameObject LineR;

	private GameObject Anim_Step_Clone;

	public GameObject Anim_Step_Sprite;

	public GameObject Anim_Step_Light;

	public GameObject Anim_Step_Number;

	public Camera MainCamera;

	/// <summary>
	/// The static copies are assigned in Start so that static ChangeMap and buttontouch can reach
	/// scene objects; they stay unassigned until a MapGeneration instance has started.
	/// </summary>
	public static Camera MainCameraX;

	public Animator MapStarsAnimator;

	public Animator Map;

	public GameObject GoBonus1;

	public GameObject GoBonus2;

	public GameObject GoBonusText1;

	public GameObject GoBonusText2;

	public Animator BonusAnimX;

	public static Animator BonusAnimator;

	public GameObject StepStars1;

	public GameObject StepStars2;

	public GameObject StepStars3;

	public GameObject CameraShop;

	public static GameObject CameraShopX;

	public GameObject GO_MainCameraScroll;

	public GameObject GO_ShopCameraScroll;

	public static GameObject GO_MainCameraScrollX;

	public static GameObject GO_ShopCameraScrollX;

	/// <summary>
	/// Camera blend factor from 0 to 1. Update adds 0.5 per second, so the move from the start pose
	/// to the marker takes two seconds.
	/// </summary>
	private float CameraZoomStart;

	public float offsetx;

	public float offsety;

	/// <summary>
	/// Start pose of the camera blend; the CameraNew values hold the blended result that ChangeMap
	/// applies.
	/// </summary>
	public static float CameraStartX = 2.2f;

	public static float CameraStartY = -0.2f;

	public static float CameraStartZ = -846.5f;

	public static float CameraNewX;

	public static float CameraNewY;

	public static float CameraNewZ;

	/// <summary>
	/// Map coordinates are divided by rx and ry, so an ry of -1 flips the vertical axis.
	/// </summary>
	public float rx = 1f;

	public float ry = -1f;

	/// <summary>
	/// Flat array of x,y pairs, with step k at indices 2k and 2k+1. Start overwrites indices 0 to
	/// 201 with a generated path before anything reads them.
	/// </summary>
	private int[] MapPosXY = new int[]
	{
		0,
		0,
		1440,
		532,
		1526,
		516,
		1483,
		471,
		1516,
		425,
		1491,
		370,
		1406,
		347,
		1423,
		401,
		1341,
		406,
		1304,
		360,
		1267,
		409,
		1177,
		381,
		1111,
		410,
		1060,
		480,
		949,
		490,
		909,
		393,
		787,
		398,
		747,
		319,
		620,
		324,
		677,
		410,
		605,
		467,
		731,
		475,
		793,
		548,
		713,
		624,
		852,
		684,
		919,
		652,
		828,
		617,
		768,
		703,
		672,
		716,
		614,
		668,
		546,
		716,
		488,
		662,
		404,
		700,
		307,
		657,
		352,
		604,
		450,
		545,
		546,
		573,
		642,
		593,
		637,
		525,
		733,
		534,
		808,
		494,
		878,
		528,
		979,
		537,
		970,
		595,
		1036,
		625,
		1048,
		573,
		1131,
		542,
		1197,
		509,
		1133,
		478,
		1077,
		519,
		1011,
		507,
		999,
		448,
		967,
		413,
		1016,
		394,
		1061,
		431,
		1043,
		356,
		1108,
		320,
		1157,
		419,
		1240,
		451,
		1345,
		469,
		1264,
		513,
		1267,
		587,
		1127,
		579,
		1032,
		540,
		881,
		591,
		704,
		574,
		670,
		500,
		727,
		428,
		845,
		444,
		882,
		344,
		828,
		368,
		789,
		337,
		723,
		379,
		684,
		351,
		590,
		376,
		582,
		431,
		503,
		436,
		485,
		484,
		403,
		467,
		380,
		529,
		298,
		531,
		229,
		562,
		288,
		600,
		242,
		653,
		173,
		625,
		131,
		596,
		167,
		526,
		261,
		495,
		343,
		437,
		414,
		397,
		513,
		391,
		512,
		331,
		615,
		276,
		705,
		273,
		802,
		259,
		899,
		254,
		991,
		242,
		1010,
		180,
		1108,
		154,
		1160,
		83,
		1160,
		83,
		1160,
		83
	};

	public void NameTitles()
	{
		// Levels outside 0 to 5 match none of the tests and set the title to an empty string.
		string text = string.Empty;
		if (GameGlobal.CurrentLevel == 0)
		{
			text = "En route cowboy !";
		}
		if (GameGlobal.CurrentLevel == 1)
		{
			text = "*Phrase du niveau 2*";
		}
		if (GameGlobal.CurrentLevel == 2)
		{
			text = "*Phrase du niveau 3*";
		}
		if (GameGlobal.CurrentLevel == 3)
		{
			text = "*Phrase du niveau 4*";
		}
		if (GameGlobal.CurrentLevel == 4)
		{
			text = "*Phrase du niveau 5*";
		}
		if (GameGlobal.CurrentLevel == 5)
		{
			text = "*Phrase du niveau 6*";
		}
		GameGlobal.VSChangeText("GUI_Map_Level_Text", text);
	}

	private void RefreshAllSceneText()
	{
		// FindObjectsOfTypeAll also returns inactive objects, so the newly cloned step labels get
		// their meshes rebuilt too.
		UnityEngine.Object[] texts = Resources.FindObjectsOfTypeAll(typeof(EasyFontTextMesh));
		if (texts.Length > 0)
		{
			for (int i = 0; i < texts.Length; i++)
			{
				EasyFontTextMesh easyFontTextMesh = (EasyFontTextMesh)texts[i];
				easyFontTextMesh.RefreshMeshEditor();
			}
		}
	}

	private void Start()
	{
		MapGeneration.CameraShopX = this.CameraShop;
		MapGeneration.MainCameraX = this.MainCamera;
		MapGeneration.GO_MainCameraScrollX = this.GO_MainCameraScroll;
		MapGeneration.GO_ShopCameraScrollX = this.GO_ShopCameraScroll;
		MapGeneration.GO_MainCameraScrollX.SetActive(true);
		MapGeneration.GO_ShopCameraScrollX.SetActive(false);
		MapGeneration.CameraShopX.SetActive(false);
		MapGeneration.BonusAnimator = this.BonusAnimX;
		int totalStars = 0;
		// Forces the level count to 100 before it bounds both the star sum and the step loop;
		// LevelStars must hold at least 100 entries.
		GameGlobal.LevelMax = 100;
		for (int i = 0; i < GameGlobal.LevelMax; i++)
		{
			totalStars += GameGlobal.LevelStars[i];
		}
		GameGlobal.VSChangeText("GUI_Text_TotalStars", totalStars.ToString());
		GameGlobal.VSChangeText("GUI_Map_Score", GameGlobal.LevelHighScore[GameGlobal.CurrentLevel].ToString());
		// Replaces the literal table: x advances by 20 per step and y follows a cosine wave of
		// amplitude 16, truncated to int. For j = 1, cos(1.8) is about -0.227, times 16 is about
		// -3.6, so the point becomes (20, -3).
		for (int j = 0; j < 101; j++)
		{
			this.MapPosXY[j * 2] = j * 20;
			this.MapPosXY[j * 2 + 1] = (int)(Mathf.Cos(j * 1.8f) * 16f);
		}
		this.CameraZoomStart = 0f;
		for (int k = 0; k < GameGlobal.LevelMax; k++)
		{
			// The template objects are edited on each pass before Instantiate, so each clone
			// copies the star visibility, colors and label set for its level. These edits stay on
			// the template for later passes.
			this.Anim_Step_Number.name = "Gui_" + k.ToString();
			// Star counts outside 0 to 3 leave the star objects as the previous level set them.
			if (GameGlobal.LevelStars[k] == 0)
			{
				this.StepStars1.SetActive(false);
				this.StepStars2.SetActive(false);
				this.StepStars3.SetActive(false);
			}
			if (GameGlobal.LevelStars[k] == 1)
			{
				this.StepStars1.SetActive(true);
				this.StepStars2.SetActive(false);
				this.StepStars3.SetActive(false);
			}
			if (GameGlobal.LevelStars[k] == 2)
			{
				this.StepStars1.SetActive(true);
				this.StepStars2.SetActive(true);
				this.StepStars3.SetActive(false);
			}
			if (GameGlobal.LevelStars[k] == 3)
			{
				this.StepStars1.SetActive(true);
				this.StepStars2.SetActive(true);
				this.StepStars3.SetActive(true);
			}
			GameGlobal.VSChangeText("Gui_" + k.ToString(), (1 + k).ToString());
			// The last step, k = 99, draws no connecting line.
			if (k < 99)
			{
				LineRenderer line = this.LineR.GetComponent<LineRenderer>();
				SpriteRenderer stepSprite = this.Anim_Step_Sprite.GetComponent<SpriteRenderer>();
				SpriteRenderer stepLight = this.Anim_Step_Light.GetComponent<SpriteRenderer>();
				// Levels beyond the furthest reached one get a dimmed step, no light and a faint
				// line. Because the template keeps these settings, every later level stays dimmed
				// as well.
				if (k > GameGlobal.LevelMaxReach)
				{
					stepSprite.color = new Color(0.66f, 0.66f, 0.066f, 0.66f);
					stepLight.enabled = false;
					line.SetColors(new Color(1f, 1f, 1f, 0.3f), new Color(1f, 1f, 1f, 0.3f));
				}
				float x = this.MapPosXY[k * 2];
				float y = this.MapPosXY[k * 2 + 1];
				float nextX = this.MapPosXY[(k + 1) * 2];
				float nextY = this.MapPosXY[(k + 1) * 2 + 1];
				// With rx = 1, ry = -1 and zero offsets, the generated point (20, -3) maps to
				// world position (20, 3).
				Vector3 start = new Vector3(x / this.rx + this.offsetx, y / this.ry + this.offsety, 1f);
				Vector3 end = new Vector3(nextX / this.rx + this.offsetx, nextY / this.ry + this.offsety, 1f);
				line.SetPosition(0, start);
				line.SetPosition(1, end);
			}
			this.Anim_Step_Clone = (UnityEngine.Object.Instantiate(this.Anim_Step, new Vector3(this.MapPosXY[k * 2] / this.rx + this.offsetx, this.MapPosXY[k * 2 + 1] / this.ry + this.offsety, 0f), Quaternion.identity) as GameObject);
			this.Anim_Step_Clone.name = "Step-" + k;
			// Renamed after cloning so the template no longer carries this level's Gui_ name.
			this.Anim_Step_Number.name = "Gui_200";
		}
		// Runs once after all clones exist, so their text meshes show the numbers just assigned.
		this.RefreshAllSceneText();
	}

	/// <summary>
	/// Moves the shared main camera to the values Update computed most recently.
	/// </summary>
	public static void ChangeMap()
	{
		MapGeneration.MainCameraX.transform.position = new Vector3(MapGeneration.CameraNewX, MapGeneration.CameraNewY, MapGeneration.CameraNewZ);
	}

	private void change()
	{
	}

	private void Update()
	{
		GameGlobal.VSChangeText("GUI_Map_Level", (GameGlobal.CurrentLevel + 1).ToString());
		GameGlobal.VSChangeText("GUI_Map_Score", GameGlobal.LevelHighScore[GameGlobal.CurrentLevel].ToString());
		this.MapStarsAnimator.SetInteger("StarsValue", GameGlobal.LevelStars[GameGlobal.CurrentLevel]);
		this.NameTitles();
		int level = GameGlobal.CurrentLevel;
		// Clamped for the marker, so level 100 reuses the point of level 99.
		if (level > 99)
		{
			level = 99;
		}
		float x = this.MapPosXY[level * 2];
		float y = this.MapPosXY[level * 2 + 1];
		x = x / this.rx + this.offsetx;
		// Lifts the marker 0.528 units above its step.
		y = y / this.ry + this.offsety + 0.528f;
		SpriteRenderer marker = this.LuckyLuke.GetComponent<SpriteRenderer>();
		marker.transform.position = new Vector3(x, y, -1.6f);
		// Facing uses the unclamped level: x scale is 1 when the next step lies further right, and
		// -1 (mirrored) otherwise.
		float stepX = this.MapPosXY[GameGlobal.CurrentLevel * 2];
		float nextStepX = this.MapPosXY[GameGlobal.CurrentLevel * 2 + 2];
		if (stepX < nextStepX)
		{
			this.LuckyLuke.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		else
		{
			this.LuckyLuke.transform.localScale = new Vector3(-1f, 1f, 1f);
		}
		// Example: after one second the factor is 0.5, so CameraNewZ = -846.5 + (-310.44 + 846.5)
		// × 0.5 ≈ -578.47. From two seconds on, the target stays on the marker.
		this.CameraZoomStart += 0.5f * Time.deltaTime;
		if (this.CameraZoomStart >= 1f)
		{
			this.CameraZoomStart = 1f;
		}
		// Camera depth once fully zoomed in.
		float z = -310.44f;
		MapGeneration.CameraNewX = MapGeneration.CameraStartX + (x - MapGeneration.CameraStartX) * this.CameraZoomStart;
		MapGeneration.CameraNewY = MapGeneration.CameraStartY + (y - MapGeneration.CameraStartY) * this.CameraZoomStart;
		MapGeneration.CameraNewZ = MapGeneration.CameraStartZ + (z - MapGeneration.CameraStartZ) * this.CameraZoomStart;
		GameGlobal.VSChangeText("GUI_Text_Bonus1", GameGlobal.GM_ExtraBallsIN.ToString());
		GameGlobal.VSChangeText("GUI_Text_Bonus2", GameGlobal.GM_ExtraShootgunIN.ToString());
	}
}
