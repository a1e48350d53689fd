// Drives the example's scenes through the stand-in's frame loop with the commands the host takes.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class play {

	static StringWriter output;

	/// <summary>
	/// Nothing saved, no input held, time running, sound on.
	/// </summary>
	public static void reset()
	{
		if(output == null)
		{
			output = new StringWriter();
			host.start(output);
		}
		PlayerPrefs.DeleteAll();
		foreach(string b in new[] { "Fire1", "Fire2", "Fire3", "Fire4", "Pause" })
		{
			Engine.Release(b);
		}
		foreach(string a in new[] { "Horizontal", "Vertical", "d_pad_hor", "d_pad_ver", "joy_hor", "joy_ver" })
		{
			Engine.Axis(a, 0);
		}
		Time.timeScale = 1;
		manager.infreeze = menumanager.ismute = menumanager.inhiscore = Engine.quit = false;
		Engine.sounds.Clear();
		Engine.errors.Clear();
	}

	public static void load(string scene, bool fresh = true)
	{
		if(fresh)
		{
			reset();
		}
		Engine.Load(scene);
	}

	/// <summary>
	/// Plays on, a tenth of a second at a time, until the condition holds or the time is up.
	/// </summary>
	public static bool until(System.Func<bool> condition, float seconds)
	{
		for(float t = 0; t < seconds && !condition(); t += 0.1f)
		{
			run("wait 0.1");
		}
		return condition();
	}

	public static int count(string tag)
	{
		return GameObject.FindGameObjectsWithTag(tag).Length;
	}

	/// <summary>
	/// Runs host commands and returns what the host printed; no script may have thrown meanwhile.
	/// </summary>
	public static string run(params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach(string c in commands)
		{
			host.exec(c);
		}
		Assert.Empty(Engine.errors);
		return output.ToString();
	}

	public static string text(string name)
	{
		return Engine.Find(name).GetComponent<TextMesh>().text;
	}

	public static T get<T>() where T : Object
	{
		return Object.FindObjectOfType<T>();
	}
}
