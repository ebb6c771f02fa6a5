// The start: plays the engine's part; reads an act a line, prints the screen.
using System;
using System.Linq;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		PromoServer.Start("stubs/promo");
		Application.LoadLevel(0);
		// The loop ends when input runs out, as ReadLine gives null, or when a screen ends with
		// "quit", the message that Application.Quit leaves.
		for (string line = "", shown; line != null; line = shown.EndsWith("quit") ? null : Console.ReadLine())
		{
			Console.WriteLine(shown = Act(line));
		}
	}

	public static string Act(string line)
	{
		string[] words = line.Split(' ');
		string word = words.Last();
		// Looked up before this act changes the scene; on the menu no object has this tag, so
		// enter, leave and hit do nothing there.
		GameObject car = GameObject.FindGameObjectWithTag("Player");
		switch (words[0])
		{
			case "click":
				Send(word);
				break;
			case "play":
				MadLevel.currentLevelName = word;
				Application.LoadLevel(2);
				break;
			case "wait":
				// Each second is 64 Update frames, to match the 1/64 s deltaTime: "wait 1.5" runs
				// 96 frames, and "wait 0.01" still runs one, since 0 < 0.64.
				for (int frame = 0; frame < float.Parse(word) * 64; frame++)
				{
					Send("Update");
				}
				break;
			case "enter":
			case "leave":
				// One OnTriggerStay stands for being inside until a leave sends OnTriggerExit; the
				// collider sits on a fresh unnamed object, which adds nothing to the screen.
				car?.SendMessage(words[0] == "enter" ? "OnTriggerStay" : "OnTriggerExit", new GameObject { tag = word }.AddComponent<Collider>());
				break;
			case "hit":
				car?.SendMessage("OnCollisionEnter", new GameObject { tag = word }.AddComponent<Collision>());
				break;
			case "escape":
				Input.held = KeyCode.Escape;
				Send("Update");
				Input.held = null;
				break;
		}
		// Applied before the screen is built, so the screen shows the new scene; a load asked for
		// during that scene's Start waits for the next act.
		if (Application.levelToLoad != null)
		{
			Load(Application.levelToLoad.ToString());
		}
		// Each active object gives its name, then its texts and picture sizes in component order;
		// unnamed objects and other components give null and are dropped, and handed-on messages
		// come last.
		string shown = string.Join(" | ", GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.components.Select(c => c is Text t ? t.text : c is RawImage i ? "picture of " + i.texture.bytes.Length + " bytes" : null).Prepend(o.name)).Concat(Application.handedOn).Where(s => s != null));
		Application.handedOn.Clear();
		return shown;
	}

	static void Send(string message)
	{
		foreach (GameObject o in GameObject.scene.Where(o => o.activeSelf))
		{
			o.SendMessage(message);
		}
	}

	/// <summary>
	/// "0" or "main" builds the menu, "seletlevel" the level select, and anything else, such as the
	/// 2 that play requests, a game level named after MadLevel.currentLevelName.
	/// </summary>
	static void Load(string scene)
	{
		Application.levelToLoad = null;
		GameObject.scene.Clear();
		if (scene == "0" || scene == "main")
		{
			scene = "main";
			MainManager menu = new GameObject().AddComponent<MainManager>();
			menu.main = new GameObject("main");
			menu.selectLoad = new GameObject("selectLoad") { activeSelf = false };
			menu.freeDriveLoad = new GameObject("freeDriveLoad") { activeSelf = false };
			CrossManager cross = new GameObject().AddComponent<CrossManager>();
			cross.gameImage = new GameObject().AddComponent<RawImage>();
		}
		else if (scene == "seletlevel")
		{
			// The asset's level select, where "play LEVEL" chooses.
			new GameObject("level select");
		}
		else
		{
			scene = MadLevel.currentLevelName;
			Application.loadedLevel = 2;
			GameManager game = new GameObject { tag = "Player" }.AddComponent<GameManager>();
			game.levelText = Label();
			game.gameTimeText = Label();
			game.checkTimeText = Label();
			game.carDamageText = Label();
			game.distanceText = Label();
			game.gameOver = new GameObject("gameOver").AddComponent<InGameMenu>().gameObject;
			game.gameFinish = new GameObject("gameFinish").AddComponent<InGameMenu>().gameObject;
			foreach (string tag in new[] { "arrow", "parkarena", "parktext" })
			{
				new GameObject { tag = tag };
			}
			new GameObject { tag = "parkspots", transform = { rotation = new Vector3(0, 180, 0) } };
			new GameObject { tag = "parkspots", transform = { position = new Vector3(30, 0, 40), rotation = new Vector3(0, 90, 0) } };
			new GameObject().AddComponent<ShowAd>();
		}
		Application.handedOn.Add("loaded " + scene);
		Send("Start");
	}

	static Text Label() => new GameObject().AddComponent<Text>();
}
