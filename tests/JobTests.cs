/*
 * Checks the example level's scripts through xunit facts, each starting from a freshly built level
 * scene with prefs emptied and the quit flag cleared. Some facts step whole frames through
 * Host.Frame, which also runs the host's floor and contact pass. Others send one message straight
 * to one object, skipping physics so that a value is checked after exactly one call. Objects are
 * reached with FindObjectOfType, which sees only active objects, so a reload shows up as a
 * different instance being found and a hidden or destroyed object as null.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One test a job of shared/jobs.md, on the example's scenes, one at a time.
public class JobTests
{
	public JobTests()
	{
		// Reinstalled each time because FinishAndGoOn replaces buildSettings.
		Host.Install();
		PlayerPrefs.DeleteAll();
		Application.quitCalled = false;
		SceneManager.LoadScene(1);
	}

	static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

	static int Scene => SceneManager.GetActiveScene().buildIndex;

	static void Run(int frames)
	{
		// Each Frame(0) also zeroes the horizontal axis; 50 frames make one second at timeScale 1.
		while (frames-- > 0)
		{
			Host.Frame(0);
		}
	}

	/// <summary>
	/// Without a value, the player's collider goes along, because the player is the first object
	/// the level's Build creates.
	/// </summary>
	static void Send<T>(string message, object value = null) where T : Component => Find<T>().gameObject.SendMessage(message, value ?? Find<Collider>());

	[Fact]
	public void RunAndSteer()
	{
		var rb = Find<Rigidbody>();
		Input.axes["Horizontal"] = -.5f;
		// Sent to the player object alone with no physics step, so the velocity comes only from
		// its scripts' FixedUpdate.
		Send<Rigidbody>("FixedUpdate");
		Input.axes["Horizontal"] = 0;
		Send<Rigidbody>("FixedUpdate");
		Assert.Equal(-3, rb.velocity.x, 3);
		Assert.Equal(.8f, rb.velocity.z, 3);
	}

	[Fact]
	public void CameraFollowsAndShakes()
	{
		var cam = Find<CameraMovement>();
		cam.StartShake();
		// 1.6 seconds after StartShake the shake still runs; by 2.1 seconds it has ended.
		Run(80);
		Assert.NotEqual(cam.player.position + cam.offset, cam.transform.position);
		Run(25);
		Assert.Equal(cam.player.position + cam.offset, cam.transform.position);
	}

	[Fact]
	public void Crash()
	{
		var player = Find<EndDetection>();
		var hit = new Collision { collider = Find<SpeedPad>().GetComponent<Collider>() };
		Send<EndDetection>("OnCollisionEnter", hit);
		Assert.True(player.movement.enabled);
		// Component.tag reads the object's tag, so retagging the pad makes the same collision hit
		// an obstacle.
		hit.collider.gameObject.tag = "Obstacle";
		Send<EndDetection>("OnCollisionEnter", hit);
		Assert.Same(player.hitMaterial, player.meshRenderer.material);
		// The reload comes between 48 and 51 frames, that is, from just under to just over one
		// second.
		Run(48);
		Assert.NotEqual(player.transform.position + Find<CameraMovement>().offset, Camera.main.transform.position);
		Assert.Same(player, Find<EndDetection>());
		Run(3);
		Assert.NotSame(player, Find<EndDetection>());
	}

	[Fact]
	public void FallOff()
	{
		var player = Find<playerMovement>();
		player.transform.position = new(20, -2, 0);
		Run(1);
		Assert.False(player.enabled);
		Find<GameManagement>().Pause();
		// While paused, deltaTime is .02 times 0, so Time.time and any pending Invoke stand still
		// for these 99 frames.
		Run(99);
		Assert.Same(player, Find<playerMovement>());
		Find<GameManagement>().Resume();
		Run(51);
		Assert.NotSame(player, Find<playerMovement>());
	}

	[Fact]
	public void FinishAndGoOn()
	{
		// A third entry gives the level a next index, 2, to load.
		SceneManager.buildSettings = new[] { "Menu", "Level", "Level" };
		Send<EndTrigger>("OnTriggerEnter");
		Assert.True(Find<GameManagement>().win.activeSelf);
		Find<GameManagement>().win.AddComponent<LoadNextLevel>().NextLevel();
		Assert.Equal(2, Scene);
		Find<GameManagement>().GameOver();
		Send<EndTrigger>("OnTriggerEnter");
		Assert.False(Find<GameManagement>().win.activeSelf);
	}

	[Fact]
	public void Hud()
	{
		var score = Find<Score>();
		// End sits at z 200, the second half of the expected text.
		score.player.position = new(0, 0, 123.6f);
		Send<Score>("Update");
		Assert.Equal("124/200", score.score.text);
		Assert.Equal("Level 01", Find<ShowLevel>().text.text);
	}

	[Fact]
	public void Pause()
	{
		var game = Find<GameManagement>();
		Input.keyDown = KeyCode.Escape;
		Run(1);
		Assert.True(game.pauseMenu.activeSelf && Time.timeScale == 0);
		Input.keyDown = KeyCode.Escape;
		Run(1);
		Assert.False(game.pauseMenu.activeSelf || Time.timeScale == 0);
		game.Pause();
		game.Menu();
		Assert.True(!GameManagement.gameIsPaused && Scene == 0);
	}

	[Fact]
	public void JumpPad()
	{
		var rb = Find<Rigidbody>();
		rb.mass = 2;
		// A collider that is not the player's triggers nothing.
		Send<JumpPad>("OnTriggerEnter", Find<SpeedPad>().GetComponent<Collider>());
		Assert.Null(Find<HandleParticles>());
		Send<JumpPad>("OnTriggerEnter");
		// The expected 5 is value 10 over mass 2.
		Assert.Equal(5, rb.velocity.y);
		Assert.Equal(rb.position, Find<HandleParticles>().transform.position);
		// 51 frames pass the particle system's one-second duration.
		Run(51);
		Assert.Null(Find<HandleParticles>());
	}

	[Fact]
	public void SpeedPad()
	{
		var rb = Find<Rigidbody>();
		Send<SpeedPad>("OnTriggerStay");
		Assert.Equal(0, rb.velocity.z);
		rb.velocity.z = 10;
		Send<SpeedPad>("OnTriggerStay");
		Assert.Equal(10.4f, rb.velocity.z, 3);
	}

	[Fact]
	public void SlowPad()
	{
		var player = Find<playerMovement>();
		player.rb.velocity.z = 15;
		Send<SlowPad>("OnTriggerEnter");
		Send<Rigidbody>("FixedUpdate");
		Send<SlowPad>("OnTriggerStay");
		Assert.Equal(14.4f, player.rb.velocity.z, 3);
		Send<SlowPad>("OnTriggerExit");
		Assert.True(player.moveForward);
	}

	[Fact]
	public void MainMenu()
	{
		Time.timeScale = .5f;
		SceneManager.LoadScene(0);
		Assert.Equal(1, Time.timeScale);
		Input.mousePosition = new(200, 100, 0);
		// RunFrame is called directly because the menu has no player for Host.Frame to move.
		Application.RunFrame();
		var cam = Find<MoveCamera>();
		Assert.Equal(cam.offset + new Vector3(2, 1, 0), cam.transform.position);
		Find<MenuManager>().Exit();
		Find<MenuManager>().StartGame();
		Assert.True(Application.quitCalled && Scene == 1);
	}

	[Fact]
	public void MenuPanels()
	{
		var button = new GameObject("Main Panel").AddComponent<SwitchMenu>();
		button.currentMenu = button.gameObject;
		button.targetMenu = Find<GameManagement>().pauseMenu;
		button.Switch();
		Assert.True(button.targetMenu.activeSelf && !button.currentMenu.activeSelf);
		button.currentMenu = button.targetMenu;
		button.Switch();
		Assert.False(button.targetMenu.activeSelf);
	}

	[Fact]
	public void LevelSelect()
	{
		var button = new GameObject("Level Button").AddComponent<LoadLevel>();
		// The first active Text is the score label, created before the level label.
		button.text = Find<Text>();
		Send<LoadLevel>("OnEnable");
		button.Load();
		Assert.True(button.text.text == button.levelName && Scene == 0);
	}

	[Fact]
	public void GameSpeedSetting()
	{
		var menu = new GameObject("Settings").AddComponent<SettingMenu>();
		menu.timeScaleSlider = menu.gameObject.AddComponent<Slider>();
		Send<SettingMenu>("OnEnable");
		Assert.Equal(1, menu.timeScaleSlider.value);
		menu.SetTimeScale(.5f);
		Send<SettingMenu>("OnEnable");
		Assert.Equal(.5f, menu.timeScaleSlider.value);
		var label = menu.gameObject.AddComponent<ShowValue>();
		label.text = Find<Text>();
		label.format = "0.0";
		// The format "0.0" rounds 1.26 to one decimal.
		label.UpdateValue(1.26f);
		Assert.Equal("1.3", label.text.text);
		SceneManager.LoadScene(1);
		Assert.Equal(.5f, Time.timeScale);
		Find<GameManagement>().Resume();
		Assert.Equal(.5f, Time.timeScale);
	}

	[Fact]
	public void CreditsExitAndMenu()
	{
		var credits = new GameObject("Credits").AddComponent<Credits>();
		credits.ExitGame();
		credits.Menu();
		Assert.True(Application.quitCalled && Scene == 0);
	}
}
