using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine, clean static state and its own PlayerPrefs file, with
/// the start's scenes registered, and reads what the game prints.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		Engine.Reset();
		foreach (FieldInfo f in typeof(GameManager).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
		{
			if (f.GetValue(null) is IList list)
			{
				list.Clear();
			}
			else if (!f.IsLiteral && !f.FieldType.IsValueType)
			{
				f.SetValue(null, null);
			}
		}
		ExternalInterfaceHandler.Instance = new ExternalInterfaceHandler();
		Console.SetOut(output);
		Scenes.Register();
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(PlayerPrefs.path);
	}

	protected string Output { get { return output.ToString(); } }

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
		{
			Play.Command(command);
		}
	}

	/// <summary>Scene 1 as the splash loads it, with the level chosen on the home screen.</summary>
	protected static void StartLevel(string button)
	{
		Application.LoadLevel(1);
		Engine.Step();
		Do("wait 0.1", "click " + button, "wait 0.1");
	}

	protected static GameObject Goat { get { return GameManager.instance._AnimalObj; } }

	protected static GameObject[] Named(string name)
	{
		return Engine.SceneObjects().Where(go => go.name == name && go.activeInHierarchy).ToArray();
	}

	protected static GameObject[] Tagged(string tag)
	{
		return Engine.SceneObjects().Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
	}

	/// <summary>Runs the player into the object from 1.5 units away, then stops.</summary>
	protected static void RunInto(GameObject target)
	{
		Face(target, 1.5f);
		Do("hold Vertical 1", "wait 0.5", "hold Vertical 0", "wait 0.5");
	}

	/// <summary>Puts the player just short of the object, facing it, to run into it.</summary>
	protected static void Face(GameObject target, float gap)
	{
		Vector3 toward = target.transform.position - Goat.transform.position;
		toward.y = 0;
		Goat.transform.forward = toward;
		Vector3 position = target.transform.position - toward.normalized * gap;
		position.y = Goat.transform.position.y;
		Goat.transform.position = position;
	}
}

public static class OnScreen
{
	/// <summary>The texts of every active GUIText, as the player sees them.</summary>
	public static string[] Texts()
	{
		return Engine.SceneObjects().Where(go => go.activeInHierarchy && go.GetComponent<GUIText>() != null).Select(go => go.GetComponent<GUIText>().text).ToArray();
	}
}
