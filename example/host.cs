// The example host does what Unity would: it loads the scenes, runs frames at 60 a second of game time
// and passes on the keyboard and mouse input that it reads from standard input, one command to a line.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class host {

	const float frame = 1f / 60;
	static GameObject hovered;
	static TextWriter output;

	public static void Main()
	{
		start(Console.Out);
		string line;
		while(!Engine.quit && (line = Console.ReadLine()) != null)
		{
			exec(line);
		}
	}

	/// <summary>
	/// Registers the scenes, seeds Random once, so that the same commands play the same game, and loads the title.
	/// </summary>
	public static void start(TextWriter o)
	{
		output = o;
		Engine.onLoad = n => output.WriteLine("scene " + n);
		scenes.register();
		Engine.Seed(1);
		Engine.Load("title");
	}

	public static void exec(string line)
	{
		string[] w = line.Trim().Split(' ');
		string arg = line.Trim().Substring(w[0].Length).Trim();
		switch(w[0])
		{
			case "wait": run(Mathf.FloorToInt(num(w[1]) / frame + 0.5f)); break;
			case "press": Engine.Press(arg); run(1); break;
			case "hold": Engine.Hold(arg); break;
			case "release": Engine.Release(arg); break;
			case "axis": Engine.Axis(w[1], num(w[2])); break;
			case "click": click(arg); run(1); break;
			case "drag":
				Engine.Mouse(new Vector3(num(w[2]), num(w[3]), 0));
				GameObject g = find(w[1]);
				if(g != null)
				{
					Engine.SendMouse(g, "OnMouseDrag");
				}
				run(1);
				break;
			case "type": Engine.Type(arg.Replace("\\n", "\n").Replace("\\b", "\b")); run(1); break;
			case "show": show(); break;
			case "": break;
			default: output.WriteLine("unknown command: " + line); break;
		}
		if(Engine.quit)
		{
			output.WriteLine("quit");
		}
	}

	static float num(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static void run(int frames)
	{
		for(int i = 0; i < frames && !Engine.quit; i++)
		{
			Engine.Frame(frame);
			foreach(string url in Engine.urls)
			{
				output.WriteLine("open " + url);
			}
			Engine.urls.Clear();
		}
	}

	/// <summary>
	/// The mouse moves onto the object, leaving the one it was over, and presses on it.
	/// </summary>
	static void click(string name)
	{
		GameObject g = find(name);
		if(hovered != null && hovered != g)
		{
			Engine.SendMouse(hovered, "OnMouseExit");
		}
		hovered = g;
		if(g != null)
		{
			Engine.SendMouse(g, "OnMouseOver");
			Engine.SendMouse(g, "OnMouseDown");
		}
	}

	static GameObject find(string name)
	{
		GameObject g = Engine.Find(name);
		if(g == null)
		{
			output.WriteLine("no " + name);
		}
		return g;
	}

	/// <summary>
	/// Every active text, then the active objects counted by tag and the ship's position.
	/// </summary>
	static void show()
	{
		foreach(TextMesh t in Engine.Active<TextMesh>())
		{
			output.WriteLine(t.gameObject.name + ": " + t.text.Replace("\n", " | "));
		}
		foreach(string tag in new[] { "Player", "en", "enbull", "bull", "coin" })
		{
			output.Write(tag + " " + GameObject.FindGameObjectsWithTag(tag).Length + "  ");
		}
		GameObject ship = GameObject.FindGameObjectWithTag("Player");
		output.WriteLine(ship == null ? "" : "ship " + ship.transform.position);
	}
}
