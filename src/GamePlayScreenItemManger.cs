using UnityEngine;

/// <summary>
/// Game screen: shows the score and holds the health bar; Pause and the back key pause the run,
/// Objective pauses it and opens the objectives over this screen.
/// </summary>
public class GamePlayScreenItemManger : GUIItemsManager
{
	public GUIText _ScoreText;
	public static GamePlayScreenItemManger instance;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		Init();
		UpdateText();
	}

	public void UpdateText()
	{
		_ScoreText.text = GameManager.instance._Score.ToString();
	}

	//Android Back Button Action
	public override void OnBackButton(string pString)
	{
		Pause();
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if (item.name == "1_Pause")
		{
			Pause();
		}
		if (item.name == "1_Objective")
		{
			EventManager.PauseTrigger();
			_screenManager.DisableInput();
			GameManager.instance._subscreenmanager.LoadScreen("Objectives");
		}
	}

	void Pause()
	{
		_screenManager.LoadScreen("GamePause");
		EventManager.PauseTrigger();
	}
}
