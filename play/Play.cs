// The start: loads scene 0, then runs the game from typed commands, one a line, until the input ends.
using System;
using System.Globalization;
using UnityEngine;

public static class Play
{
	public static void Main()
	{
		Scenes.Register();
		Application.LoadLevel(0);
		Engine.Step();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Command(line);
		}
	}

	/// <summary>hold AXIS VALUE, press KEY, click NAME, wait SECONDS or look.</summary>
	public static void Command(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		string[] hold = argument.Split(' ');
		float number;
		if (words[0] == "hold" && hold.Length == 2 && float.TryParse(hold[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number))
		{
			Input.Hold(hold[0], number);
		}
		else if (words[0] == "press" && argument != "")
		{
			Input.Press(argument);
			Engine.Step();
		}
		else if (words[0] == "click" && argument != "")
		{
			if (!Engine.Click(argument))
			{
				Console.WriteLine("no active button " + argument);
			}
			Engine.Step();
		}
		else if (words[0] == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
		{
			Engine.Run(number);
		}
		else if (words[0] == "look")
		{
			Look();
		}
		else if (words[0] != "")
		{
			Console.WriteLine("unknown command: " + line.Trim() + " (hold AXIS VALUE, press KEY, click NAME, wait SECONDS, look)");
		}
	}

	/// <summary>
	/// Prints the screen: GUI texts, textures and buttons outside the layer "Hide", the active
	/// level, and what the main camera follows.
	/// </summary>
	static void Look()
	{
		int hidden = LayerMask.NameToLayer("Hide");
		foreach (GameObject go in Engine.SceneObjects())
		{
			if (!go.activeInHierarchy || go.layer == hidden)
			{
				continue;
			}
			GUIText text = go.GetComponent<GUIText>();
			GUITexture texture = go.GetComponent<GUITexture>();
			if (text != null)
			{
				Console.WriteLine("text " + go.name + ": \"" + text.text.Replace("\n", "\\n") + "\"");
			}
			if (texture != null)
			{
				Console.WriteLine("texture " + go.name + ": " + texture.texture.name + (go.transform.localScale.x != 1 ? " x" + Number(go.transform.localScale.x) : ""));
			}
			if (go.GetComponent<GUIItem>() != null)
			{
				Console.WriteLine("button " + go.name);
			}
			if (go.name == "Forest" || go.name == "City" || go.name == "Stadium")
			{
				Console.WriteLine("level " + go.name);
			}
		}
		Camera camera = Camera.main;
		foreach (GameObject go in Engine.SceneObjects())
		{
			if (camera == null && go.activeInHierarchy && go.camera != null)
			{
				camera = go.camera;
			}
		}
		Transform followed = camera == null ? null : camera.transform.parent;
		if (followed == null)
		{
			Console.WriteLine(camera == null ? "no active camera" : "camera " + camera.name + " at " + Position(camera.transform.position));
			return;
		}
		Animation animation = followed.GetComponent<Animation>();
		Console.WriteLine("camera " + camera.name + " follows " + followed.name + " at " + Position(followed.position) + " heading " + Number(followed.eulerAngles.y)
			+ (animation != null && animation.isPlaying ? " playing \"" + animation.clip.name + "\"" : ""));
	}

	static string Number(float f)
	{
		return f.ToString("0.##", CultureInfo.InvariantCulture);
	}

	static string Position(Vector3 v)
	{
		return "(" + Number(v.x) + ", " + Number(v.y) + ", " + Number(v.z) + ")";
	}
}
