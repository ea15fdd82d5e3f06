/*
 * Acts as a static event hub: screens and game code call the Trigger methods, which raise the
 * matching static event to subscribers such as GameManager. GameStart, Home and GameOver first
 * destroy every object registered in ActiveObjects and then clear that list, so spawned objects do
 * not outlive a round; Pause and Resume only raise their event. When an event has no subscriber,
 * the trigger only logs, and ActiveObjects is left untouched.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventManager : MonoBehaviour
{
	public delegate void GameEvent();

	/// <summary>
	/// Shared by all callers; GameObjects added here are destroyed on the next start, home or
	/// game-over trigger.
	/// </summary>
	private static List<GameObject> _activeObjects = new List<GameObject>();

	public static List<GameObject> ActiveObjects
	{
		get
		{
			return EventManager._activeObjects;
		}
		set
		{
		}
	}

	public static event EventManager.GameEvent GameStart;

	public EventManager()
	{
	}

	public static event EventManager.GameEvent Home;

	public static event EventManager.GameEvent GameOver;

	public static event EventManager.GameEvent Resume;

	public static event EventManager.GameEvent Pause;

	private void Awake()
	{
		// Disabling the component does not affect its static members, so the triggers keep
		// working.
		base.enabled = false;
	}

	public static void GameStartTrigger()
	{
		if (EventManager.GameStart != null)
		{
			if (EventManager.ActiveObjects.Count > 0)
			{
				foreach (GameObject current in EventManager.ActiveObjects)
				{
					if (current != null)
					{
						UnityEngine.Object.Destroy(current);
					}
				}
			}
			EventManager.ActiveObjects.Clear();
			EventManager.GameStart();
		}
		else
		{
			Debug.Log("reference is missing");
		}
	}

	public static void HomeTrigger()
	{
		if (EventManager.Home != null)
		{
			if (EventManager.ActiveObjects.Count > 0)
			{
				foreach (GameObject current in EventManager.ActiveObjects)
				{
					if (current != null)
					{
						UnityEngine.Object.Destroy(current);
					}
				}
			}
			EventManager.ActiveObjects.Clear();
			EventManager.Home();
		}
		else
		{
			Debug.Log("reference is missing");
		}
	}

	public static void GameOverTrigger()
	{
		if (EventManager.GameOver != null)
		{
			if (EventManager.ActiveObjects.Count > 0)
			{
				foreach (GameObject current in EventManager.ActiveObjects)
				{
					if (current != null)
					{
						UnityEngine.Object.Destroy(current);
					}
				}
			}
			EventManager.ActiveObjects.Clear();
			EventManager.GameOver();
		}
		else
		{
			Debug.Log("reference is missing");
		}
	}

	public static void ResumeTrigger()
	{
		if (EventManager.Resume != null)
		{
			EventManager.Resume();
		}
		else
		{
			Debug.Log("reference is missing");
		}
	}

	public static void PauseTrigger()
	{
		if (EventManager.Pause != null)
		{
			EventManager.Pause();
		}
		else
		{
			Debug.Log("reference is missing");
		}
	}
}
