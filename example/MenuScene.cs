// The start: plays Unity's part for the menu scene. It builds the scene's objects, then reads one
// host event a line from standard input (see README.md).
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class MenuScene {

	static bool started;

	static void Main()
	{
		Build();
		Run(Console.In);
	}

	public static void Build()
	{
		started = false;

		// What the settings asset would hold.
		Tap2Settings.tapjoySDK_Key = "menu-scene-tapjoy-key";

		new GameObject("Tap2").AddComponent<Tap2>();
		new GameObject("Monetize").AddComponent<Monetize>();

		MainMenuController menu = new GameObject("MainMenu").AddComponent<MainMenuController>();
		menu.ElexirCount = new GameObject("ElexirCount").AddComponent<Text>();
		menu.animator = menu.gameObject.AddComponent<Animator>();
		menu.audioSource = menu.gameObject.AddComponent<AudioSource>();
		menu.Panel = new GameObject("Panel").AddComponent<RectTransform>();
		menu.soundBuyElexir = new AudioClip { name = "soundBuyElexir" };
		menu.soundButtonClick = new AudioClip { name = "soundButtonClick" };
		menu.soundUnlock = new AudioClip { name = "soundUnlock" };

		new GameObject("PlayerSelection").AddComponent<QUABERENPlayerSelection>();

		OfferwallButtonScript button = new GameObject("OfferwallButton").AddComponent<OfferwallButtonScript>();
		button._text = button.gameObject.AddComponent<Text>();

		new GameObject("FPS").AddComponent<FPSDisplay>().show = true;
	}

	// Ends at the end of input or when the game calls Application.Quit().
	public static void Run(TextReader input)
	{
		bool quit = false;
		Action onQuit = () => quit = true;
		Application.quitting += onQuit;

		string line;
		while (!quit && (line = input.ReadLine()) != null) {
			string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			try {
				if (words[0] == "key") {
					Input.keysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
					continue;
				}
				// Every event happens in a frame, and Start runs before the first one.
				if (!started) {
					started = true;
					SendToAll("Start");
				}
				if (words[0] == "frame") {
					Time.deltaTime = words.Length > 1 ? float.Parse(words[1], CultureInfo.InvariantCulture) : 1f / 60;
					SendToAll("Update");
					SendToAll("OnGUI");
					Input.keysDown.Clear();
				} else if (GameObject.Find(words[0]) is GameObject target) {
					target.SendMessage(words.Length > 1 ? words[1] : "", words.Length > 2 ? words[2] : null);
				} else {
					Console.WriteLine("No object named " + words[0]);
				}
			} catch (Exception e) {
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
		}
		Application.quitting -= onQuit;
	}

	static void SendToAll(string methodName)
	{
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
			go.SendMessage(methodName);
	}

}
