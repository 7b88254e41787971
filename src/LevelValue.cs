/*
 * The level's settings, set on this component in each level scene: balls, best score, gun force
 * and gun radius. Load_Level_State, called from InGame_Script.Start, copies them into the statics
 * that InGame_Script reads and resets the level state that is shared through InGame_Script's
 * statics, so a replay or the next level starts fresh. It also applies the bonuses chosen on the
 * map: one extra ball, and the winchester, each taken from the player's stock at the next level
 * start only.
 */
using UnityEngine;

public class LevelValue : MonoBehaviour {
	private static LevelValue m_instance = null;

	public int LevelBalls = 3;
	public int LevelBestScore = 2000;
	public float LevelGunForce = 300f;
	public float LevelGunRadius = 1.5f;

	public static int balls;
	public static int BestScore;
	public static float GameGunForce;
	public static float GameGunRadius;
	public static int winchesterOk;

	void Awake () {
		m_instance = this;
	}

	public static void Load_Level_State() {
		balls = m_instance.LevelBalls;
		BestScore = m_instance.LevelBestScore;
		GameGunForce = m_instance.LevelGunForce;
		GameGunRadius = m_instance.LevelGunRadius;

		InGame_Script.InGameReversedCans = 0;
		InGame_Script.InGameTotalCans = 0;
		InGame_Script.AllCanOkFlag = 0;
		InGame_Script.InGameTouchedCan = 0;
		InGame_Script.MeshDynamite = 0;
		InGame_Script.MeshDynamiteValue = 0;
		InGame_Script.TutorialCan = 0;
		InGame_Script.Pause = 0;
		InGame_Script.Waiting_endgame = 0;
		InGame_Script.waiting_pause = 0;

		// bonuses chosen on the map
		if (GameGlobal.Flag_ExtaBalls == 1 && GameGlobal.GM_ExtraBallsIN > 0) {
			balls++;
			GameGlobal.GM_ExtraBallsIN--;
			GameGlobal.Flag_ExtaBalls = 0;
		}
		if (GameGlobal.Flag_ExtraShootgun == 1 && GameGlobal.GM_ExtraShootgunIN > 0) {
			winchesterOk = 1;
			GameGlobal.GM_ExtraShootgunIN--;
			GameGlobal.Flag_ExtraShootgun = 0;
		} else {
			winchesterOk = 0;
		}
	}
}
