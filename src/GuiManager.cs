/*
 * Keeps the current screen state in a static instance; Start sets home, GameManager.GameOver sets
 * GameOver.
 */
using UnityEngine;

public class GuiManager : MonoBehaviour
{
	public eScreen _eScreen;
	public static GuiManager instance;

	public GuiManager()
	{
	}

	private void Awake()
	{
		GuiManager.instance = this;
	}

	private void Start()
	{
		this._eScreen = eScreen.home;
	}

	private void Update()
	{
	}

	public void OnGUI()
	{
	}
}
