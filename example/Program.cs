// Plays the host's part: builds the scenes in code, runs frames, sends trigger and collision messages.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Z of the End box and the far edge of the floor held in Frame.
	/// </summary>
	const float end = 200;
	static GameObject player;
	static MenuManager menu;
	static GameManagement game;
	static Text score, level;
	/// <summary>
	/// Boxes Frame tests the player against, each with its half-width along x; Build empties it for
	/// every scene.
	/// </summary>
	static List<(Collider collider, float halfWidth)> boxes = new();
	/// <summary>
	/// HashSet.Add and Remove return true only on a change, which tells enter and exit apart from
	/// stay.
	/// </summary>
	static HashSet<Collider> inside = new();

	public static void Main(string[] args)
	{
		float axis = args.Length > 0 ? float.Parse(args[0]) : 0;
		Install();
		SceneManager.LoadScene(0);
		// The loop reads game, score and level, which only the level scene's Build sets, so
		// StartGame must load that scene.
		menu.StartGame();
		// next starts at 0, so the first frame prints, then once per game second.
		for (float next = 0; !game.win.activeSelf && !Application.quitCalled && Time.time < 30;)
		{
			Frame(axis);
			if (Time.time >= next)
			{
				Console.WriteLine(score.text + "  " + level.text);
				next++;
			}
		}
		if (game.win.activeSelf)
		{
			Console.WriteLine("Level complete");
		}
	}

	/// <summary>
	/// Must run before any LoadScene, which indexes buildSettings and calls buildScene.
	/// </summary>
	public static void Install()
	{
		SceneManager.buildSettings = new[] { "Menu", "Level" };
		SceneManager.buildScene = Build;
	}

	// The physics the stand-in leaves out.
	public static void Frame(float axis)
	{
		Input.axes["Horizontal"] = axis;
		if (Time.timeScale > 0)
		{
			var rb = player.GetComponent<Rigidbody>();
			var p = rb.position;
			// A player inside the track that sank below .5 but is still above 0 is set back on it
			// with no vertical speed; at y 0 or below, or with x at 8 or beyond either side,
			// gravity keeps pulling. p is a struct copy, so the overlap test uses the unsnapped
			// position.
			if (Math.Abs(p.x) < 8 && p.z <= end && p.y > 0 && p.y < .5f)
			{
				player.transform.position = new(p.x, .5f, p.z);
				rb.velocity.y = 0;
			}
			foreach (var (collider, halfWidth) in boxes)
			{
				var b = collider.transform.position;
				// The player is treated as one unit wide and deep: for the obstacle at x 3 with
				// halfWidth .5, overlap needs x between 2 and 4 and z between 79 and 81.
				bool overlaps = Math.Abs(p.x - b.x) < halfWidth + .5f && Math.Abs(p.z - b.z) < 1 && p.y < 1.5f;
				bool entered = overlaps && inside.Add(collider), left = !overlaps && inside.Remove(collider);
				// Obstacles give the player one OnCollisionEnter and no stay or exit; other boxes
				// get exit, enter or stay with the player's collider.
				if (collider.tag == "Obstacle" && entered)
				{
					player.SendMessage("OnCollisionEnter", new Collision { collider = collider });
				}
				else if (collider.tag != "Obstacle" && (overlaps || left))
				{
					collider.gameObject.SendMessage(left ? "OnTriggerExit" : entered ? "OnTriggerEnter" : "OnTriggerStay", player.GetComponent<Collider>());
				}
			}
		}
		// Runs after the contact pass, so scripts see this frame's messages.
		Application.RunFrame();
	}

	static void Build(string scene)
	{
		Console.WriteLine("Loading scene " + scene);
		boxes.Clear();
		inside.Clear();
		if (scene == "Menu")
		{
			Add<Camera>("Camera").gameObject.AddComponent<MoveCamera>().offset = new(0, 1, -10);
			menu = Add<MenuManager>("MenuManager");
			return;
		}
		player = new GameObject("Player") { tag = "Player" };
		player.transform.position = new(0, .5f, 0);
		player.AddComponent<Collider>();
		var movement = player.AddComponent<playerMovement>();
		movement.rb = player.AddComponent<Rigidbody>();
		movement.rb.drag = 1;
		var detection = player.AddComponent<EndDetection>();
		detection.movement = movement;
		detection.meshRenderer = player.AddComponent<MeshRenderer>();
		detection.hitMaterial = new Material();

		var follow = Add<CameraMovement>("Main Camera");
		follow.gameObject.AddComponent<Camera>();
		follow.player = player.transform;
		follow.offset = new(0, 2, -6);

		game = Add<GameManagement>("GameManager");
		game.player = movement;
		game.pauseMenu = new GameObject("Pause Menu");
		game.pauseMenu.SetActive(false);
		game.win = new GameObject("Level Complete");
		game.win.SetActive(false);

		var hud = Add<Score>("Score");
		hud.player = player.transform;
		score = hud.score = hud.gameObject.AddComponent<Text>();
		var label = Add<ShowLevel>("Level");
		level = label.text = label.gameObject.AddComponent<Text>();
		label.infoText = "Level";

		var particles = new GameObject("Particles");
		var system = particles.AddComponent<ParticleSystem>();
		system.main.duration = 1;
		particles.AddComponent<HandleParticles>().system = system;
		particles.SetActive(false);

		// A player kept at x 0 passes every pad and the end but misses the obstacle at x 3.
		Box("Speed Pad", 0, 30, 1.5f).AddComponent<SpeedPad>().value = 2;
		var jump = Box("Jump Pad", 0, 60, 1.5f).AddComponent<JumpPad>();
		jump.value = 10;
		jump.showParticles = true;
		jump.particles = particles;
		Box("Slow Pad", 0, 120, 1.5f).AddComponent<SlowPad>().value = 2;
		Box("Obstacle", 3, 80, .5f).tag = "Obstacle";
		var endTrigger = Box("End", 0, end, 7.5f).AddComponent<EndTrigger>();
		endTrigger.gameManager = game;
		hud.end = endTrigger.transform;
	}

	static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	// One unit deep, on the track.
	static GameObject Box(string name, float x, float z, float halfWidth)
	{
		var box = new GameObject(name);
		box.transform.position = new(x, 0, z);
		boxes.Add((box.AddComponent<Collider>(), halfWidth));
		return box;
	}
}
