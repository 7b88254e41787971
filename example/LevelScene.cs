/*
 * The engine's part: builds the objects that a level scene holds, with the fields that the scene
 * would set, as a scene load does. The cans come before InGame_Script, as the scene's execution
 * order has it: they count themselves in their first Update, and InGame_Script wins once the cans
 * down equal the cans counted.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelScene
{
	public static readonly string[] Labels = { "GUI_Score", "GUI_Can_Turn", "GUI_Can_Status", "GUI_Can_Goal", "GUI_Can_BonusBall", "GUI_BestScore", "GUI_LevelShow", "GUI_Extraballs", "GUI_score_end", "GUI_highscore_end" };

	public Camera MainCamera, CameraBis, GUICamera;
	public SoundFX Sound;
	public LevelValue Values;
	public List<GameObject> Cans = new List<GameObject>();
	public GameObject Bottle;
	public InGame_Script Game;

	public static GameObject Make(string name, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		return go;
	}

	static Animator Animated(string name)
	{
		return new GameObject(name).AddComponent<Animator>();
	}

	public static EasyFontTextMesh Label(string name)
	{
		return new GameObject(name).AddComponent<EasyFontTextMesh>();
	}

	public static GameObject Body(string name, string tag, Vector3 position)
	{
		GameObject go = Make(name, position);
		go.tag = tag;
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<BoxCollider2D>();
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	public static GameObject Can(Vector3 position)
	{
		GameObject can = Body("Can", "Untagged", position);
		can.AddComponent<INGAME_CAN_OK>();
		can.AddComponent<InGameScoreCollision>();
		Animated("CanTutorial").transform.parent = can.transform;
		return can;
	}

	// An inactive effect template, which the scripts clone and activate.
	static GameObject Particle(string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<ParticleSystem>();
		go.AddComponent<CFX_AutoDestructShuriken>();
		go.SetActive(false);
		return go;
	}

	static Camera MakeCamera(string name, string tag)
	{
		GameObject go = Make(name, new Vector3(0f, 0f, -10f));
		go.tag = tag;
		go.AddComponent<Animator>();
		return go.AddComponent<Camera>();
	}

	public static LevelScene Build(int balls, int bestScore, params Vector3[] cans)
	{
		LevelScene scene = new LevelScene();
		new GameObject("GameGlobal").AddComponent<GameGlobal>();
		scene.Sound = new GameObject("SoundFX").AddComponent<SoundFX>();
		scene.Sound.gameObject.AddComponent<AudioSource>();
		scene.Sound.Sounds = new AudioClip[6];
		string[] clips = { "hit", "shot", "score", "explosion", "glass", "glass2" };
		for (int i = 0; i < 6; i++) scene.Sound.Sounds[i] = new AudioClip { name = clips[i] };
		scene.Values = new GameObject("LevelValue").AddComponent<LevelValue>();
		scene.Values.LevelBalls = balls;
		scene.Values.LevelBestScore = bestScore;

		scene.MainCamera = MakeCamera("Main Camera", "MainCamera");
		scene.MainCamera.gameObject.AddComponent<_CameraShake>();
		scene.CameraBis = MakeCamera("CameraBis", "Untagged");
		scene.GUICamera = MakeCamera("GUI Camera", "Untagged");
		foreach (string label in Labels) Label(label);

		foreach (Vector3 position in cans) scene.Cans.Add(Can(position));
		scene.Bottle = Body("Bottle", "CanBottle", new Vector3(3f, 2f, 0f));

		InGame_Script game = new GameObject("InGame").AddComponent<InGame_Script>();
		game.camera = scene.MainCamera;
		game.cameraBis = scene.CameraBis;
		game.cameraGUI = scene.GUICamera;
		game.GoalCan = new GameObject("GoalCan");
		game.GoalTotem = new GameObject("GoalTotem");
		game.LuckyWinAnimation = Animated("LuckyWin").gameObject;
		game.InGameBalls = Animated("InGameBalls").gameObject;
		game.StatusChange = Animated("StatusChange").gameObject;
		game.LuckyLoseAnimation = Animated("LuckyLose").gameObject;
		game.Final3Stars = Animated("Final3Stars").gameObject;
		game.BallShoot = Particle("BallShoot");
		game.BallShootHit = Particle("BallShootHit");
		game.CanExplosionAnm = Particle("CanExplosion");
		game.Flames = Particle("Flames");
		game.BottleBreak = Particle("BottleBreak");
		game.BottleBreakRed = Particle("BottleBreakRed");
		game.BottleBreakYellow = Particle("BottleBreakYellow");
		game.BottleBreakNoDebris = Particle("BottleBreakNoDebris");
		game.BottleBreakGlasses = Particle("BottleBreakGlasses");
		scene.Game = game;
		return scene;
	}

	public static string Text(string label)
	{
		GameObject go = GameObject.Find(label);
		return go == null ? null : go.GetComponent<EasyFontTextMesh>().Text;
	}

	// A click at a screen point: pressed and released in one frame.
	public static void Click(Vector3 screenPoint)
	{
		Input.mousePosition = screenPoint;
		Input.mouseDown = true;
		Engine.RunFrame(0.02f);
	}

	public static void Run(float seconds)
	{
		for (float t = 0f; t < seconds; t += 0.02f) Engine.RunFrame(0.02f);
	}
}
