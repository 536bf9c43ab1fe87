// The host's part: builds one level as its scene would and plays it from typed commands, one a line:
// "click X Z" clicks the screen over the world point (X, Z) for one frame, "wait N" runs N frames.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Main()
	{
		GameObject cameraObject = new GameObject("Main Camera");
		cameraObject.transform.position = new Vector3(0, 10, 0);
		Camera camera = cameraObject.AddComponent<Camera>();

		GameObject managerObject = new GameObject("GameManager");
		GameManager manager = managerObject.AddComponent<GameManager>();
		manager.camera = camera;
		manager.slow_cat_selector_prefab = Prefab(Box("Slow Cat Selector", 0, 0, 0, 1));
		manager.normal_cat_selector_prefab = Prefab(Box("Normal Cat Selector", 0, 0, 0, 1));
		manager.fast_cat_selector_prefab = Prefab(Box("Fast Cat Selector", 0, 0, 0, 1));

		// The factory drops onto a belt that runs from x -3 to 3, between a Destroyer and the catcher.
		Factory factory = new GameObject("Factory").AddComponent<Factory>();
		factory.transform.position = new Vector3(-2, 1, 0);
		factory.pre_trash = Ware("Trash");
		factory.pre_coin = Ware("Coin");
		GameObject belt = Box("Belt", 0, 0, 0, 6);
		belt.tag = "conveyorRight";
		TriggerConveyor conveyor = belt.AddComponent<TriggerConveyor>();
		CatcherBehaviour catcher = Box("Catcher", 3.5f, 0, 0, 1).AddComponent<CatcherBehaviour>();
		catcher.catcher = catcher.transform;
		catcher.range = 1;
		Box("Destroyer", -3.5f, 0, 0, 1).AddComponent<Destroyer>();

		ButtonBehaviour[] buttons = {
			Button("Factory Button", -6, manager, factory),
			Button("Belt Button", -3, manager, conveyor),
			Button("Catcher Button", 0, manager, catcher)
		};

		GameObject startObject = Box("Start Button", 4, 0, 4, 1);
		startObject.AddComponent<SpriteRenderer>();
		StartButtonBehaviour start = startObject.AddComponent<StartButtonBehaviour>();
		start.manager = manager;
		start.camera = camera;
		start.startButton = new Sprite();
		start.resetButton = new Sprite();

		GameObject countdownObject = new GameObject("Countdown");
		TextMesh text = countdownObject.AddComponent<TextMesh>();
		countdownBehaviour countdown = countdownObject.AddComponent<countdownBehaviour>();
		countdown.manager = manager;
		countdown.timeLeft = 60;

		Engine.Frame();
		Console.WriteLine("Clickable:");
		foreach (Collider c in UnityEngine.Object.FindObjectsOfType(typeof(Collider)))
		{
			Console.WriteLine("  " + c.gameObject.name + " at " + c.transform.position.x + " " + c.transform.position.z);
		}

		for (string line; (line = Console.ReadLine()) != null; )
		{
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float x, z;
			int frames;
			if (word.Length == 3 && word[0] == "click" && float.TryParse(word[1], out x) && float.TryParse(word[2], out z))
			{
				Input.mousePosition = new Vector3(x, z, 0);
				Input.mouseDown = true;
				Engine.Frame();
			}
			else if (word.Length == 2 && word[0] == "wait" && int.TryParse(word[1], out frames))
			{
				for (int i = 0; i < frames && managerObject; i++) Engine.Frame();
			}
			else
			{
				Console.WriteLine("usage: click X Z | wait N");
				continue;
			}
			if (!managerObject)
			{
				Console.WriteLine("End: scene " + SceneManager.GetActiveScene().name + " was loaded.");
				return;
			}
			Console.WriteLine("catpower " + manager.catpower + ", speeds " + string.Join(" ", buttons.Select(b => b.catSpeed))
				+ ", started " + manager.gameStarted + ", " + text.text.Replace('\n', ' '));
		}
		Console.WriteLine("End of input.");
	}

	static GameObject Box(string name, float x, float y, float z, float width)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		o.transform.localScale = new Vector3(width, 1, 1);
		o.AddComponent<Collider>();
		return o;
	}

	static GameObject Prefab(GameObject o)
	{
		o.SetActive(false);
		return o;
	}

	// Trash or a coin: it rides whatever belt it touches.
	static GameObject Ware(string tag)
	{
		GameObject o = Box(tag, 0, 0, 0, 0.5f);
		o.tag = tag;
		o.AddComponent<Rigidbody>();
		o.AddComponent<AudioSource>();
		o.AddComponent<ConveyorBehaviour>();
		return Prefab(o);
	}

	static ButtonBehaviour Button(string name, float x, GameManager manager, TriggerObject linked)
	{
		GameObject o = Box(name, x, 0, 4, 1);
		o.tag = "Button";
		o.AddComponent<AudioSource>();
		o.AddComponent<SpriteRenderer>();
		ButtonBehaviour button = o.AddComponent<ButtonBehaviour>();
		button.manager = manager;
		button.sprites = Enumerable.Range(0, 6).Select(i => new Sprite()).ToArray();
		button.reactiveObject = new TriggerObject[] { linked };
		o.AddComponent<CatSpawner>();
		return button;
	}
}
