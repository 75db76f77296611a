// The engine's part of the example: builds each scene's objects in code (engine scenes are not
// written), runs frames of 0.1 s and takes the commands that a player types.
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Engine
{
	/// <summary>Reads key=value lines; whole numbers are saved as ints, the rest as strings.</summary>
	public static void LoadPrefs(string file)
	{
		foreach(string[] pair in File.ReadAllLines(file).Select(l => l.Split('=', 2)).Where(p => p.Length == 2))
		{
			if(int.TryParse(pair[1], out int number))
			{
				PlayerPrefs.SetInt(pair[0], number);
			}
			else
			{
				PlayerPrefs.SetString(pair[0], pair[1]);
			}
		}
	}

	/// <summary>Clears the scene, builds the level's objects and runs its first frame.</summary>
	public static void LoadLevel(int level)
	{
		GameObject.sceneObjects.Clear();
		Application.loadedLevel = level;
		Time.timeSinceLevelLoad = 0;
		if(level == 2)
		{
			BuildModeSelection();
		}
		else if(level >= 3)
		{
			BuildGamePlay();
		}
		Frame();
	}

	/// <summary>Start once, then Update, LateUpdate and OnGUI of each behaviour on an active
	/// object; then the input is cleared, the time moves on and a pending level loads.</summary>
	public static void Frame()
	{
		foreach(MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
		{
			behaviour.started = true;
			behaviour.Call("Start");
		}
		foreach(string phase in new[] { "Update", "LateUpdate", "OnGUI" })
		{
			if(phase == "OnGUI")
			{
				GUI.drawn.Clear();
			}
			foreach(MonoBehaviour behaviour in Behaviours().Where(b => b.gameObject.activeInHierarchy))
			{
				behaviour.Call(phase);
			}
		}
		Input.mouseButtonDown = false;
		Input.keysDown.Clear();
		Time.timeSinceLevelLoad += Time.deltaTime;
		if(Application.pendingLevel is int level)
		{
			Application.pendingLevel = null;
			LoadLevel(level);
		}
	}

	private static MonoBehaviour[] Behaviours()
	{
		return GameObject.Active().SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();
	}

	/// <summary>Runs one command and returns what it has to say.</summary>
	public static string Run(string line)
	{
		string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		float number = 0;
		bool numbered = words.Length > 1 && float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		if(command == "tap" && words.Length > 1)
		{
			return Tap(string.Join(" ", words.Skip(1)));
		}
		if(command == "key" && words.Length == 2 && words[1] == "escape")
		{
			Input.keysDown.Add(KeyCode.Escape);
			Frame();
			return "";
		}
		if(command == "axis" && words.Length == 3 && numbered && (words[1] == "Vertical" || words[1] == "Horizontal"))
		{
			Input.axes[words[1]] = number;
			return "";
		}
		if(command == "wait" && words.Length == 2 && numbered)
		{
			for(int i = 0; i < System.Math.Round(number / Time.deltaTime); i++)
			{
				Frame();
			}
			return "";
		}
		if(command == "send" && (words.Length == 3 || words.Length == 4 && numbered))
		{
			GameObject target = GameObject.FindGameObjectWithTag(words[1]);
			if(!target)
			{
				return "no object is tagged " + words[1] + "\n";
			}
			target.SendMessage(words[2], words.Length == 4 ? (int)number : null);
			Frame();
			return "";
		}
		if(command == "look")
		{
			return Look();
		}
		if(command == "prefs")
		{
			return string.Concat(PlayerPrefs.values.Select(p => p.Key + "=" + p.Value + "\n"));
		}
		return "unknown command: " + line + "\n";
	}

	/// <summary>Taps an active object at its collider's centre, or a button of that text drawn
	/// in the last frame, and runs one frame.</summary>
	private static string Tap(string name)
	{
		GameObject target = GameObject.Find(name);
		Collider collider = target ? target.GetComponent<Collider>() : null;
		var button = GUI.drawn.FirstOrDefault(d => d.kind == "button" && d.text == name);
		if(collider)
		{
			Input.mousePosition = new Vector3(collider.rect.x + collider.rect.width / 2, collider.rect.y + collider.rect.height / 2, 0);
		}
		else if(button.text != null)
		{
			Input.mousePosition = new Vector3(button.rect.x + button.rect.width / 2, Screen.height - button.rect.y - button.rect.height / 2, 0);
		}
		else
		{
			return "nothing to tap is named " + name + "\n";
		}
		Input.mouseButtonDown = true;
		Frame();
		return "";
	}

	private static string Look()
	{
		StringBuilder text = new StringBuilder("scene " + Application.loadedLevel + "\n");
		foreach(GameObject o in GameObject.Active())
		{
			SpriteRenderer renderer = o.GetComponent<SpriteRenderer>();
			text.Append("object " + o.name + " at " + o.transform.position + (renderer && renderer.sprite ? " sprite " + renderer.sprite.name : "") + "\n");
		}
		foreach(var drawn in GUI.drawn)
		{
			text.Append(drawn.kind + " " + drawn.text + "\n");
		}
		return text.ToString();
	}

	private static GameObject Tappable(string name, float x, float y, GameObject parent = null)
	{
		GameObject button = new GameObject(name);
		button.transform.parent = parent ? parent.transform : null;
		button.AddComponent<Collider>().rect = new Rect(x, y, 120, 60);
		return button;
	}

	private static GameObject Hidden(string name)
	{
		GameObject hidden = new GameObject(name);
		hidden.SetActive(false);
		return hidden;
	}

	/// <summary>Scene 2: the mode buttons across the middle, Back in the bottom left corner.</summary>
	private static void BuildModeSelection()
	{
		new GameObject("Camera").AddComponent<Camera>();
		LevelSelectionSceneScript screen = new GameObject("LevelSelection").AddComponent<LevelSelectionSceneScript>();
		screen.sound_touch = Resources.Load<AudioClip>("Sounds/click");
		screen.fivepassenger = Tappable("fivepassenger", 100, 300);
		screen.tenpassenger = Tappable("tenpassenger", 340, 300);
		screen.freemode = Tappable("freemode", 580, 300);
		screen.backButton = Tappable("backButton", 0, 0);
		screen.loading = Hidden("loading");
	}

	/// <summary>Scenes 3 and up: the dialogs' buttons in the middle, the sprites at the right edge.</summary>
	private static void BuildGamePlay()
	{
		GameObject main = new GameObject("Main Camera");
		main.AddComponent<Camera>();
		main.AddComponent<SmoothFollow>();
		GamePlayScript game = main.AddComponent<GamePlayScript>();
		new GameObject("hcamera").AddComponent<Camera>();
		game.taxiOne = Car("taxi1");
		game.taxiTwo = Car("taxi2");
		new GameObject("camButton1");
		new GameObject("camButton2");
		game.pausedalog = Hidden("pausedalog");
		game.resume = DialogButton("resume", 280, game.pausedalog);
		game.mainmenu = DialogButton("mainmenu", 210, game.pausedalog);
		game.restart = DialogButton("restart", 140, game.pausedalog);
		game.pause_sprite = Tappable("pause_sprite", 680, 420);
		game.soundButton = Tappable("soundButton", 680, 0);
		game.soundButton.AddComponent<SpriteRenderer>();
		game.loading = Hidden("loading");
		game.Licence = Hidden("Licence");
		game.Ok = Tappable("Ok", 340, 210, game.Licence);
		game.backGroundmusic = new AudioClip { name = "music" };
	}

	private static GameObject Car(string name)
	{
		GameObject car = new GameObject(name) { tag = "Cars" };
		new GameObject("Mainpivot").transform.parent = car.transform;
		car.AddComponent<CarController>();
		car.AddComponent<Rotation>();
		car.AddComponent<AudioSource>();
		return car;
	}

	private static GameObject DialogButton(string name, float y, GameObject dialog)
	{
		GameObject button = Tappable(name, 340, y, dialog);
		button.AddComponent<Dailogesbutton>();
		return button;
	}
}
