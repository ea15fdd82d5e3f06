using UnityEngine;

/// <summary>
/// Home screen: the three level buttons start a run there; Remove Ads asks billing, and the button
/// stays hidden once the purchase is saved.
/// </summary>
public class HomeScreenItemManger : GUIItemsManager
{
	public GUIItem _RemoveAdsBtn;
	public static HomeScreenItemManger instance;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		Init();
		if (PlayerPrefs.GetInt("ISADSRemoved") == 1)
		{
			_RemoveAdsBtn.gameObject.SetActive(false);
		}
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if (item.name == "1_Forest")
		{
			StartGame(eEnvironMentType.FOREST);
		}
		if (item.name == "1_City")
		{
			StartGame(eEnvironMentType.CITY);
		}
		if (item.name == "1_Stadium")
		{
			StartGame(eEnvironMentType.STADIUM);
		}
		if (item.name == "1_RemoveAds")
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "1", GameManager.instance.Receiver);
		}
	}

	void StartGame(eEnvironMentType peEnvironMent)
	{
		GameManager.instance.SelectEnvironMent(peEnvironMent);
		_screenManager.LoadScreen("GamePlay");
		EventManager.GameStartTrigger();
	}
}
