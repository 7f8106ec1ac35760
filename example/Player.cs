// The player: does Unity's part for Winkel Ball. It builds the scenes, starts at the main menu, then reads
// commands (click, press, release, hit, wait, type, open, quit) and prints the screen after each one.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Runs the game without a display. start registers the scenes and loads the main menu, run applies
/// one command and then steps frames through Host, and screen turns the active objects into text;
/// Main joins these to standard input and output.
/// </summary>
public static class Player {
	/// <summary>
	/// Maps each block resource name in Scenes.blocks to its one-character code, so "boulder" gives
	/// 'B'. ToDictionary throws on a repeated name, so every name in that table must be unique.
	/// </summary>
	static readonly Dictionary<string, char> blockChars = Scenes.blocks.ToDictionary(b => b[0], b => b[1][0]);

	public static void Main(string[] args) {
		// "--server" takes the following argument as the base URL; without the flag the local
		// address below is used.
		int server = Array.IndexOf(args, "--server");
		start(server >= 0 ? args[server + 1] : "http://127.0.0.1:5080");
		// The screen is printed once before the first command and again after every command,
		// including the one that ends the loop.
		Console.Write(screen());
		string line;
		// The loop stops at end of input (ReadLine returns null) or once run reports that the game
		// has quit.
		while ((line = Console.ReadLine()) != null) {
			bool more = run(line);
			Console.Write(screen());
			if (!more) break;
		}
	}

	public static void start(string server) {
		// Reset and registration come before LoadLevel, because loading "mainmenu" needs the scene
		// that Scenes.register adds.
		Host.reset();
		Scenes.register();
		Application.platform = RuntimePlatform.Android;
		// The three base URLs point at the same server and are set before the first scene loads,
		// so the connector components in the scenes see them from their first frame.
		ShareConnector.baseURL = server;
		InHouseGamesConfig.baseURL = server;
		WB_Twitter.baseURL = server;
		Application.LoadLevel("mainmenu");
		// Two frames let the loaded menu's objects run their first updates before Main prints the
		// first screen.
		Host.frame();
		Host.frame();
	}

	// runs one command; false once the game has quit (by the quit command or the game's own Quit button)
	public static bool run(string line) {
		// Words are split on single spaces. arg is everything after the first word, trimmed, so
		// "type my room" gives arg "my room". An empty line gives words[0] "" and falls to the
		// default help text.
		string[] words = line.Trim().Split(' ');
		string arg = line.Trim().Substring(words[0].Length).Trim();
		switch (words[0]) {
		case "click":
			// The first match is any active object whose name, with "(Clone)" stripped, equals
			// arg, so "click PlayRegularButton" works for the buttons that Scenes names after
			// their class. Failing that, it takes the last active on-screen GUITexture whose
			// texture has that name.
			GameObject target = Host.live.FirstOrDefault(o => o.activeInHierarchy && blockName(o.name) == arg) ?? Host.live.LastOrDefault(o => o.activeInHierarchy
				&& o.GetComponent<GUITexture>() != null && o.GetComponent<GUITexture>().texture != null && o.GetComponent<GUITexture>().texture.name == arg && shown(o.transform.position));
			if (target == null) Console.WriteLine("nothing named " + arg);
			else Host.tap(target);
			break;
		case "press":
			// X and Y are passed straight through as the pressed position, with z set to 0.
			Host.press(new Vector3(number(words[1]), number(words[2]), 0));
			break;
		case "release":
			Host.release();
			break;
		case "hit":
			// Matches the last active non-ball collider whose room cell, as cell computes it,
			// equals (X, Y). It then reports a collision between that object and the object named
			// "Ball".
			GameObject block = Host.live.LastOrDefault(o => o.activeInHierarchy && o.GetComponent<Collider2D>() != null && o.tag != "ball"
				&& cell(o).x == number(words[1]) && cell(o).y == number(words[2]));
			if (block == null) Console.WriteLine("nothing at " + arg);
			else Host.collide(block, Host.find("Ball"));
			break;
		case "wait":
			// Seconds may be fractional, for example "wait 1.5".
			Host.runSeconds(number(arg));
			break;
		case "type":
			Host.type(arg);
			break;
		case "open":
			GameObject links = Host.find("CustomURLScheme");
			// The URL reaches only a CustomURLScheme object, which Scenes builds in the main menu
			// alone. Elsewhere the command does nothing and prints nothing.
			if (links != null) Host.frame(() => links.SendMessage("OnOpenWithUrl", arg));
			break;
		case "quit":
			// Returns at once, so no frames are stepped after quitting.
			Application.Quit();
			return false;
		default:
			Console.WriteLine("commands: click NAME, press X Y, release, hit X Y, wait S, type TEXT, open URL, quit");
			break;
		}
		// a few frames for new scenes to start and server answers to arrive
		for (int i = 0; i < 3; i++) Host.frame();
		// quitRequested also catches a quit that the game triggers itself, such as from its Quit
		// button.
		return !Host.quitRequested;
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same way whatever the machine's locale.
	/// </summary>
	static float number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// the room cell (0-20, 0-15) of a world object, as Globals.levelGridPosition places it
	static Vector2 cell(GameObject o) {
		// Rows count from the top. On the 21 by 16 grid, viewport (0.5, 0.96875) gives column
		// 0.5·21−0.5 = 10 and row 16−0.5−15.5 = 0. The −0.5 puts cell centres on whole numbers, so
		// rounding only has to settle half values at cell edges.
		Vector3 v = Camera.main.WorldToViewportPoint(o.transform.position);
		return new Vector2((float)Math.Round(v.x * Globals.xGrids - 0.5f), (float)Math.Round(Globals.yGrids - 0.5f - v.y * Globals.yGrids));
	}

	/// <summary>
	/// Expects viewport coordinates (0 to 1 on both axes, ends included). GUI objects' positions
	/// are already in that space, but world sprites must be converted first, as screen does for
	/// sprites.
	/// </summary>
	static bool shown(Vector3 viewport) { return viewport.x >= 0 && viewport.x <= 1 && viewport.y >= 0 && viewport.y <= 1; }

	static string blockName(string name) {
		while (name.EndsWith("(Clone)")) name = name.Substring(0, name.Length - 7);
		return name;
	}

	// the scene name, the texts and named pictures shown, and on room screens the room read back from the scene
	public static string screen() {
		StringBuilder s = new StringBuilder("== " + Application.loadedLevelName + "\n");
		List<GameObject> shownObjects = Host.live.Where(o => o.activeInHierarchy).ToList();
		foreach (GameObject o in shownObjects) {
			GUIText text = o.GetComponent<GUIText>();
			GUITexture picture = o.GetComponent<GUITexture>();
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
			// Multi-line texts are joined onto one line so that each shown item takes a single
			// output line.
			if (text != null && text.text != "" && shown(o.transform.position)) s.Append(text.text.Replace("\n", " ") + "\n");
			// Texture names that contain "/", such as the "Blocks/…" textures of preview blocks,
			// are left out here; the grid pass below draws the preview blocks instead.
			if (picture != null && picture.texture != null && picture.texture.name != "" && !picture.texture.name.Contains("/") && shown(o.transform.position)) {
				s.Append("[" + picture.texture.name + "]\n");
			}
			if (sprite != null && sprite.sprite != null && sprite.sprite.name != "" && !sprite.sprite.name.Contains("/") && shown(Camera.main.WorldToViewportPoint(o.transform.position))) {
				s.Append("[" + sprite.sprite.name + "]\n");
			}
		}
		// The room grid has yGrids rows of xGrids spaces. The preview grid has a fixed 14 rows of
		// the same width.
		char[][] room = Enumerable.Range(0, Globals.yGrids).Select(i => new string(' ', Globals.xGrids).ToCharArray()).ToArray();
		char[][] preview = Enumerable.Range(0, 14).Select(i => new string(' ', Globals.xGrids).ToCharArray()).ToArray();
		bool hasPreview = false;
		foreach (GameObject o in shownObjects) {
			char c = ' ';
			BlockSelection editable = o.GetComponent<BlockSelection>();
			GUITexture picture = o.GetComponent<GUITexture>();
			// A preview block is recognised by its clone name, and its character comes from the
			// texture name with the "Blocks/" prefix removed.
			if (o.name == "PreviewBlock(Clone)" && picture != null && picture.texture != null && blockChars.TryGetValue(picture.texture.name.Replace("Blocks/", ""), out c)) {
				// Preview cells come from GUI positions: (0.33, 0.6425) gives x = round(0.04/0.02)
				// = 2 and y = round(0.057/0.0285) = 2.
				int x = (int)Math.Round((o.transform.position.x - 0.29f) / 0.02f), y = (int)Math.Round((0.6995f - o.transform.position.y) / 0.0285f);
				// An out-of-range preview block is dropped, but it still makes the preview section
				// print.
				if (x >= 0 && x < Globals.xGrids && y >= 0 && y < 14) preview[y][x] = c;
				hasPreview = true;
			}
			else if (editable != null || blockChars.TryGetValue(blockName(o.name), out c)) {
				Vector2 at = cell(o);
				// When two objects fall in the same cell, the later one in Host.live wins.
				if (at.x >= 0 && at.x < Globals.xGrids && at.y >= 0 && at.y < Globals.yGrids) room[(int)at.y][(int)at.x] = editable != null ? editable.getCurrentBlock() : c;
			}
		}
		// The room grid prints only on play and builder scenes, while the preview prints on any
		// scene that shows a preview block.
		if (new[] { "level", "endless", "builder" }.Contains(Application.loadedLevelName)) {
			foreach (char[] row in room) s.Append("|" + new string(row) + "|\n");
		}
		if (hasPreview) {
			s.Append("preview:\n");
			foreach (char[] row in preview) s.Append("|" + new string(row) + "|\n");
		}
		return s.ToString();
	}
}
