// The start: it plays the Unity player's part on the stand-in in stubs/UnityEngine. The scenes are built here in code,
// as placeholders for Unity's, and their art and sounds are blank placeholders named after the fields they fill.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public class Program
{
	const int animals = 4;
	const string help = "commands: click TEXT, tap X Y, back, shoot N, lake N, wait S";
	public static string scene;

	static void Main()
	{
		load("mainScene");
		show();
		string line;
		while(!Application.hasQuit && (line = Console.ReadLine()) != null)
		{
			// A number that doesn't parse throws FormatException before any frame is played, so
			// like an unknown command it ends at the help line.
			try
			{
				if(command(line))
				{
					show();
					continue;
				}
			}
			catch(FormatException)
			{
			}
			Console.WriteLine(help);
		}
	}

	// plays a typed command and the frames it takes; false for a line it doesn't know
	public static bool command(string line)
	{
		string[] words = line.Trim().Split(' ');
		AudioSource.played = null;
		Application.urlOpened = null;
		if(words[0] == "click" && words.Length > 1)
		{
			// Substring(6) drops "click "; if no button has that text the tap stays null and the
			// frame still plays.
			GUI.Drawn button = GUI.drawn.Find(d => d.kind == "button" && d.text == line.Trim().Substring(6));
			if(button != null)
			{
				GUI.tap = new Vector3(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2, 0);
			}
		}
		else if(words[0] == "tap" && words.Length == 3)
		{
			GUI.tap = new Vector3(number(words[1]), number(words[2]), 0);
		}
		else if(words[0] == "back")
		{
			Input.keyPressed = KeyCode.Escape;
		}
		else if(words[0] == "shoot" && words.Length == 2)
		{
			GameObject bullet = new GameObject("AS_Bullet(Clone)");
			hit(words[1], bullet);
			GameObject.Destroy(bullet);
		}
		else if(words[0] == "lake" && words.Length == 2)
		{
			hit(words[1], GameObject.Find("Lake"));
		}
		else if(words[0] == "wait" && words.Length == 2)
		{
			// Together with the step below this plays ceil(S / deltaTime) frames: wait 1 plays 32
			// frames of 1/32 s each.
			for(float t = Time.deltaTime; t < number(words[1]); t += Time.deltaTime)
			{
				step();
			}
		}
		else
		{
			return false;
		}
		step();
		return true;
	}

	static float number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// what hits animal N; one whose collider is off lets it pass
	public static void hit(string n, GameObject by)
	{
		GameObject animal = GameObject.Find("animal" + n);
		if(animal != null && animal.GetComponent<Collider>().enabled)
		{
			animal.SendMessage("OnCollisionEnter", new Collision { gameObject = by });
		}
	}

	// a frame; the level a script asked for is then loaded
	public static void step()
	{
		Player.frame();
		if(Application.levelAsked != null)
		{
			load(Application.levelAsked);
		}
	}

	// drops the old scene's objects, builds the scene of that name and plays its first frame
	public static void load(string name)
	{
		scene = name;
		// Cleared first, or the next step would load this scene again.
		Application.levelAsked = null;
		// Static fields such as SceneMenu.score survive this; the scripts reset them in Start.
		GameObject.all.Clear();
		GameObject menu = new GameObject(name);
		menu.AddComponent<AudioSource>();
		if(name == "mainScene")
		{
			add<MainMenu>(menu);
		}
		else if(name == "LevelsList")
		{
			add<LevelsListMenu>(menu);
		}
		else
		{
			add<SceneMenu>(menu).totalEnemy = animals;
			animal<OnEnemyHit>(1);
			animal<OnEnemyHit01>(2);
			animal<OnEnemyHit02>(3);
			animal<OnEnemyInWater>(4);
			new GameObject("Lake");
		}
		Player.frame();
	}

	static T add<T>(GameObject go) where T : Component, new()
	{
		T component = go.AddComponent<T>();
		foreach(FieldInfo field in typeof(T).GetFields())
		{
			// Only public fields of these types are filled, each with a blank placeholder named
			// after the field, which is the name show prints.
			if(field.FieldType == typeof(Texture) || field.FieldType == typeof(AudioClip) || field.FieldType == typeof(GUISkin))
			{
				UnityEngine.Object placeholder = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
				placeholder.name = field.Name;
				field.SetValue(component, placeholder);
			}
		}
		return component;
	}

	static void animal<T>(int n) where T : MonoBehaviour, new()
	{
		GameObject go = new GameObject("animal" + n);
		go.AddComponent<Animation>();
		go.AddComponent<Collider>();
		// dynamic because the four scripts share only MonoBehaviour; each needs public fields
		// animal and speed, or this throws at run time.
		dynamic enemy = add<T>(go);
		enemy.animal = go.transform;
		enemy.speed = 2f;
	}

	static void show()
	{
		Console.WriteLine("scene " + scene);
		foreach(GUI.Drawn d in GUI.drawn)
		{
			Console.WriteLine("  " + d);
		}
		if(AudioSource.played != null)
		{
			Console.WriteLine("  sound " + AudioSource.played.name);
		}
		if(Application.urlOpened != null)
		{
			Console.WriteLine("  url " + Application.urlOpened);
		}
		for(int n = 1; n <= animals && scene.StartsWith("scene"); n++)
		{
			GameObject animal = GameObject.Find("animal" + n);
			Console.WriteLine("  animal" + n + (animal == null ? " gone" : " " + (animal.GetComponent<Animation>().playing ?? "still") + " at " + animal.transform.position));
		}
		if(Application.hasQuit)
		{
			Console.WriteLine("quit");
		}
	}
}
