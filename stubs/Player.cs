// Stand-in for the Unity player: builds the scenes in code and runs frames on typed commands.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
	public static void Main()
	{
		Setup();
		for (var line = ""; Application.isPlaying && line != null; line = Console.ReadLine())
			Console.WriteLine(Run(line));
	}

	public static void Setup()
	{
		var bullet = Body<Bullet>("bullet", 1);
		var enemy = Body<Enemy>("Enemy", 5);
		enemy.AddComponent<AudioSource>();
		var star = new GameObject("Star");
		star.AddComponent<Rigidbody2D>();
		star.AddComponent<Effect>();
		Resources.assets["Prefab/Star"] = star;
		SceneManager.scenes["Title"] = () => new GameObject("Start").AddComponent<TitleMgr>();
		SceneManager.scenes["Main"] = () =>
		{
			var camera = new GameObject("Main Camera") { tag = "MainCamera" };
			camera.transform.localPosition = new Vector3(0, 0, -100);
			camera.AddComponent<Camera>();
			camera.AddComponent<Shooter>().ball = bullet;
			camera.AddComponent<DeathZone>();
			var zone = camera.AddComponent<Collider>();
			zone.radius = 10;
			zone.isTrigger = true;
			new GameObject("Spawner").AddComponent<CreateEnemy>().enemy = enemy;
			new GameObject("Score").AddComponent<Text>().gameObject.AddComponent<Score>();
			var gameover = new GameObject("Game Over").AddComponent<Gameoverd>();
			gameover.txt = gameover.gameObject.AddComponent<Text>();
			gameover.txt.text = "Game Over";
			gameover.button = new GameObject("Retry").AddComponent<LoadGame>().gameObject;
			gameover.exitbutton = new GameObject("Exit").AddComponent<LoadGame>().gameObject;
		};
		SceneManager.LoadScene("Title");
	}

	static GameObject Body<T>(string tag, float radius) where T : Component, new()
	{
		var g = new GameObject(tag) { tag = tag };
		g.AddComponent<Rigidbody>();
		g.AddComponent<Collider>().radius = radius;
		g.AddComponent<T>();
		return g;
	}

	public static string Run(string line)
	{
		var words = line.Split(' ');
		switch (words[0])
		{
			case "start": Press("Start", "StartGame"); break;
			case "retry": Press("Retry", "LoadGames"); break;
			case "exit": Press("Exit", "ExitGame"); break;
			case "click":
				// Unlike Unity, where Input.mousePosition is read-only and set by the real mouse,
				// a click writes the position and holds the button down for exactly one frame.
				Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
				Input.pressed = true;
				SceneManager.Frame();
				Input.pressed = false;
				break;
			case "wait":
				for (int i = (int)Math.Round(float.Parse(words[1]) * 60); i > 0; i--) SceneManager.Frame();
				break;
		}
		return Screen();
	}

	static void Press(string button, string onClick)
	{
		foreach (var g in SceneManager.objects.FindAll(g => g.activeSelf && g.name == button))
		{
			// Unlike a Unity button, whose clicks go through the event system to its onClick
			// listeners, this calls the named method by reflection on the first MonoBehaviour of
			// each active object with that name, then runs one frame.
			g.GetComponent<MonoBehaviour>().Call(onClick);
			SceneManager.Frame();
		}
	}

	static string Screen() =>
		string.Join(" ", SceneManager.Live<Text>().Where(t => t.enabled).Select(t => t.text))
			+ " | enemies " + string.Join(" ", SceneManager.Live<Enemy>().Select(e => Camera.main.WorldToScreenPoint(e.transform.position)).Select(p => $"({p.x:0},{p.y:0})"))
			+ $" | bullets {SceneManager.Live<Bullet>().Count} stars {SceneManager.Live<Effect>().Count} | "
			+ string.Join(" ", SceneManager.Live<MonoBehaviour>().Where(b => b is TitleMgr or LoadGame).Select(b => b.gameObject.name));
}
