/*
 * Runs the game headless through Program and the stub engine, checking spawning, enemy motion,
 * taps, game over, ads and analytics by positions, state and printed log text. The constructor
 * runs before each test: it clears the static scene and clock, sends console output to a fresh
 * log, zeroes the static SPEED and builds a new scene.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	StringWriter log = new StringWriter ();
	GameObject game;

	public GameTests ()
	{
		Engine.Clear ();
		Console.SetOut (log);
		GameManager.SPEED = 0;
		game = Program.Build ();
	}

	static void Run (params string[] commands) { Array.ForEach (commands, Program.Command); }
	static GameObject[] Enemies () { return GameObject.FindGameObjectsWithTag ("Enemy"); }
	static float FromHome (GameObject g) { return Vector2.Distance (g.transform.position, new Vector2 ()); }
	/// <summary>
	/// Split yields one more piece than there are matches: "a x b x" split on "x" gives three
	/// pieces, so Count returns two.
	/// </summary>
	int Count (string text) { return log.ToString ().Split (text).Length - 1; }

	[Fact]
	public void SpawningOnlyWhilePlayingAndOn ()
	{
		Run ("pause", "wait 2");
		EnemySpawnScript.Spawning (false);
		Run ("play", "wait 2");
		Assert.Empty (Enemies ());
		EnemySpawnScript.Spawning (true);
		float last = Time.time;
		for (int seen = 0; Time.time < 8; Engine.Step (0.02f))
			if (Enemies ().Length > seen)
			{
				// Each newly seen enemy must be 10 units from the origin, and each gap after the
				// first must be 0.49 to 1.03 s.
				Assert.Equal (10, FromHome (Enemies ()[seen++]), 0.01);
				Assert.InRange (Time.time - last, seen > 1 ? 0.49 : 0, 1.03);
				last = Time.time;
			}
		Assert.True (Enemies ().Length > 2);
	}

	[Fact]
	public void Attack ()
	{
		GameManager.SPEED = 1;
		Engine.Step (0.04f);
		var enemy = Enemies ()[0];
		var p = enemy.transform.position;
		Assert.Equal (Math.Sin (Math.Atan2 (-p.y, -p.x) / 2), enemy.transform.rotation.z, 0.001);
		Engine.Step (2.5f);
		Assert.Equal (0, Vector2.Distance (enemy.transform.position, p * 0.5f), 0.05);
	}

	[Fact]
	public void TapOnce ()
	{
		Run ("wait 3");
		var enemy = Enemies ()[0];
		float turnedZ = enemy.transform.rotation.w;
		// Half the distance already covered, used below as a number of seconds to step.
		float back = (10 - FromHome (enemy)) / 2;
		Run ("tap", "tap", "wait 0.7");
		Assert.Equal (1, Count ("Sound fly"));
		Assert.Equal (turnedZ, enemy.transform.rotation.z, 0.001);
		Engine.Step (back - 0.76f);
		Assert.InRange (FromHome (enemy), 9.8, 10);
		Engine.Step (0.1f);
		Assert.DoesNotContain (enemy, Enemies ());
	}

	[Fact]
	public void GameOver ()
	{
		GameManager.SPEED = 4;
		Run ("wait 2.5", "tap");
		Assert.Equal (GameManager.State.Gameover, GameManager.gameState);
		Assert.InRange (FromHome (Enemies ().Single ()), 0.5, 1);
		Assert.Equal (0, Count ("Sound fly"));
	}

	[Fact]
	public void AdsOncePerPause ()
	{
		Run ("pause", "wait 1");
		Assert.Equal (0, Count ("interstitial"));
		Run ("wait 0.1");
		// The embedded newline requires the closed message on the very next log line, right after
		// the interstitial shown line.
		Assert.Equal (1, Count ("interstitial shown\nInterstisial ad closed by user"));
		Run ("play", "wait 0.1", "pause", "wait 1.1");
		Assert.Equal (2, Count ("Ad showed"));
		Assert.Equal (2, Count ("interstitial shown"));
		Assert.Equal (1, Count ("Ad hidden"));
		GameObject.Destroy (game);
		Assert.Equal (1, Count ("Ad destroyed"));
	}

	[Fact]
	public void Analytics ()
	{
		Engine.Clear ();
		Engine.Step (2.7f);
		Program.Build ();
		Engine.Step (0.02f);
		Assert.Equal (1, Count ("view Main Menu\nAnalytics: timing App Started = 2\n"));
	}
}
