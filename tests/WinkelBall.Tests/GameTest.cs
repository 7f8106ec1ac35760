using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace WinkelBall.Tests {

// Each test starts as a new run of the game: no scene objects, the game's static state as at start, empty saved data.
public abstract class GameTest : IDisposable {
	/// <summary>
	/// Taken once, at the first newRun, before any test has changed a static field. Every later run
	/// restores these values.
	/// </summary>
	static List<KeyValuePair<FieldInfo, object>> initialState;

	protected GameTest() {
		newRun();
		// A new folder for each test starts saved data empty. newRun leaves this path alone, so a
		// restart keeps progress.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "winkelball-tests", Guid.NewGuid().ToString("N"));
	}

	// as a new start of the program: saved data stays
	protected static void newRun() {
		Host.reset();
		// Open generic types are skipped because their static fields can't be read without type
		// arguments. Consts and readonly statics never change, so they are left out.
		List<FieldInfo> fields = typeof(Globals).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			.Where(f => !f.IsLiteral && !f.IsInitOnly).ToList();
		if (initialState == null) initialState = fields.Select(f => new KeyValuePair<FieldInfo, object>(f, f.GetValue(null))).ToList();
		foreach (KeyValuePair<FieldInfo, object> field in initialState) field.Key.SetValue(null, field.Value);
		Time.timeScale = 1f;
		Application.platform = RuntimePlatform.LinuxPlayer;
	}

	public virtual void Dispose() { Host.reset(); }

	// the player, as a person uses it: commands in, the screen out
	protected static string play(params string[] commands) {
		// With no scene loaded yet, the player is started first so that the commands have a scene.
		if (Application.loadedLevelName == string.Empty) Player.start("http://127.0.0.1:1");
		foreach (string command in commands) Player.run(command);
		return Player.screen();
	}

	// the room as the screen shows it, a line a row
	protected static string[] room() {
		// Only the first yGrids lines beginning with '|' are taken as the room.
		return Player.screen().Split('\n').Where(l => l.StartsWith("|")).Take(Globals.yGrids).Select(l => l.Trim('|')).ToArray();
	}

	protected static string cellOf(char c) {
		string[] rows = room();
		// The character must be in the room; otherwise y is -1 and the indexing throws.
		int y = Array.FindIndex(rows, r => r.IndexOf(c) >= 0);
		return rows[y].IndexOf(c) + " " + y;
	}

	// breaks the key out of its block if it is hidden in one, then takes it
	protected static void takeKey() {
		string key = cellOf(room().SelectMany(r => r).First(c => "KJGY".Contains(c)));
		int row = int.Parse(key.Split(' ')[1]);
		// Up to three extra hits are made until a plain K shows in that row; the last hit takes
		// it.
		for (int i = 0; i < 3 && !room()[row].Contains("K"); i++) play("hit " + key);
		play("hit " + key);
	}

	protected static GameObject ball() {
		GameObject ball = new GameObject("Ball");
		ball.tag = "ball";
		ball.AddComponent<BoxCollider2D>();
		return ball;
	}
}
}
