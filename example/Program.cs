using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does Unity's part for the game's scripts: holds the build list, lays each scene as its scene file
/// would, starts at build index 0 and turns the commands read from standard input into touches, the
/// back key, game time and messages.
/// </summary>
public static class Program
{

	static int slot;


	public static void Main (string[] args)
	{
		Build(args.Length > 0 ? args[0] : "google");
		Application.LoadLevel(0);
		for (string line; (line = Console.ReadLine()) != null; )
			Command(line);
	}

	/// <summary>
	/// Makes the prefabs and the build list, with the settings of that store.
	/// </summary>
	public static void Build (string store)
	{
		var appstore = (AppStores)Enum.Parse(typeof(AppStores), store);
		var grass = new GameObject("FrontGrassScript");
		grass.AddComponent<FrontGrassScript>();
		// The locked notice that Resources.Load serves: a blank placeholder.
		new GameObject("LevelLocked");
		Application.scenes.Clear();
		Scene("acc_logoScene", () => {
			LayCamera("Main Camera", 0);
			Lay("LogoScene").AddComponent<LogoScene>();
			var settings = Lay("GlobalSettingsAndVariables").AddComponent<GlobalSettingsAndVariables>();
			settings.appstore = appstore;
			foreach (var field in typeof(GlobalSettingsAndVariables).GetFields())
				if (field.FieldType == typeof(string))
					field.SetValue(settings, (field.Name.StartsWith("rate") || field.Name.StartsWith("more") ? "https://example.com/" : "example-") + field.Name);
		});
		Scene("acc_mainMenuScene", () => {
			LayCamera("Main Camera", 0);
			var spawner = Lay("FrontGrassSpanner").AddComponent<GrassSpannerScript>();
			spawner.grass = grass;
			spawner.spawnPosition = new Vector3(0, -4, 0);
		});
		Scene("acc_levelsScene", () => {
			LayCamera("Main Camera", 0);
			LayPlugIns(false);
			var menu = Lay("MainLevelsScript").AddComponent<MainLevelsScript>();
			menu.buttons = new GameObject[30];
			for (int i = 0; i < 30; i++) {
				menu.buttons[i] = Lay("Level" + (i + 1), null, true);
				menu.buttons[i].AddComponent<SpriteRenderer>();
			}
			foreach (var name in new[] { "PlayGameButton", "MainMenuButton", "galaxyClash2Promo", "RemoveAdsButton" })
				Lay(name, null, true);
		});
		Scene("acc_mainGameScene", LayLevel);
		for (int i = 0; i < 30; i++)
			Scene("Level" + i, LayLevel);
		Scene("acc_mainGame_2Players", LayRound);
	}

	static void LayLevel ()
	{
		LayCamera("Main Camera", 0);
		LayPlugIns(true);
		var game = Lay("MainGame").AddComponent<MainGame>();
		game.pauseButton = Lay("PauseButton", null, true);
		LayFields(game);
		Lay("ResumeButton", game.PausePopUp, true);
		Lay("MainMenuButton", game.PausePopUp, true);
		foreach (var name in new[] { "PlayNextButton", "MoreGamesButton", "RateGameButton", "RemoveAdsButton", "galaxyClash2Promo" })
			Lay(name, game.PostGamePopUp, true);
		Lay("PreGamePopUp", null, true).tag = "PreGamePopUp";
	}

	/// <summary>
	/// The two-player round: camera1 shows the world at height 0, camera2 at height 100.
	/// </summary>
	static void LayRound ()
	{
		var game = Lay("MainGame_2Players").AddComponent<MainGame_2Players>();
		game.camera1 = LayCamera("camera1", 0);
		game.camera2 = LayCamera("camera2", 100);
		LayPlugIns(true);
		game.PostGamePopUp = Lay("PostGamePopUp");
		foreach (var name in new[] { "PlayAgainButton", "MoreGamesButton", "MainMenuButton" })
			Lay(name, game.PostGamePopUp, true);
		game.removeAdsButton = Lay("RemoveAdsButton", game.PostGamePopUp, true, 100);
		game.rateGameButton = Lay("RateGameButton", game.PostGamePopUp, true, 100);
		LayFields(game);
		game.givenTimeInGame = 30;
		game.timerStarted = true;
	}

	static void Scene (string name, Action lay)
	{
		Application.scenes.Add(new KeyValuePair<string, Action>(name, () => {
			slot = 0;
			lay();
		}));
	}

	static Camera LayCamera (string name, float y)
	{
		var laid = new GameObject(name);
		laid.tag = "MainCamera";
		laid.transform.position = new Vector3(0, y, -10);
		return laid.AddComponent<Camera>();
	}

	/// <summary>
	/// Lays an object in a place of its own at height y, under parent, with a collider when the scripts
	/// compare its name or tag.
	/// </summary>
	static GameObject Lay (string name, GameObject parent = null, bool collider = false, float y = 0)
	{
		var laid = new GameObject(name);
		laid.transform.position = new Vector3(2 * slot++, y, 0);
		if (parent != null)
			laid.transform.parent = parent.transform;
		if (collider)
			laid.AddComponent<BoxCollider2D>();
		return laid;
	}

	/// <summary>
	/// Lays an object, named after the field, for each of the script's text fields and empty object fields.
	/// </summary>
	static void LayFields (MonoBehaviour script)
	{
		foreach (var field in script.GetType().GetFields())
			if (field.FieldType == typeof(TextMesh))
				field.SetValue(script, Lay(field.Name).AddComponent<TextMesh>());
			else if (field.FieldType == typeof(GameObject) && field.GetValue(script) == null)
				field.SetValue(script, Lay(field.Name));
	}

	/// <summary>
	/// The Sounds object and the billing plug-in's, and the ad plug-in's where ads are shown.
	/// </summary>
	static void LayPlugIns (bool ads)
	{
		var sounds = Lay("Sounds").AddComponent<Sounds>();
		sounds.touchSound = sounds.gameObject.AddComponent<AudioSource>();
		Lay("IAPPersistentObject").AddComponent<StoreBilling>();
		if (ads)
			Lay("ChartboostPersistentObject").AddComponent<AdService>();
	}

	/// <summary>
	/// Carries out one command: tap NAME, key escape, wait SECONDS, send OBJECT METHOD [NUMBER], show
	/// or scene NAME.
	/// </summary>
	public static void Command (string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var target = words.Length > 1 ? GameObject.Find(words[1]) : null;
		switch (words.FirstOrDefault() + "/" + words.Length) {
		case "/0":
			break;
		case "key/2" when words[1] == "escape":
			Input.SetNextFrame(false, KeyCode.Escape, Input.mousePosition);
			Application.Run(1 / 60f);
			break;
		case "wait/2" when float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
			Application.Run(seconds);
			break;
		case "show/1":
			Show();
			break;
		case "scene/2":
			Application.LoadLevel(words[1]);
			break;
		case "tap/2":
		case "send/3":
		case "send/4" when int.TryParse(words[3], out _):
			if (target == null)
				Console.WriteLine("no object " + words[1]);
			else if (words[0] == "tap")
				Tap(target);
			else if (words.Length == 3)
				target.BroadcastMessage(words[2]);
			else
				target.BroadcastMessage(words[2], int.Parse(words[3]));
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
	}

	/// <summary>
	/// One touch on the object, through the camera nearest to it, which is the one that shows it.
	/// </summary>
	static void Tap (GameObject target)
	{
		var at = target.transform.position;
		var eye = GameObject.FindObjectsOfType<Camera>().OrderBy(c => Math.Abs(c.transform.position.y - at.y)).First().transform.position;
		Input.SetNextFrame(true, KeyCode.None, new Vector3(at.x - eye.x, at.y - eye.y, 0));
		Application.Run(1 / 60f);
	}

	/// <summary>
	/// A line for each active object: its name, then its text or its colour where it has one.
	/// </summary>
	static void Show ()
	{
		foreach (var shown in GameObject.FindObjectsOfType<GameObject>()) {
			var text = shown.GetComponent<TextMesh>();
			var sprite = shown.GetComponent<SpriteRenderer>();
			Console.WriteLine(shown.name + (text != null ? " " + text.text.Replace('\n', ' ') : sprite != null ? " " + sprite.color : ""));
		}
	}

}
