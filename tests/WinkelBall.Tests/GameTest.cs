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
	static List<KeyValuePair<FieldInfo, object>> initialState;

	protected GameTest() {
		Host.reset();
		List<FieldInfo> fields = typeof(Globals).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			.Where(f => !f.IsLiteral && !f.IsInitOnly).ToList();
		if (initialState == null) initialState = fields.Select(f => new KeyValuePair<FieldInfo, object>(f, f.GetValue(null))).ToList();
		foreach (KeyValuePair<FieldInfo, object> field in initialState) field.Key.SetValue(null, field.Value);
		Time.timeScale = 1f;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "winkelball-tests", Guid.NewGuid().ToString("N"));
	}

	public void Dispose() { Host.reset(); }

	protected static GameObject ball() {
		GameObject ball = new GameObject("Ball");
		ball.tag = "ball";
		ball.AddComponent<BoxCollider2D>();
		return ball;
	}
}
}
