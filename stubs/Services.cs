// Stand-in for the game engine's services (Unity 4 API): time, keyboard input, the screen, saved
// preferences, scene loading, the log, and plain animation, sound, materials and GUI elements that
// remember what they were given. It is not the engine; see README.md.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		internal static double clock;
		public static float deltaTime;
		public static float timeScale = 1;

		public static float time { get { return (float)clock; } }
	}

	/// <summary>
	/// Keyboard axes move toward the held value at 3 a second; a pressed key is down for one frame.
	/// </summary>
	public static class Input
	{
		public const float AxisSpeed = 3f;
		static readonly Dictionary<string, float> held = new Dictionary<string, float>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> pressed = new HashSet<string>();
		static readonly HashSet<string> down = new HashSet<string>();

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static bool GetKeyDown(string name) { return down.Contains(name); }

		/// <summary>Holds an axis at a value until it is changed.</summary>
		public static void Hold(string axisName, float value)
		{
			held[axisName] = value;
		}

		/// <summary>The key is down during the next frame.</summary>
		public static void Press(string name) { pressed.Add(name); }

		internal static void NextFrame()
		{
			foreach (KeyValuePair<string, float> axis in held)
			{
				float now = GetAxis(axis.Key), step = AxisSpeed * Engine.FrameTime;
				axes[axis.Key] = Math.Abs(axis.Value - now) <= step ? axis.Value : now + Math.Sign(axis.Value - now) * step;
			}
			down.UnionWith(pressed);
			pressed.Clear();
		}

		internal static void EndFrame() { down.Clear(); }

		internal static void Reset()
		{
			held.Clear();
			axes.Clear();
			pressed.Clear();
			down.Clear();
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Application
	{
		public static int targetFrameRate;

		/// <summary>Builds the scene registered under that number at the end of the frame.</summary>
		public static void LoadLevel(int index) { Engine.LoadLevel(index); }
	}

	/// <summary>Saved in a file that lasts between runs, one "key value" a line.</summary>
	public static class PlayerPrefs
	{
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "playerprefs.txt");
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values()
		{
			if (values == null)
			{
				values = new Dictionary<string, int>();
				foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
				{
					int space = line.LastIndexOf(' ');
					values[line.Substring(0, space)] = int.Parse(line.Substring(space + 1));
				}
			}
			return values;
		}

		/// <summary>Reads the file again on next use, after the path changed.</summary>
		public static void Reload() { values = null; }

		public static int GetInt(string key)
		{
			int value;
			return Values().TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in values)
			{
				lines.Add(pair.Key + " " + pair.Value);
			}
			File.WriteAllLines(path, lines);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		/// <summary>Drawing is the renderer's part, which the stand-in leaves out.</summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Hide" };

		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
	}

	public class AnimationClip : Object
	{
		public float length = 1;
	}

	/// <summary>Remembers the clip it plays.</summary>
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		public AnimationClip clip;
		public bool isPlaying;

		public void AddClip(AnimationClip newClip, string newName)
		{
			newClip.name = newName;
			clips[newName] = newClip;
		}

		public bool Play(string animationName)
		{
			AnimationClip found;
			if (!clips.TryGetValue(animationName, out found))
			{
				Debug.Log("The animation state " + animationName + " could not be played because it couldn't be found!");
				return false;
			}
			clip = found;
			isPlaying = true;
			return true;
		}

		public void CrossFade(string animationName) { Play(animationName); }

		public void Stop() { isPlaying = false; }

		internal override void Cloned() { clips = new Dictionary<string, AnimationClip>(clips); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip.name); }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Vector2 mainTextureOffset;

		public Material() { }

		public Material(Material source)
		{
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
			mainTextureOffset = source.mainTextureOffset;
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		public Color GetColor(string propertyName)
		{
			Color c;
			return colors.TryGetValue(propertyName, out c) ? c : new Color(1, 1, 1, 1);
		}

		public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		internal override void Cloned() { material = new Material(material); }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>The first active camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.SceneObjects())
				{
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.camera != null)
					{
						return go.camera;
					}
				}
				return null;
			}
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}
}
