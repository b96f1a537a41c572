// The start: does the engine's part for the game's scripts on the Unity stand-in (stubs/). It loads the
// scenes as the game's build lists them (0 the menu, 1 to 10 the levels, 11 the win scene), runs 50 frames a
// second and plays them with the typed commands read one a line; see README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Play
{
	readonly List<GameObject> scene = new List<GameObject>();
	GameObject monkey;

	public static void Main()
	{
		Console.WriteLine("commands: level N, hold KEY SECONDS, press KEY, touch X Y SECONDS, trigger TAG, collide TAG SPEED, wait SECONDS, quit");
		var play = new Play();
		// End of input counts as quit, so OnApplicationQuit still runs.
		while (play.Run(Console.ReadLine() ?? "quit")) { }
	}

	public Play()
	{
		// Time is static and a paused game leaves timeScale at 0, so a new host starts running.
		Time.timeScale = 1;
	}

	// Runs one command, then shows what happened; false once the game has quit.
	public bool Run(string line)
	{
		var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (word.Length > 0 ? word[0] : "")
			{
				case "level": Load(int.Parse(word[1])); break;
				case "hold": Input.held.Add(Key(word[1])); Frames(Number(word[2])); break;
				case "press": Input.down.Add(Key(word[1])); Frames(0.02f); break;
				case "touch": Input.touches = new[] { new Touch { position = new Vector2(Number(word[1]), Number(word[2])) } }; Frames(Number(word[3])); break;
				case "trigger": Send("OnTriggerEnter2D", Thing(word[1]).AddComponent<Collider2D>()); break;
				case "collide": Send("OnCollisionEnter2D", new Collision2D { gameObject = Thing(word[1]), relativeVelocity = new Vector2(0, Number(word[2])) }); break;
				case "wait": Frames(Number(word[1])); break;
				case "quit": All("OnApplicationQuit"); return false;
				default: Console.WriteLine("unknown command: " + line); return true;
			}
		}
		catch (Exception e) when (!(e is TargetInvocationException))
		{
			// Only faults in the command itself land here. A script that throws reaches Run
			// wrapped in TargetInvocationException by the reflection call, and the filter lets
			// that through.
			Console.WriteLine("bad command: " + line + " (" + e.Message + ")");
		}
		finally
		{
			// Held keys and touches last just for their own command, even one that failed.
			Input.held.Clear();
			Input.touches = new Touch[0];
		}
		foreach (var sound in AudioSource.played.GroupBy(clip => clip.name))
		{
			Console.WriteLine("sound " + sound.Key + " x" + sound.Count());
		}
		AudioSource.played.Clear();
		Status();
		return true;
	}

	void Load(int level)
	{
		if (level < 0 || level > 11) throw new ArgumentException("no scene " + level);
		All("OnDisable");
		scene.Clear();
		monkey = null;
		Application.loadedLevel = level;
		// Cleared so that the load just done is not asked for again.
		Application.levelToLoad = null;
		Console.WriteLine("scene " + level + " loaded" + (level == 0 ? ": the menu is shown" : ""));
		if (level == 0) return;
		// Set before Start runs, so scripts can log their screen there.
		GoogleAnalytics.instance = Add("GoogleAnalytics").AddComponent<GoogleAnalytics>();
		if (level == 11)
		{
			Add("Wining").AddComponent<Wining>();
		}
		else
		{
			monkey = Add("Monkey");
			monkey.AddComponent<Animator>();
			monkey.AddComponent<Rigidbody2D>();
			var script = monkey.AddComponent<MonkeyScript>();
			foreach (var field in typeof(MonkeyScript).GetFields(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance))
			{
				if (field.FieldType == typeof(ParticleSystem))
				{
					var particles = Add(field.Name);
					particles.AddComponent<Renderer>();
					particles.AddComponent<SortingScript>();
					field.SetValue(script, particles.AddComponent<ParticleSystem>());
				}
				else if (field.FieldType == typeof(GameObject[]))
				{
					// Lengths are aviObj 10, bary 30 and 5 for any other array. Names carry the
					// index, so the first clone of bary is "bary0(Clone)".
					int count = field.Name == "aviObj" ? 10 : field.Name == "bary" ? 30 : 5;
					field.SetValue(script, Enumerable.Range(0, count).Select(i => new GameObject(field.Name + i)).ToArray());
				}
				else
				{
					// Any other field type needs a public parameterless constructor. Each object
					// is named after its field, so clips and textures show under the field name.
					var blank = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
					blank.name = field.Name;
					field.SetValue(script, blank);
				}
			}
		}
		All("OnEnable");
		All("Start");
		if (monkey)
		{
			var jetpack = monkey.GetComponent<MonkeyScript>().jetpack;
			Console.WriteLine("jetpack: emission " + jetpack.emissionRate + ", sorting layer " + jetpack.renderer.sortingLayerName + ", order " + jetpack.renderer.sortingOrder);
		}
	}

	// Frames at 50 a second: FixedUpdate (not while paused), Update, OnGUI; a scene asked for is loaded after the frame.
	void Frames(float seconds)
	{
		// Each second is 50 frames, rounded: 0.02 gives 1 frame and 1.5 gives 75.
		for (int frame = 0; frame < Math.Round(seconds * 50); frame++)
		{
			Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
			if (Time.timeScale > 0)
			{
				All("FixedUpdate");
				var body = monkey ? monkey.GetComponent<Rigidbody2D>() : null;
				if (body && !body.isKinematic)
				{
					// With no physics solver, the host moves the body itself. Each fixed step adds
					// velocity times 0.02, after FixedUpdate has pushed it, and kinematic bodies
					// stay put.
					monkey.transform.position = new Vector2(monkey.transform.position.x + body.velocity.x * Time.fixedDeltaTime, monkey.transform.position.y + body.velocity.y * Time.fixedDeltaTime);
				}
			}
			All("Update");
			Repaint();
			// A press counts for one frame only.
			Input.down.Clear();
			// The new scene loads after the whole frame, and the rest of the command's frames run
			// in it.
			if (Application.levelToLoad != null)
			{
				Load(Application.levelToLoad.Value);
			}
		}
	}

	// One line read from the stand-in, after a frame's OnGUI passes of its own, as Unity repaints.
	void Status()
	{
		Repaint();
		string status = "scene " + Application.loadedLevel;
		if (monkey)
		{
			var body = monkey.GetComponent<Rigidbody2D>();
			// Fuel is the full bar's width over the empty bar's: a full bar drawn 95% as wide
			// reads 95%.
			status += " | " + Drawn("label") + " | fuel " + Math.Round(100 * Width("progressBarFull") / Width("progressBarEmpty")) + "%"
				+ " | position (" + Text(monkey.transform.position.x) + ", " + Text(monkey.transform.position.y) + ")"
				+ " velocity (" + Text(body.velocity.x) + ", " + Text(body.velocity.y) + ")"
				+ " | animator " + string.Join(" ", monkey.GetComponent<Animator>().bools.Where(b => b.Value).Select(b => b.Key))
				+ " | buttons " + Drawn("button");
		}
		Console.WriteLine(status + (Time.timeScale == 0 ? " | paused" : ""));
	}

	// The OnGUI passes Unity makes a frame, layout then repaint; the stand-in keeps what the repaint drew.
	void Repaint()
	{
		foreach (var type in new[] { EventType.Layout, EventType.Repaint })
		{
			GUI.drawn.Clear();
			Event.current.type = type;
			All("OnGUI");
		}
	}

	void All(string message)
	{
		foreach (var obj in scene.ToList())
		{
			obj.SendMessage(message);
		}
	}

	GameObject Add(string name)
	{
		var obj = new GameObject(name);
		scene.Add(obj);
		return obj;
	}

	// The monkey meets a thing with that tag, then a frame runs.
	void Send(string message, object value)
	{
		if (!monkey) throw new ArgumentException("no monkey in this scene");
		monkey.SendMessage(message, value);
		Frames(0.02f);
	}

	static GameObject Thing(string tag) => new GameObject(tag) { tag = tag };
	static KeyCode Key(string name) => Enum.Parse<KeyCode>(name);
	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);
	/// <summary>
	/// At most two decimals: 2.549 prints "2.55" and 5.0 prints "5".
	/// </summary>
	static string Text(float number) => number.ToString("0.##", CultureInfo.InvariantCulture);
	static string Drawn(string kind) => string.Join(" ", GUI.drawn.Where(d => d.kind == kind).Select(d => d.what));
	static float Width(string texture) => GUI.drawn.Last(d => d.what == texture).rect.width;
}
