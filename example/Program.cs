/*
 * The start: loads a level scene as the engine would, clicks at the screen points given as
 * arguments (x,y pairs; with none, one click on the cans), runs frames until the level ends, and
 * prints what the game set. The high score is kept in PlayerPrefs, so a second run shows it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Application.LoadLevel("Level-000");
		LevelScene scene = LevelScene.Build(3, 2000, new Vector3(-1f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(1f, 0f, 0f));
		Engine.RunFrame(0.02f);
		int level = GameGlobal.CurrentLevel;
		Console.WriteLine("level " + (level + 1) + ", high score kept from earlier runs: " + PlayerPrefs.GetInt("LevelHighScore" + level));

		List<Vector3> clicks = new List<Vector3>();
		foreach (string arg in args)
		{
			string[] xy = arg.Split(',');
			clicks.Add(new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0f));
		}
		if (clicks.Count == 0) clicks.Add(scene.MainCamera.WorldToScreenPoint(Vector3.zero));
		foreach (Vector3 click in clicks)
		{
			if (InGame_Script.AllCanOkFlag != 0) break;
			Console.WriteLine("click at " + click.x + "," + click.y);
			LevelScene.Click(click);
			LevelScene.Run(1f);
		}
		for (float t = 0f; t < 60f && InGame_Script.AllCanOkFlag == 0; t += 0.02f) Engine.RunFrame(0.02f);
		LevelScene.Run(4f);

		Console.WriteLine("goal: " + LevelScene.Text("GUI_Can_Goal"));
		Console.WriteLine("cans down: " + LevelScene.Text("GUI_Can_Turn"));
		Console.WriteLine("ball bonus: " + LevelScene.Text("GUI_Can_BonusBall"));
		Console.WriteLine("status: " + LevelScene.Text("GUI_Can_Status"));
		Console.WriteLine("score: " + InGame_Script.InGameTouchedCan);
		Console.WriteLine(InGame_Script.AllCanOkFlag == 1 ? "won, stars: " + GameGlobal.CurrentLevelStars : InGame_Script.AllCanOkFlag == 2 ? "lost" : "not over");
		Console.WriteLine("high score kept in PlayerPrefs: " + PlayerPrefs.GetInt("LevelHighScore" + level));
	}
}
