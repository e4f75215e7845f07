/*
 * Build makes the scene (a Home collider at the origin, an inactive Enemy template, and a Game
 * object holding the spawn, analytics and ad scripts), sets Play and starts spawning; Main then
 * runs Command on each stdin line until input ends.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Program
{
	public static GameObject Build ()
	{
		new GameObject ("Home") { tag = "Home" }.AddComponent<CircleCollider2D> ();
		var enemy = new GameObject ("Enemy") { tag = "Enemy" };
		// Inactive template: tag searches skip it and the stub sends it no Awake.
		enemy.SetActive (false);
		enemy.AddComponent<Animator> ();
		enemy.AddComponent<CircleCollider2D> ();
		var script = enemy.AddComponent<EnemyScript> ();
		script.flySound = new AudioClip { name = "fly" };
		script.enemyWinSound = new AudioClip { name = "win" };
		var game = new GameObject ("Game");
		game.AddComponent<EnemySpawnScript> ().enemies = new[] { enemy };
		game.AddComponent<AnalyticsScript> ();
		game.AddComponent<AdMobScript> ();
		GameManager.gameState = GameManager.State.Play;
		EnemySpawnScript.Spawning (true);
		return game;
	}

	public static void Command (string line)
	{
		var word = line.Split (' ');
		if (word[0] == "wait")
			Engine.Step (float.Parse (word[1], CultureInfo.InvariantCulture));
		// Enemies are found after any wait and sorted nearest the origin first, so tap hits the
		// enemy closest to Home.
		var enemies = GameObject.FindGameObjectsWithTag ("Enemy").OrderBy (e => Vector2.Distance (e.transform.position, new Vector2 ())).ToArray ();
		if (word[0] == "tap" && enemies.Any ())
			enemies.First ().GetComponent<EnemyScript> ().Fly ();
		if (word[0] == "pause" || word[0] == "play")
			GameManager.gameState = word[0] == "play" ? GameManager.State.Play : GameManager.State.Pause;
		// Every command, known or not, prints the time, the state and the enemy positions.
		Console.WriteLine ("t={0:F2} {1} {2}", Time.time, GameManager.gameState, string.Join (" ", enemies.Select (e => e.transform.position)));
	}

	static void Main ()
	{
		Build ();
		for (string line; (line = Console.ReadLine ()) != null;)
			Command (line);
	}
}
