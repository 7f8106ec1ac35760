// Unity's part of Winkel Ball: the scenes in build order and the prefabs the game loads, composed from the
// game's classes as the Unity project would hold them. A scene object is named after the class it carries.
// Art and sound are blank.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Registers with Host a factory for every resource the game loads and a builder for every scene.
/// Each factory builds fresh objects from the component classes and wires their fields the way the
/// scenes expect.
/// </summary>
public static class Scenes {
	// LevelObjects' blocks: resource name, character
	public static readonly string[][] blocks = {
		new[] { "block_with_spike_move_up", "A" }, new[] { "boulder", "B" }, new[] { "block_with_spike_move_left", "C" },
		new[] { "downward_spike", "D" }, new[] { "boulder_with_star", "E" }, new[] { "magic_gem", "F" }, new[] { "box_with_key", "G" },
		new[] { "extra_life", "H" }, new[] { "ice_block", "I" }, new[] { "mud_block_with_key", "J" }, new[] { "key", "K" },
		new[] { "left_spike", "L" }, new[] { "spike_switch", "M" }, new[] { "unbreakable_block", "O" }, new[] { "multiplier_block", "P" },
		new[] { "box_with_star", "Q" }, new[] { "right_spike", "R" }, new[] { "block_with_spike_move_down", "S" }, new[] { "time_add", "T" },
		new[] { "upward_spike", "U" }, new[] { "diamond", "V" }, new[] { "mud_block_with_star", "W" }, new[] { "box", "X" },
		new[] { "boulder_with_key", "Y" }, new[] { "block_with_spike_move_right", "Z" },
		new[] { "block_with_spike_toggle_down_reverse", "1" }, new[] { "block_with_spike_toggle_up_reverse", "2" },
		new[] { "block_with_spike_toggle_left_reverse", "3" }, new[] { "block_with_spike_toggle_right_reverse", "4" },
		new[] { "block_with_spike_toggle_down", "5" }, new[] { "block_with_spike_toggle_up", "6" },
		new[] { "block_with_spike_toggle_left", "7" }, new[] { "block_with_spike_toggle_right", "8" },
		new[] { "disappearing_block_reverse", "9" }, new[] { "disappearing_block", "0" }, new[] { "door_exit", "!" }, new[] { "gear", "@" },
		new[] { "mud_block", "#" }, new[] { "box_with_time", "$" }, new[] { "box_with_life", "%" }, new[] { "chest", "^" },
		new[] { "star", "*" }, new[] { "display_background", "-" }, new[] { "through_block", "." }, new[] { "invulnerable_block", "," },
		new[] { "speed_block", ">" }, new[] { "slow_block", "<" }, new[] { "door", "?" },
		new[] { "chest_with_through_block", "&" }, new[] { "chest_with_invulnerable_block", "_" }, new[] { "chest_with_speed_block", "(" },
		new[] { "chest_with_slow_block", ")" }, new[] { "chest_with_multiplier_block", "=" },
	};

	// a room cell in world units at 1024 x 768, so a block's collider covers its cell
	static readonly Vector3 cell = new Vector3(20f / 768f * 1024f / 21f, 20f / 16f, 1f);

	public static void register() {
		// Each block name becomes a resource whose factory builds a new block on every load; for
		// example, "box" runs makeBlock("box", 'X'). Each lambda captures its own entry from the
		// table.
		foreach (string[] block in blocks) Host.addResource(block[0], () => makeBlock(block[0], block[1][0]));
		// The points popup is a label at the origin with empty text, carrying GrowTextAndDestroy.
		Host.addResource("ShowPoints", () => {
			GameObject points = label("ShowPoints", "", 0, 0);
			points.AddComponent<GrowTextAndDestroy>();
			return points;
		});
		// The builder's grid cell: sized like a block and carrying BlockSelection, whose
		// getCurrentBlock gives the character that Player.screen draws for that cell.
		Host.addResource("editable_block", () => {
			GameObject block = obj("editable_block");
			block.transform.localScale = cell;
			block.AddComponent<SpriteRenderer>();
			block.AddComponent<BoxCollider2D>();
			block.AddComponent<BlockSelection>();
			return block;
		});
		Host.addResource("MenuMusic", () => obj("MenuMusic").AddComponent<AudioSource>().gameObject);
		// The scene names here are the names passed to LoadLevel, and the names Player.screen
		// checks for "level", "endless" and "builder". Both play scenes share one builder, which
		// only the endless flag distinguishes.
		Host.addScene("mainmenu", mainMenu);
		Host.addScene("levelselect", levelSelect);
		Host.addScene("level", () => play(false));
		Host.addScene("endless", () => play(true));
		Host.addScene("builder", builder);
		Host.addScene("custom_setup", customSetup);
		Host.addScene("achievements", achievements);
		Host.addScene("more_games", moreGames);
		Host.addScene("build_room_selection", builtRooms);
		Host.addScene("community_selection", communitySelection);
		Host.addScene("community_top", communityRooms);
		Host.addScene("my_shared_rooms", myShares);
	}

	// ---- helpers ----

	public static GameObject obj(string name, GameObject parent = null) {
		GameObject go = new GameObject(name);
		// A parent makes the new object a child, so it is switched on and off with its parent, as
		// the menus and popups rely on.
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	public static GameObject label(string name, string text, float x, float y, GameObject parent = null) {
		GameObject go = obj(name, parent);
		// For GUI objects this position is read in viewport units (0 to 1), which is how
		// Player.shown tests them.
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<GUIText>().text = text;
		return go;
	}

	public static T button<T>(string text, float x, float y, GameObject parent = null) where T : Component, new() {
		// The object takes the component's class name, which is the name that "click" in Player
		// matches. The GUITexture has no texture, so only that name can find it.
		GameObject go = label(typeof(T).Name, text, x, y, parent);
		go.AddComponent<GUITexture>();
		return go.AddComponent<T>();
	}

	/// <summary>
	/// A 0 by 0 texture that carries only a name; the name is what Player prints in brackets and
	/// can click.
	/// </summary>
	public static Texture texture(string name) { return new Texture2D(0, 0) { name = name }; }
	public static Sprite sprite(string name) { return new Sprite { name = name }; }
	/// <summary>
	/// Six textures named "0 stars" to "5 stars", one for each star count.
	/// </summary>
	public static Texture[] stars() { return Enumerable.Range(0, 6).Select(i => texture(i + " stars")).ToArray(); }

	public static GameObject prefab(string name, Action<GameObject> build) {
		// The builder is registered under "prefab/" + name and loaded straight away, and the
		// loaded object is what the caller stores as its template.
		Host.addResource("prefab/" + name, () => {
			GameObject go = obj(name);
			build(go);
			return go;
		});
		return (GameObject)Resources.Load("prefab/" + name);
	}

	/// <summary>
	/// Each scene's setup component sits on an object named after its class, next to a Level
	/// component.
	/// </summary>
	static T setup<T>() where T : Component, new() {
		GameObject go = obj(typeof(T).Name);
		go.AddComponent<Level>();
		return go.AddComponent<T>();
	}

	// every scene: the camera, and the achievement manager that counts what happens there
	static void common() {
		GameObject camera = obj("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		obj("AchievementManager").AddComponent<AchievementManager>();
	}

	static void ball() {
		// The name "Ball" is what Player's hit command passes to Host.find, and the "ball" tag is
		// what hit uses to skip the ball when it looks for a block.
		GameObject ball = obj("Ball");
		ball.tag = "ball";
		ball.AddComponent<SpriteRenderer>();
		ball.AddComponent<Rigidbody2D>();
		ball.AddComponent<BoxCollider2D>();
		ball.AddComponent<Ball>();
	}

	static void music() {
		// LevelMusic keeps the AudioSource of the Music prefab.
		obj("LevelMusic").AddComponent<LevelMusic>().musicPrefab = prefab("Music", go => go.AddComponent<AudioSource>()).GetComponent<AudioSource>();
	}

	/// <summary>
	/// Both page buttons carry ChangePage. The previous one is set to −1, while the next one keeps
	/// the component's default increment. The names PreviousPage and NextPage are what "click"
	/// uses.
	/// </summary>
	static Pagination pagination() {
		Pagination pages = obj("Pagination").AddComponent<Pagination>();
		pages.previousButton = button<ChangePage>("<", 0.05f, 0.5f).gameObject;
		pages.previousButton.name = "PreviousPage";
		pages.previousButton.GetComponent<ChangePage>().pageIncrement = -1;
		pages.nextButton = button<ChangePage>(">", 0.95f, 0.5f).gameObject;
		pages.nextButton.name = "NextPage";
		obj("Swiper").AddComponent<Swiper>();
		return pages;
	}

	static PreviewCreator preview() {
		PreviewCreator preview = obj("PreviewCreator").AddComponent<PreviewCreator>();
		// Copies of this prefab are the "PreviewBlock(Clone)" objects that Player.screen draws in
		// its preview grid.
		preview.blockPrefab = prefab("PreviewBlock", go => go.AddComponent<GUITexture>()).GetComponent<GUITexture>();
		return preview;
	}

	// ---- prefabs ----

	static GameObject makeBlock(string name, char c) {
		// Every block is scaled to one room cell. Background ('-') stops after the sprite and so
		// has no collider.
		GameObject block = obj(name);
		block.transform.localScale = cell;
		block.AddComponent<SpriteRenderer>();
		if (c == '-') return block;
		// Fixed spikes (U, D, R, L) and the toggle blocks (1 to 0) get polygon colliders; every
		// other block with a collider gets a box.
		Collider2D collider = "UDRL1234567890".IndexOf(c) >= 0 ? (Collider2D)block.AddComponent<PolygonCollider2D>() : block.AddComponent<BoxCollider2D>();
		if ("#XBVWQEJGY$%".IndexOf(c) >= 0) {
			Destructible breakable = block.AddComponent<Destructible>();
			// Boulders (B, E, Y) take two hits and the other breakables one. Points are 50 for the
			// diamond and otherwise 10 per hit, so a boulder gives 20 and a box gives 10.
			breakable.hits = c == 'B' || c == 'E' || c == 'Y' ? 2 : 1;
			if (c == 'V') breakable.achievementID = "crystal_destroy";
			block.AddComponent<ScoreAdder>().points = c == 'V' ? 50 : 10 * breakable.hits;
			// Mud, box and boulder variants drop a star (W, Q, E) or a key (J, G, Y), and $ and %
			// drop time and a life. The item comes from the block factories registered in
			// register.
			string item = "WQE".IndexOf(c) >= 0 ? "star" : "JGY".IndexOf(c) >= 0 ? "key" : c == '$' ? "time_add" : c == '%' ? "extra_life" : null;
			if (item != null) block.AddComponent<SpawnItem>().item = (GameObject)Resources.Load(item);
			// Only two-hit blocks get the white-then-red colour list.
			if (breakable.hits > 1) block.AddComponent<ColourChanger>().colours = new[] { Color.white, Color.red };
		}
		else if ("*KTHP.,><".IndexOf(c) >= 0) {
			// Pickups are breakable with destructionRequired set to false. The four power-ups
			// share one achievement ID, and speed is 9 for the fast block and 3 for the slow one.
			Destructible pickup = block.AddComponent<Destructible>();
			pickup.destructionRequired = false;
			if (".,><".IndexOf(c) >= 0) pickup.achievementID = "powerup_destroy";
			if (c == '*') block.AddComponent<Star>();
			if (c == 'K') block.AddComponent<UnlockDoor>();
			if (c == 'T') block.AddComponent<AddTime>();
			if (c == 'H') block.AddComponent<ExtraLife>();
			if (c == '.') block.AddComponent<PowerUpThrough>();
			if (c == ',') block.AddComponent<PowerUpInvulnerable>();
			if (c == '>' || c == '<') block.AddComponent<PowerUpSpeed>().speed = c == '>' ? 9f : 3f;
			if (c == 'P') {
				block.AddComponent<ScoreMultiplier>();
				// The multiplier block carries a child TextMesh named "multiplier".
				obj("multiplier", block).AddComponent<TextMesh>();
			}
		}
		else if ("^&_()=".IndexOf(c) >= 0) {
			// Chests are invulnerable, give 100 points and count toward "chest_destroy". A plain
			// chest ('^') spawns nothing; each lettered chest spawns the power-up block of that
			// kind.
			Destructible chest = block.AddComponent<Destructible>();
			chest.destructionRequired = false;
			chest.invulnerable = true;
			chest.achievementID = "chest_destroy";
			block.AddComponent<Chest>();
			block.AddComponent<ScoreAdder>().points = 100;
			string item = c == '&' ? "through_block" : c == '_' ? "invulnerable_block" : c == '(' ? "speed_block" : c == ')' ? "slow_block" : c == '=' ? "multiplier_block" : null;
			if (item != null) block.AddComponent<SpawnItem>().item = (GameObject)Resources.Load(item);
		}
		else if (c == 'F') {
			// The magic gem is invulnerable and not required, and its behaviour sits in MagicGem.
			Destructible gem = block.AddComponent<Destructible>();
			gem.invulnerable = true;
			gem.destructionRequired = false;
			block.AddComponent<MagicGem>();
		}
		else if ("UDRLASZC12345678".IndexOf(c) >= 0) block.AddComponent<BallDestroyer>();
		else if (c == 'M') {
			block.AddComponent<SpikeToggleSwitch>();
			block.AddComponent<ToggleSpriteOnCollide>();
		}
		else if (c == '!') block.AddComponent<ExitDoor>();
		else if (c == '?') block.AddComponent<BallSpawner>().shootBallArrow = prefab("ShootBallArrow", go => go.AddComponent<SpriteRenderer>());
		else block.AddComponent<HitSound>();
		// All ten toggle blocks move with ToggleToPosition, and 1, 2, 3, 4 and 9 (the "reverse"
		// names in the table) start hidden. For example, '9' gets a polygon collider, HitSound and
		// startHidden = true.
		if ("1234567890".IndexOf(c) >= 0) block.AddComponent<ToggleToPosition>().startHidden = "12349".IndexOf(c) >= 0;
		return block;
	}

	// ---- scenes ----

	static void mainMenu() {
		common();
		// The main menu has a ball of its own, so "hit" has a ball to collide with here too.
		ball();
		setup<MainMenuSetup>();
		label("Title", "Winkel Ball", 0.5f, 0.9f);
		SoundToggle sound = button<SoundToggle>("", 0.95f, 0.95f);
		sound.soundOn = texture("Sound On");
		sound.soundOff = texture("Sound Off");
		label("HighScore", "", 0.5f, 0.8f).AddComponent<HighScore>();
		// The menu buttons sit 0.06 apart from 0.7 down to 0.34, and the three purchase and quit
		// buttons share the bottom row.
		button<PlayRegularButton>("Play", 0.5f, 0.7f);
		button<PlayEndlessButton>("Endless", 0.5f, 0.64f);
		button<LoadCustomSetupButton>("Practice", 0.5f, 0.58f);
		button<LoadBuildButton>("Build", 0.5f, 0.52f);
		button<LoadCommunityOptionsButton>("Community", 0.5f, 0.46f);
		button<AchievementsLoadButton>("Achievements", 0.5f, 0.4f);
		button<MoreGamesButton>("More Games", 0.5f, 0.34f);
		button<RemoveAdsButton>("Remove Ads", 0.3f, 0.1f);
		button<RestoreIAPButton>("Restore Purchases", 0.5f, 0.1f);
		button<QuitApplicationButton>("Quit", 0.7f, 0.1f);
		// This is the object Player's "open" command sends OnOpenWithUrl to; ShareConnector sits
		// beside it.
		GameObject links = obj("CustomURLScheme");
		links.AddComponent<CustomURLScheme>();
		links.AddComponent<ShareConnector>();
	}

	static void levelSelect() {
		common();
		LevelSelectSetup setup = setup<LevelSelectSetup>();
		setup.starTextures = stars();
		// Each level button prefab has a number label and a stars picture, and both carry
		// LoadParent.
		setup.levelSelectButton = prefab("LevelSelectButton", go => {
			go.AddComponent<GUITexture>();
			go.AddComponent<LoadLevel>();
			label("LevelSelectNumberText", "", 0f, 0.25f, go).AddComponent<LoadParent>();
			GameObject starsEarned = obj("LevelStarsEarned", go);
			starsEarned.transform.position = new Vector3(0f, 0.2f, 0);
			starsEarned.AddComponent<GUITexture>();
			starsEarned.AddComponent<LoadParent>();
		});
		pagination();
		preview();
		label("LevelSelectHeaderText", "", 0.5f, 0.95f).AddComponent<LevelSelectHeaderText>();
		button<MainMenuButton>("Menu", 0.1f, 0.95f);
	}

	static GameObject menu(string name, string title, params Type[] buttons) {
		// The menu starts inactive, and its title is child 0. Each button goes below the children
		// already placed: the first at 0.5−0.08 = 0.42, then 0.34, and so on. Its text comes from
		// the position of its type in kinds, so "Retry" goes with Restart.
		GameObject menu = obj(name);
		menu.SetActive(false);
		label(name + "Title", title, 0.5f, 0.7f, menu);
		string[] texts = { "Next Room", "Retry", "Rooms", "Menu" };
		Type[] kinds = { typeof(NextLevel), typeof(Restart), typeof(LevelSelectMenuButton), typeof(MainMenuButton) };
		foreach (Type kind in buttons) {
			GameObject go = label(kind.Name, texts[Array.IndexOf(kinds, kind)], 0.5f, 0.5f - 0.08f * menu.transform.childCount, menu);
			go.AddComponent<GUITexture>();
			go.AddComponent(kind);
		}
		return menu;
	}

	static void play(bool endless) {
		common();
		ball();
		// The paddle keeps the AudioSource of the PaddleDrawSound prefab.
		GameObject paddle = obj("Paddle");
		paddle.AddComponent<SpriteRenderer>();
		paddle.AddComponent<BoxCollider2D>();
		paddle.AddComponent<Paddle>().paddleDrawSound = prefab("PaddleDrawSound", go => go.AddComponent<AudioSource>()).GetComponent<AudioSource>();
		music();

		// The pause sprite sits at world (8, 9) and starts inactive, and so does its menu.
		// LevelOver and StartLevel hold the pause object.
		Pause pause = obj("Pause").AddComponent<Pause>();
		pause.gameObject.transform.position = new Vector3(8f, 9f, 0);
		pause.gameObject.AddComponent<SpriteRenderer>();
		pause.unpausedSprite = sprite("Pause");
		pause.pausedSprite = sprite("Paused");
		pause.GetComponent<SpriteRenderer>().sprite = pause.unpausedSprite;
		pause.gameObject.SetActive(false);
		pause.pauseMenu = obj("PauseMenu");
		pause.pauseMenu.SetActive(false);
		label("PauseTitle", "Paused", 0.5f, 0.7f, pause.pauseMenu);
		button<ResumeButton>("Resume", 0.5f, 0.58f, pause.pauseMenu);
		button<Restart>("Retry", 0.5f, 0.5f, pause.pauseMenu);
		button<LevelSelectMenuButton>("Rooms", 0.5f, 0.42f, pause.pauseMenu);
		button<MainMenuButton>("Menu", 0.5f, 0.34f, pause.pauseMenu);

		GameObject startMenu = obj("StartMenu");
		startMenu.AddComponent<StartLevel>().pauseButton = pause.gameObject;
		button<StartLevelButton>("Start", 0.5f, 0.5f, startMenu);
		GameObject help = obj("SetHelpImage", startMenu);
		help.transform.position = new Vector3(0.5f, 0.7f, 0);
		help.AddComponent<GUITexture>();
		// Help textures run from "Help 0" to "Help 40".
		help.AddComponent<SetHelpImage>().helpImages = Enumerable.Range(0, 41).Select(i => texture("Help " + i)).ToArray();

		// LevelSetup and LevelOver share one object with a Level component.
		GameObject levelSetup = obj("LevelSetup");
		levelSetup.AddComponent<Level>();
		LevelSetup setup = levelSetup.AddComponent<LevelSetup>();
		setup.isEndless = endless;
		setup.levelTitle = label("LevelTitle", "", 0.5f, 0.97f).GetComponent<GUIText>();
		LevelOver over = levelSetup.AddComponent<LevelOver>();
		over.pauseButton = pause.gameObject;
		if (endless) {
			// In endless play the title label also shows the room number, and the single end menu
			// is titled "Game Over" with only Retry and Menu. Score, high score and multiplier
			// labels appear only in this mode.
			setup.endlessRoomNumberTitle = setup.levelTitle;
			over.successMenu = menu("GameOverMenu", "Game Over", typeof(Restart), typeof(MainMenuButton));
			label("EndEndlessScoreDisplay", "", 0.5f, 0.62f, over.successMenu).AddComponent<EndEndlessScoreDisplay>();
			label("HighScore", "", 0.5f, 0.56f, over.successMenu).AddComponent<HighScore>();
			label("Score", "", 0.8f, 0.97f).AddComponent<Score>();
			GameObject multiplier = label("MultiplierDisplay", "", 0.9f, 0.97f);
			multiplier.AddComponent<MultiplierDisplay>();
			multiplier.AddComponent<MultiplierCountdownTimer>();
		}
		else {
			over.successMenu = menu("SuccessMenu", "", typeof(NextLevel), typeof(Restart), typeof(LevelSelectMenuButton), typeof(MainMenuButton));
			// The title is found by the name menu gives it (name + "Title"). Each star count gets
			// one fixed string, for example "Room Complete: 3 Stars".
			StarTitleRandomization title = over.successMenu.transform.FindChild("SuccessMenuTitle").gameObject.AddComponent<StarTitleRandomization>();
			string[][] options = Enumerable.Range(0, 6).Select(i => new[] { "Room Complete: " + i + " Stars" }).ToArray();
			title.zeroStarOptions = options[0];
			title.oneStarOptions = options[1];
			title.twoStarOptions = options[2];
			title.threeStarOptions = options[3];
			title.fourStarOptions = options[4];
			title.fiveStarOptions = options[5];
			over.failureMenu = menu("FailureMenu", "Room Failed", typeof(Restart), typeof(LevelSelectMenuButton), typeof(MainMenuButton));
			over.endGameMenu = menu("EndGameMenu", "All Rooms Complete", typeof(LevelSelectMenuButton), typeof(MainMenuButton));
			// Only regular play gets the interstitial advertisement object.
			obj("InterstitialAdvertisement").AddComponent<InterstitialAdvertisement>();
		}
		label("Timer", "", 0.1f, 0.97f).AddComponent<Timer>();
		label("BallsLeft", "", 0.2f, 0.97f).AddComponent<BallsLeft>();
		GameObject stars = obj("StarTracker");
		stars.transform.position = new Vector3(6f, 9.5f, 0);
		stars.AddComponent<SpriteRenderer>();
		// The star tracker's sprites run from "0 stars" to "5 stars".
		stars.AddComponent<StarTracker>().starDisplay = Enumerable.Range(0, 6).Select(i => sprite(i + " stars")).ToArray();
		obj("KeyPickupDisplay").AddComponent<KeyPickupDisplay>();
	}

	static void customSetup() {
		common();
		CustomModeSetup setup = setup<CustomModeSetup>();
		// Each row holds an option field name, a label and an unlocking achievement. The first
		// three need no achievement, so their entry is empty.
		string[][] options = {
			new[] { "hasStandardBlocks", "Standard Blocks", "" }, new[] { "hasTimeAndLives", "Time And Lives", "" },
			new[] { "hasSpikes", "Spikes", "" }, new[] { "allSpikes", "All Spikes", "room_6" },
			new[] { "isAllBreakable", "All Breakable", "room_16" }, new[] { "hasMagicBlocks", "Magic Blocks", "room_23" },
			new[] { "hasMagicGems", "Magic Gems", "crystal_destroy" }, new[] { "hasChests", "Chests", "chest_destroy" },
			new[] { "hasPowerUps", "Power Ups", "powerup_destroy" }, new[] { "hasScore", "Score", "over_9000" },
		};
		// The three arrays share indexes with the rows, so the i-th toggle, option and achievement
		// belong together.
		setup.options = options.Select(o => o[0]).ToArray();
		setup.unlockingAchievements = options.Select(o => o[2]).ToArray();
		setup.optionToggles = options.Select((o, i) => {
			// Rows step down 0.07 from 0.85. Each toggle object takes its option's field name, so
			// "click hasSpikes" reaches it.
			GameObject row = label(o[1], o[1], 0.3f, 0.85f - 0.07f * i);
			GameObject state = obj("OnOrOff", row);
			state.transform.position = new Vector3(0.6f, 0.85f - 0.07f * i, 0);
			state.AddComponent<GUITexture>();
			GameObject toggle = obj(o[0], row);
			toggle.transform.position = new Vector3(0.7f, 0.85f - 0.07f * i, 0);
			toggle.AddComponent<GUITexture>();
			SetCustomOption option = toggle.AddComponent<SetCustomOption>();
			option.isOnTexture = texture("on");
			option.isOffTexture = texture("off");
			return option;
		}).ToArray();
		button<PlayCustomButton>("Play", 0.5f, 0.1f);
		button<MainMenuButton>("Menu", 0.1f, 0.95f);
	}

	static void achievements() {
		common();
		AchievementDisplaySetup setup = setup<AchievementDisplaySetup>();
		// The 25 achievement textures have empty names, which Player.screen leaves out.
		setup.achievementImages = Enumerable.Range(0, 25).Select(i => texture(string.Empty)).ToArray();
		// Each achievement entry prefab holds Title, Description, Icon and Completion children.
		setup.achievementDisplay = prefab("AchievementDisplay", go => {
			label("Title", "", -0.2f, 0f, go);
			label("Description", "", 0f, -0.02f, go);
			obj("Icon", go).AddComponent<GUITexture>();
			label("Completion", "", 0.3f, 0f, go);
		});
		pagination();
		label("LevelSelectHeaderText", "", 0.5f, 0.95f).AddComponent<LevelSelectHeaderText>();
		button<AchievementReset>("Reset", 0.9f, 0.05f);
		button<MainMenuButton>("Menu", 0.1f, 0.95f);
	}

	static void builder() {
		common();
		music();
		// The fill is the display_background block, which makeBlock gives only a sprite.
		obj("LevelBuilder").AddComponent<LevelBuilder>().backgroundFill = (GameObject)Resources.Load("display_background");
		GameObject popup = obj("BlockSelectionPopup");
		popup.transform.position = new Vector3(0.5f, 0.5f, 4f);
		popup.AddComponent<GUITexture>();
		// Each block type choice prefab carries a "Not Available" label as a child.
		popup.AddComponent<BlockSelectionPopup>().blockSelection = prefab("BlockTypeSelector", go => {
			go.AddComponent<GUITexture>();
			go.AddComponent<BlockTypeSelector>();
			label("BlockNotAvailable", "Not Available", 0f, -0.03f, go);
		});
		GameObject selected = obj("BlockPopupShow");
		selected.transform.position = new Vector3(0.95f, 0.5f, 0);
		selected.AddComponent<GUITexture>();
		selected.AddComponent<BlockPopupShow>();
		// The "Limit Reached" label starts inactive under the selected-block display.
		label("SelectedBlockUnavailable", "Limit Reached", 0f, -0.05f, selected).SetActive(false);
		RoomNamer namer = label("RoomNamer", "", 0.5f, 0.97f).AddComponent<RoomNamer>();
		namer.roomTitles = new[] { "Boulder Dash", "Mud Bath", "Spike Alley", "Crystal Cave", "Key Keeper", "Star Struck", "Winkel Walk" };
		// The title arrows share one RoomNamer. The previous arrow steps −1, while the next arrow
		// keeps the component's default increment.
		ChangeBuiltRoomTitle next = button<ChangeBuiltRoomTitle>(">", 0.65f, 0.97f);
		next.gameObject.name = "NextTitle";
		next.roomNamer = namer;
		ChangeBuiltRoomTitle previous = button<ChangeBuiltRoomTitle>("<", 0.35f, 0.97f);
		previous.gameObject.name = "PreviousTitle";
		previous.roomNamer = namer;
		previous.increment = -1;
		button<SaveBuiltRoom>("Save And Play", 0.85f, 0.03f);
		button<ShareButton>("", 0.6f, 0.03f);
		button<LevelSelectMenuButton>("My Rooms", 0.1f, 0.03f);
		connector();
	}

	static void builtRooms() {
		common();
		BuildRoomSelectionSetup setup = setup<BuildRoomSelectionSetup>();
		setup.starTextures = stars();
		setup.roomSelectButton = prefab("BuiltRoomButton", go => {
			go.AddComponent<GUITexture>();
			label("BuildRoomTitleText", "", 0f, 0.3f, go);
			obj("BuildRoomStarsEarned", go).AddComponent<GUITexture>();
			label("SharedText", "Shared", 0f, 0.25f, go);
			// The four controls share the x positions −0.3, −0.1, 0.1 and 0.3. Both each control
			// and its text carry the same component, so either one can be clicked.
			string[][] controls = { new[] { "PlayButton", "PlayText", "Play" }, new[] { "EditButton", "EditText", "Edit" },
				new[] { "RateButton", "RateText", "Rate" }, new[] { "ShareButton", "ShareText", "Share" } };
			Type[] kinds = { typeof(PlayBuiltButton), typeof(EditBuiltRoom), typeof(RateRoom), typeof(ShareRoom) };
			for (int i = 0; i < controls.Length; i++) {
				GameObject control = obj(controls[i][0], go);
				control.transform.position = new Vector3(-0.3f + 0.2f * i, -0.3f, 0);
				control.AddComponent<GUITexture>();
				control.AddComponent(kinds[i]);
				// The Play text is parented to the room button itself, while each other text is
				// parented to its own control.
				GameObject text = label(controls[i][1], controls[i][2], -0.3f + 0.2f * i, -0.3f, i == 0 ? go : control);
				text.AddComponent(kinds[i]);
			}
			GameObject delete = obj("DeleteButton", go);
			delete.transform.position = new Vector3(0.4f, 0.3f, 0);
			delete.AddComponent<GUITexture>();
			delete.AddComponent<ShowDeletePopup>();
			// The delete icon and the delete button both open the delete popup.
			label("DeleteIcon", "Delete", 0.4f, 0.3f, go).AddComponent<ShowDeletePopup>();
		});
		setup.newRoomButon = prefab("NewRoom", go => {
			go.AddComponent<GUIText>().text = "New Room";
			go.AddComponent<EditBuiltRoom>();
		});
		setup.updateButton = button<UpdateDownloadedRooms>("Update Rooms", 0.85f, 0.95f).gameObject;
		pagination();
		preview();
		// Every popup gets a name: "delete" here, then "share" and "rating", plus "connector" in
		// connector.
		DeletePopup delete = obj("DeletePopup").AddComponent<DeletePopup>();
		delete.popupName = "delete";
		label("DeletePopupTitle", "Delete this room?", 0.5f, 0.6f, delete.gameObject);
		label("DeletePopupRoomName", "", 0.5f, 0.55f, delete.gameObject);
		button<DeleteRoomButton>("Delete", 0.4f, 0.45f, delete.gameObject);
		button<CancelDeleteRoomButton>("Cancel", 0.6f, 0.45f, delete.gameObject);
		SharePopup share = obj("SharePopup").AddComponent<SharePopup>();
		share.popupName = "share";
		label("SharePopupTitle", "Share this room on", 0.5f, 0.6f, share.gameObject);
		button<WinkelBallShare>("Community", 0.3f, 0.5f, share.gameObject);
		ExternalShareService facebook = button<ExternalShareService>("Facebook", 0.5f, 0.5f, share.gameObject);
		// Each share button is renamed after its service, so "click Facebook" and "click Twitter"
		// tell them apart.
		facebook.serviceName = WB_Facebook.FACEBOOK;
		facebook.name = "Facebook";
		ExternalShareService twitter = button<ExternalShareService>("Twitter", 0.7f, 0.5f, share.gameObject);
		twitter.serviceName = WB_Twitter.TWITTER;
		twitter.name = "Twitter";
		button<CloseSharePopup>("Close", 0.5f, 0.4f, share.gameObject);
		RatePopup rate = obj("RatePopup").AddComponent<RatePopup>();
		rate.popupName = "rating";
		label("RatePopupTitle", "", 0.5f, 0.65f, rate.gameObject);
		GameObject rating = obj("StarRating", rate.gameObject);
		rating.transform.position = new Vector3(0.5f, 0.55f, 0);
		rating.AddComponent<GUITexture>();
		rate.starRating = rating.AddComponent<StarRating>();
		rate.starRating.starScore = stars();
		// Five stars sit at x 0.45 to 0.65 with ratings 1 to 5, and all of them share the popup's
		// StarRating.
		for (int i = 1; i <= 5; i++) {
			SetStarRatingDisplay star = obj("Star" + i, rate.gameObject).AddComponent<SetStarRatingDisplay>();
			star.transform.position = new Vector3(0.4f + 0.05f * i, 0.55f, 0);
			star.starRating = rate.starRating;
			star.rating = i;
		}
		button<RateRoomButton>("Rate", 0.4f, 0.45f, rate.gameObject).starRating = rate.starRating;
		button<CancelRateRoomButton>("Cancel", 0.6f, 0.45f, rate.gameObject);
		label("LevelSelectHeaderText", "", 0.5f, 0.95f).AddComponent<LevelSelectHeaderText>();
		button<MainMenuButton>("Menu", 0.1f, 0.95f);
		connector();
		obj("WB_Facebook").AddComponent<WB_Facebook>();
		obj("WB_Twitter").AddComponent<WB_Twitter>();
	}

	// the community server's connector, and the popup that shows its progress
	static void connector() {
		// Used by the builder, built-room and community scenes; the status popup has one empty
		// Text label.
		obj("ShareConnector").AddComponent<ShareConnector>();
		ConnectorStatusPopup status = obj("ConnectorStatusPopup").AddComponent<ConnectorStatusPopup>();
		status.popupName = "connector";
		label("Text", "", 0.5f, 0.5f, status.gameObject);
	}

	static void moreGames() {
		common();
		setup<MoreGamesSetup>();
		InHouseGames games = obj("InHouseGames").AddComponent<InHouseGames>();
		games.adTitle = label("AdTitle", "", 0.5f, 0.8f).GetComponent<GUIText>();
		games.adImage = obj("AdImage").AddComponent<GUITexture>();
		games.adImage.transform.position = new Vector3(0.5f, 0.5f, 0);
		// Both the advertisement image and the Download button carry ActionLoadGameURL.
		games.adImage.gameObject.AddComponent<ActionLoadGameURL>();
		games.downloadButton = button<ActionLoadGameURL>("Download", 0.5f, 0.2f).gameObject;
		games.downloadButton.name = "Download";
		pagination();
		button<MainMenuButton>("Menu", 0.1f, 0.95f);
	}

	static void communitySelection() {
		common();
		setup<CommunitySelectionSetup>();
		button<LoadTopRoomsButton>("Top Rooms", 0.5f, 0.7f);
		button<LoadSearchRoomsButton>("Search Rooms", 0.5f, 0.6f);
		button<LoadMyDownloadsButton>("My Downloads", 0.5f, 0.5f);
		button<LoadMySharedRoomsButton>("My Shared Rooms", 0.5f, 0.4f);
		button<MainMenuButton>("Menu", 0.1f, 0.95f);
	}

	static void communityRooms() {
		common();
		CommunitySearchSetup setup = setup<CommunitySearchSetup>();
		setup.starTextures = stars();
		setup.roomSelectButton = prefab("CommunityRoomButton", go => {
			go.AddComponent<GUITexture>();
			go.AddComponent<PlayBuiltButton>();
			// A community room button has PlayBuiltButton on itself and DownloadAndPlay on both
			// its PlayButton child and that child's text.
			go.AddComponent<ExternalRoomID>();
			label("BuildRoomTitleText", "", 0f, 0.3f, go);
			obj("BuildRoomStarsEarned", go).AddComponent<GUITexture>();
			GameObject download = obj("PlayButton", go);
			download.transform.position = new Vector3(0f, -0.3f, 0);
			download.AddComponent<GUITexture>();
			download.AddComponent<DownloadAndPlay>();
			label("PlayText", "Download And Play", 0f, -0.3f, download).AddComponent<DownloadAndPlay>();
			label("DownloadedText", "Downloaded", 0f, -0.3f, go);
		});
		setup.title = label("Title", "", 0.5f, 0.9f);
		SearchRoomsTextBox box = button<SearchRoomsTextBox>("", 0.3f, 0.8f);
		// The search box is created with a new GUIStyle.
		box.guiStyle = new GUIStyle();
		setup.searchTextBox = box.gameObject;
		setup.searchButton = button<SearchRoomsButton>("Search", 0.6f, 0.8f).gameObject;
		// The Search button keeps a reference to the text box it reads from.
		setup.searchButton.GetComponent<SearchRoomsButton>().searchTextBox = box;
		setup.randomButton = button<RandomRoomsButton>("Random", 0.8f, 0.8f).gameObject;
		setup.nextSearchType = button<ChangeTopResult>("Next List", 0.8f, 0.9f).gameObject;
		pagination();
		preview();
		button<MainMenuButton>("Menu", 0.1f, 0.95f);
		connector();
	}

	static void myShares() {
		common();
		MySharesSetup setup = setup<MySharesSetup>();
		setup.starTextures = stars();
		// A shared-room button prefab has a title label, a downloaded-count label and a stars
		// picture.
		setup.roomSelectButton = prefab("MySharedRoomButton", go => {
			go.AddComponent<GUITexture>();
			go.AddComponent<ExternalRoomID>();
			label("BuildRoomTitleText", "", 0f, 0.3f, go);
			label("DownloadedText", "", 0f, 0.25f, go);
			obj("BuildRoomStarsEarned", go).AddComponent<GUITexture>();
		});
		pagination();
		preview();
		// The restore button sits at the lower right, and the server connector is added last, as
		// in the other community scenes.
		button<RestoreRoomsButton>("Restore My Rooms", 0.85f, 0.05f);
		button<MainMenuButton>("Menu", 0.1f, 0.95f);
		connector();
	}
}
