using UnityEngine;

/// <summary>
/// Shows one screen at a time from its prefabs: loading a screen sends the current one out and
/// instantiates the new one under this object. The back key goes to the current screen.
/// </summary>
public class ScreenManager : MonoBehaviour
{
	#region Attribute
	public GameObject[] _Screens;
	public string _FirstScreen;
	public string userdata;
	bool mbIsInputEnabled = true;
	GUIItemsManager mCurrentScreen;
	#endregion

	public bool IsInputEnabled
	{
		get { return mbIsInputEnabled; }
	}

	void Start()
	{
		if (!string.IsNullOrEmpty(_FirstScreen))
		{
			LoadScreen(_FirstScreen);
		}
	}

	void Update()
	{
		if (mbIsInputEnabled && mCurrentScreen != null && Input.GetKeyDown("escape"))
		{
			mCurrentScreen.OnBackButton(string.Empty);
		}
	}

	public void LoadScreen(string pScreenName)
	{
		if (mCurrentScreen != null)
		{
			mCurrentScreen.State = eGUI_ITEMS_MANAGER_STATE.Exiting;
		}
		foreach (GameObject lPrefab in _Screens)
		{
			if (lPrefab.name == pScreenName)
			{
				GameObject lScreen = Instantiate(lPrefab) as GameObject;
				lScreen.transform.parent = transform;
				mCurrentScreen = lScreen.GetComponent<GUIItemsManager>();
				mCurrentScreen._screenManager = this;
			}
		}
	}

	public void EnableInput()
	{
		mbIsInputEnabled = true;
	}

	public void DisableInput()
	{
		mbIsInputEnabled = false;
	}
}
