// Plays the host's part for the scripts of src/: registers the scene list, builds each scene in code
// with the real scripts and wires their fields, runs frames and takes a player's commands, one a line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
	const float frame = 0.1f;
	// The buttons of the scene's panels; each is clicked while its panel is shown.
	static List<(GameObject panel, Button button, Action click)> panelButtons = new List<(GameObject panel, Button button, Action click)>();
	/// <summary>
	/// Level sets this before its Add calls, so Wire can hand it to each GUISkin field. A script
	/// wired before the assignment would get the previous level's skin, or null.
	/// </summary>
	static GUISkin skin;

	public static void Main()
	{
		Start(0);
		string line;
		// Main's loop ends once Application.Quit sets quit or input runs out; Command itself never
		// checks quit.
		while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
			Command(line);
	}

	public static void Start(int level)
	{
		PlayerLoop.scenes = new List<(string name, Action build)>
		{
			("MainMenu", MainMenuScene), ("LevelSelection", LevelSelectionScene),
			("Level1", () => Level(false)), ("Level2", () => Level(false)),
			("Level3", () => Level(true)), ("Level4", () => Level(true)),
		};
		PlayerLoop.Load(level);
		PlayerLoop.Frame(frame);
		Status();
	}

	public static void Command(string line)
	{
		// The switch key is the first word plus the word count, so "click Play" becomes "click 2".
		// A command with too many or too few words falls to the help text.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] + " " + words.Length : "";
		GameObject target = words.Length == 3 ? PlayerLoop.objects.Find(o => o.name == words[1]) : null;
		if (command == "click 2")
		{
			// A panel button counts only while its panel is shown. A locked button still takes the
			// click but calls nothing. Any other name must be a GUI button drawn in the last
			// frame; setting GUI.click makes the next GUI.Button drawn with that style name return
			// true, and Frame clears it afterwards.
			var shown = panelButtons.Find(b => b.panel.activeSelf && b.button.gameObject.name == words[1]);
			if (shown.button != null)
			{
				if (shown.button.interactable)
					shown.click();
			}
			else if (GUI.buttons.Contains(words[1]))
				GUI.click = words[1];
			PlayerLoop.Frame(frame);
		}
		else if (command == "key 2" && Enum.TryParse(words[1], out KeyCode key))
		{
			Input.pressed = key;
			PlayerLoop.Frame(frame);
		}
		else if (command == "hit 3" && target != null)
		{
			// The constructor already adds this object to the scene's objects, and its tag is the
			// word given, such as Truck or Car15.
			GameObject other = new GameObject(words[2]) { tag = words[2] };
			PlayerLoop.Trigger(target, other.AddComponent<Collider>());
			PlayerLoop.Frame(frame);
		}
		else if (command == "wait 2" && float.TryParse(words[1], out float seconds))
		{
			for (int i = 0; i < Math.Round(seconds / frame); i++)
				PlayerLoop.Frame(frame);
		}
		else
		{
			Console.WriteLine("Commands: click NAME, key Escape, hit OBJECT TAG, wait SECONDS");
			return;
		}
		// Every accepted command ends with this extra frame. For "click Play", the click frame
		// ends by loading the requested scene, and this frame runs that scene's first Update and
		// OnGUI, so Status lists what it drew.
		PlayerLoop.Frame(frame);
		Status();
	}

	static void Status()
	{
		Console.WriteLine("Scene " + Application.loadedLevel + " " + PlayerLoop.scenes[Application.loadedLevel].name + ", timeScale " + Time.timeScale);
		Console.WriteLine("Buttons: " + string.Join(", ", GUI.buttons.Concat(panelButtons.Where(b => b.panel.activeSelf)
			.Select(b => b.button.gameObject.name + (b.button.interactable ? "" : " (locked)")))));
		Console.WriteLine("Textures: " + string.Join(", ", GUI.textures));
		Console.WriteLine("Hidden: " + string.Join(", ", PlayerLoop.objects.Where(o => !o.activeSelf).Select(o => o.name)));
		// Objects without an AudioSource give null, and null == false is false, so only sources
		// that exist and are disabled are listed.
		Console.WriteLine("Sound off: " + string.Join(", ", PlayerLoop.objects.Where(o => o.GetComponent<AudioSource>()?.enabled == false).Select(o => o.name)));
		Console.WriteLine("PlayerPrefs: " + string.Join(", ", PlayerPrefs.ints.Select(p => p.Key + "=" + p.Value)));
	}

	static void MainMenuScene()
	{
		// Load clears the scene's objects but not this list, so each scene builder has to empty
		// it.
		panelButtons.Clear();
		MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
		Panel("MainMnu", ("Play", menu.MainPlayClick), ("More", menu.More), ("Rate", menu.Rate));
		Panel("QuitMnu", ("Yes", menu.QuitYesClick), ("No", menu.QuitNoClick)).SetActive(false);
		// Wire runs after the panels exist, so GameObject fields named MainMnu or QuitMnu find
		// them.
		Wire(menu);
	}

	static void LevelSelectionScene()
	{
		panelButtons.Clear();
		LevelSelection picker = new GameObject("LevelSelection").AddComponent<LevelSelection>();
		Func<string, (string, Action)> level = name => (name, () => picker.StartLevel(name));
		picker.Panels = new[]
		{
			Panel("Levels1", level("Level1"), level("Level2"), ("Next", picker.NextPage), ("Previous", picker.PreviousPage)),
			Panel("Levels2", level("Level3"), level("Level4"), ("Next", picker.NextPage), ("Previous", picker.PreviousPage)),
		};
		// Takes Level1 to Level4 in the order the panels added them; Next and Previous are left
		// out. All start locked before Load sends Awake and Start.
		picker.lvlBtns = panelButtons.Select(b => b.button).Where(b => b.gameObject.name.StartsWith("Level")).ToArray();
		foreach (Button button in picker.lvlBtns)
			button.interactable = false;
		Wire(picker);
	}

	static void Level(bool car)
	{
		panelButtons.Clear();
		// GUI.Button records and matches buttons by these style names, so "click pause" hits the
		// button drawn with the style named pause.
		skin = new GUISkin { name = "Level", customStyles = new[] { "", "pause", "resume", "restart", "menu", "next" }.Select(name => new GUIStyle { name = name }).ToArray() };
		// These are made before the scripts are wired, so a GameObject field named Truckcanvas or
		// TruckAudio finds them.
		new GameObject("Truckcanvas");
		new GameObject("TruckAudio");
		if (car)
		{
			new GameObject("CarCanvas");
			Add<GameController>("Controller");
			Add<Gameover>("Obstacle");
			Add<Level_Clear>("Finish");
		}
		else
		{
			Add<GameController1>("Controller");
			Add<Gameover1>("Obstacle");
			Add<Level_Clear1>("Finish");
		}
		// The Destroyer is neither wired nor given an AudioSource.
		new GameObject("Destroyer").AddComponent<Planes_Destroyer>();
	}

	static GameObject Panel(string name, params (string name, Action click)[] buttons)
	{
		GameObject panel = new GameObject(name);
		foreach (var button in buttons)
			panelButtons.Add((panel, new GameObject(button.name).AddComponent<Button>(), button.click));
		return panel;
	}

	static void Add<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject gameObject = new GameObject(name);
		// Wiring comes before the AudioSource is added. The source sits on the same object as the
		// script, and that is where the pause test reads it.
		Wire(gameObject.AddComponent<T>());
		gameObject.AddComponent<AudioSource>();
	}

	// Fills a script's public fields: art named after the field, the scene's skin, the scene's object of the field's name.
	static void Wire(MonoBehaviour script)
	{
		// Only public fields are filled. A GameObject field with no object of that name gets null,
		// and fields of any other type are left untouched.
		foreach (FieldInfo field in script.GetType().GetFields())
			if (field.FieldType == typeof(Texture))
				field.SetValue(script, new Texture { name = field.Name });
			else if (field.FieldType == typeof(AudioClip))
				field.SetValue(script, new AudioClip { name = field.Name });
			else if (field.FieldType == typeof(GUISkin))
				field.SetValue(script, skin);
			else if (field.FieldType == typeof(GameObject))
				field.SetValue(script, PlayerLoop.objects.Find(o => o.name == field.Name));
	}
}
