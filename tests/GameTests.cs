// Each test starts from an empty scene, builds its objects as a scene would and runs frames through
// the stand-in's loop. The scene is shared, so no tests run in parallel.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	readonly Camera camera;

	public GameTests()
	{
		SceneManager.LoadScene("Untitled");
		camera = new GameObject("Main Camera").AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 10, 0);
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Engine.Frame();
	}

	static void Click(float x, float z)
	{
		Input.mousePosition = new Vector3(x, z, 0);
		Input.mouseDown = true;
		Engine.Frame();
	}

	static GameObject Box(string tag, float x, float z)
	{
		GameObject o = new GameObject(tag);
		o.tag = tag;
		o.transform.position = new Vector3(x, 0, z);
		o.AddComponent<Collider>();
		return o;
	}

	static GameObject Prefab(string tag)
	{
		GameObject o = Box(tag, 0, 0);
		o.SetActive(false);
		return o;
	}

	GameManager Manager()
	{
		GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
		manager.camera = camera;
		manager.slow_cat_selector_prefab = Prefab("Selector");
		manager.normal_cat_selector_prefab = Prefab("Selector");
		manager.fast_cat_selector_prefab = Prefab("Selector");
		return manager;
	}

	static ButtonBehaviour Button(GameManager manager, float x, params TriggerObject[] linked)
	{
		GameObject o = Box("Button", x, 4);
		o.AddComponent<AudioSource>();
		o.AddComponent<SpriteRenderer>();
		ButtonBehaviour button = o.AddComponent<ButtonBehaviour>();
		button.manager = manager;
		button.sprites = Enumerable.Range(0, 6).Select(i => new Sprite()).ToArray();
		button.reactiveObject = linked;
		o.AddComponent<CatSpawner>();
		return button;
	}

	[Fact]
	public void ClickingASelectorChoosesItsCat()
	{
		GameManager manager = Manager();
		Engine.Frame();
		Click(-5.5f, 7.1f);
		Assert.Equal(20, manager.catpower);
		Click(-3, 7.1f);
		Assert.Equal(50, manager.catpower);
		Click(-8, 7.1f);
		GameObject slow = manager.cat;
		Click(0, 0);
		Assert.Equal(10, manager.catpower);
		Assert.Same(slow, manager.cat);
		Assert.Equal(-8, slow.transform.position.x);
	}

	[Fact]
	public void ClickingAButtonPlacesTheChosenCat()
	{
		GameManager manager = Manager();
		ButtonBehaviour button = Button(manager, 0);
		Engine.Frame();
		Click(0, 4);
		Assert.False(button.catFound);
		Click(-5.5f, 7.1f);
		GameObject chosen = manager.cat;
		Click(0, 4);
		Assert.True(button.catFound);
		Assert.Equal(20, button.catSpeed);
		Assert.Same(button.sprites[1], button.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(0, manager.catpower);
		Assert.False(chosen);
		Assert.Equal(-5.5f, GameObject.Find("Cat_Selector_Grey").transform.position.x);
	}

	[Fact]
	public void TheStartButtonNeedsThreeCatsThenReloads()
	{
		GameManager manager = Manager();
		ButtonBehaviour[] buttons = { Button(manager, -4), Button(manager, -2), Button(manager, 0) };
		GameObject startObject = Box("Start", 4, 4);
		SpriteRenderer sprite = startObject.AddComponent<SpriteRenderer>();
		StartButtonBehaviour start = startObject.AddComponent<StartButtonBehaviour>();
		start.manager = manager;
		start.camera = camera;
		start.startButton = new Sprite();
		start.resetButton = new Sprite();
		buttons[0].catFound = buttons[1].catFound = true;
		Engine.Frame();
		Click(4, 4);
		Assert.False(manager.gameStarted);
		buttons[2].catFound = true;
		Click(4, 4);
		Assert.True(manager.gameStarted);
		Assert.Same(start.resetButton, sprite.sprite);
		Click(4, 4);
		Assert.False(manager);
	}

	[Fact]
	public void APlacedCatPressesItsButtonOnItsBeat()
	{
		GameManager manager = Manager();
		ButtonBehaviour button = Button(manager, 0, new GameObject("Linked").AddComponent<TriggerObject>());
		button.catFound = true;
		button.catSpeed = 50;
		AudioSource sound = button.GetComponent<AudioSource>();
		SpriteRenderer sprite = button.GetComponent<SpriteRenderer>();
		Frames(100);
		Assert.False(sound.isPlaying);
		manager.gameStarted = true;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		Frames(34);
		Assert.Null(sprite.sprite);
		Engine.Frame();
		Assert.Same(button.sprites[2], sprite.sprite);
		Frames(34);
		Assert.False(sound.isPlaying);
		Engine.Frame();
		Assert.True(sound.isPlaying);
		Assert.Same(button.sprites[5], sprite.sprite);
		Assert.Equal("berk", log.ToString().Trim());
		button.anim = button.gameObject.AddComponent<Animator>();
		button.catSpeed = 20;
		button.animate();
		Assert.True(button.anim.GetBool("isNormal"));
		Assert.False(button.anim.GetBool("isSlow") || button.anim.GetBool("isFast"));
	}

	[Fact]
	public void TheFactoryDropsTrashThenACoin()
	{
		Factory factory = new GameObject("Factory").AddComponent<Factory>();
		factory.transform.position = new Vector3(1, 2, 3);
		factory.pre_trash = Prefab("Trash");
		factory.pre_coin = Prefab("Coin");
		factory.timesTrash = 2;
		Engine.Frame();
		for (int i = 0; i < 4; i++) factory.performAction();
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Trash").Length);
		GameObject coin = Assert.Single(GameObject.FindGameObjectsWithTag("Coin"));
		Assert.Equal(new Vector3(1, 1.5f, 3), coin.transform.position);
	}

	[Fact]
	public void TheSpawnerFiresArrowsFromWhereItStarted()
	{
		ArrowSpawner spawner = new GameObject("Spawner").AddComponent<ArrowSpawner>();
		spawner.transform.position = new Vector3(1, 0, 2);
		spawner.arrowPrefab = Prefab("Arrow");
		spawner.arrowPrefab.AddComponent<Rigidbody>();
		spawner.speed = 100;
		Engine.Frame();
		spawner.transform.position = new Vector3(5, 0, 5);
		spawner.performAction();
		Frames(10);
		Assert.Equal(1.4f, spawner.arrow.transform.position.x, 3);
		Assert.Equal(2, spawner.arrow.transform.position.z);
	}

	[Fact]
	public void EachPressTurnsTheSpinnerAQuarterAndBack()
	{
		SpinObject spinner = new GameObject("Spinner").AddComponent<SpinObject>();
		foreach ((int frames, float angle) in new[] { (10, -20f), (50, 0f), (50, -90f), (10, -70f), (50, -90f) })
		{
			spinner.performAction();
			Frames(frames);
			Assert.Equal(angle, spinner.transform.rotation.eulerAngles.z);
		}
	}

	[Fact]
	public void ABeltCarriesWhatTouchesItTheWayItsTagSays()
	{
		GameObject belt = Box("conveyorRight", 0, 0);
		belt.transform.localScale = new Vector3(6, 1, 1);
		TriggerConveyor conveyor = belt.AddComponent<TriggerConveyor>();
		Transform ware = Box("Ware", 0, 0).transform;
		ware.gameObject.AddComponent<ConveyorBehaviour>();
		Frames(10);
		Assert.Equal(0.4f, ware.position.x, 3);
		conveyor.performAction();
		Assert.Equal("conveyorLeft", belt.tag);
		Frames(20);
		Assert.Equal(-0.4f, ware.position.x, 3);
		ware.position = new Vector3(0, 0, 5);
		Frames(5);
		Assert.Equal(0, ware.position.x);
	}

	// Trash touching the catcher is removed; a coin plays its sound and wins the level.
	static void Catches(Transform catcher)
	{
		GameObject trash = Box("Trash", catcher.position.x, catcher.position.z);
		Engine.Frame();
		Assert.False(trash);
		AudioSource sound = Box("Coin", catcher.position.x, catcher.position.z).AddComponent<AudioSource>();
		Engine.Frame();
		Assert.True(sound.isPlaying);
		Assert.Equal("winScene", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void TheCatcherStepsLeftThenRightAndCatchesACoin()
	{
		CatcherBehaviour catcher = Box("Catcher", 0, 0).AddComponent<CatcherBehaviour>();
		catcher.catcher = catcher.transform;
		catcher.range = 2;
		Engine.Frame();
		foreach (float x in new[] { -1f, -2f, -1f, 0f })
		{
			catcher.performAction();
			Assert.Equal(x, catcher.transform.position.x);
		}
		Catches(catcher.transform);
	}

	[Fact]
	public void TheApfelCatcherStepsUpThenDownAndCatchesACoin()
	{
		ApfelBehaviour catcher = Box("Catcher", 0, 0).AddComponent<ApfelBehaviour>();
		catcher.catcher = catcher.transform;
		catcher.range = 2;
		Engine.Frame();
		foreach (float z in new[] { 1f, 2f, 1f, 0f })
		{
			catcher.performAction();
			Assert.Equal(z, catcher.transform.position.z);
		}
		Catches(catcher.transform);
	}

	[Fact]
	public void DestroyersAndObstaclesRemoveWhatTouchesThem()
	{
		Box("Destroyer", 0, 0).AddComponent<Destroyer>();
		Box("Obstacle", 5, 0).AddComponent<Obstacle>();
		GameObject first = Box("Ware", 0.5f, 0);
		GameObject second = Box("Ware", 5.5f, 0);
		Engine.Frame();
		Assert.False(first);
		Assert.False(second);
	}

	[Fact]
	public void TheMapIsAGridOfTilesCentredOnTheOrigin()
	{
		MapGenerator map = new GameObject("Map").AddComponent<MapGenerator>();
		map.tilePrefab = Prefab("Tile").transform;
		map.mapSize = new Vector2(4, 2);
		map.outlinePercent = 0.1f;
		Engine.Frame();
		Transform holder = map.transform.FindChild("Generated Map");
		GameObject[] tiles = GameObject.FindGameObjectsWithTag("Tile");
		Assert.Equal(8, tiles.Length);
		Assert.All(tiles, t => Assert.Same(holder, t.transform.parent));
		Assert.All(tiles, t => Assert.Equal(0.9f, t.transform.localScale.x, 3));
		Assert.Equal(new[] { -1.5f, -0.5f, 0.5f, 1.5f }, tiles.Select(t => t.transform.position.x).Distinct().Order());
		Assert.Equal(new[] { -0.5f, 0.5f }, tiles.Select(t => t.transform.position.z).Distinct().Order());
		map.GenerateMap();
		Assert.False(holder);
		Assert.Equal(8, GameObject.FindGameObjectsWithTag("Tile").Length);
	}

	[Fact]
	public void TheCountdownReloadsTheLevelWhenTimeRunsOut()
	{
		GameManager manager = Manager();
		TextMesh text = new GameObject("Countdown").AddComponent<TextMesh>();
		countdownBehaviour countdown = text.gameObject.AddComponent<countdownBehaviour>();
		countdown.manager = manager;
		countdown.timeLeft = 2;
		Frames(10);
		Assert.Equal("", text.text);
		manager.gameStarted = true;
		Engine.Frame();
		Assert.Equal("Time left:\n2 seconds.", text.text);
		Engine.Frame();
		Assert.Equal("Time left:\n1 seconds.", text.text);
		Frames(90);
		Assert.True(manager);
		Frames(10);
		Assert.False(manager);
	}

	[Fact]
	public void AClickOnTheWinSceneGoesBackToTheLevel()
	{
		SceneManager.LoadScene("winScene");
		new GameObject("Win").AddComponent<clickToAdvance>();
		Frames(5);
		Assert.Equal("winScene", SceneManager.GetActiveScene().name);
		Click(0, 0);
		Assert.Equal("Untitled", SceneManager.GetActiveScene().name);
	}

	static string Play(string commands)
	{
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Console.SetIn(new StringReader(commands));
		Program.Main();
		return output.ToString().Trim();
	}

	[Fact]
	public void TheExampleWinsWithTheReadmesClicksAndLosesWhenTimeRunsOut()
	{
		SceneManager.LoadScene("Untitled");
		string cats = "click -3 7.1\nclick -6 4\nclick -8 7.1\nclick -3 4\nclick -5.5 7.1\nclick 0 4\nclick 4 4\n";
		Assert.EndsWith("End: scene winScene was loaded.", Play(cats + "wait 300\n"));
		SceneManager.LoadScene("Untitled");
		cats = "click -8 7.1\nclick -6 4\nclick -3 7.1\nclick -3 4\nclick -5.5 7.1\nclick 0 4\nclick 4 4\n";
		Assert.EndsWith("End: scene Untitled was loaded.", Play(cats + "wait 3000\n"));
	}
}
