/*
 * Pause menu that shows a top banner ad when it opens. Its buttons load a screen and fire an
 * EventManager trigger. Home and Retry also request a full-screen ad, while Resume does not.
 */
using UnityEngine;

public class GamePauseScreenItemManger : GUIItemsManager
{
	
	void Start ()
	{
		Init();
		
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
	}
	
	public override void OnEntryAnimationCompleted ()
	{ 
		
	}
	
	//Android Back Button Action
	public override void OnBackButton(string pString)
	{
		// The Android back button behaves exactly like Resume.
		_screenManager.LoadScreen("GamePlay");
		EventManager.ResumeTrigger();
	}

	void ShowFullAdds()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "2", null);
	}

	public override void OnSelectedEvent(GUIItem item)
	{	
		if(item.name == "1_Home")
		{
			_screenManager.LoadScreen("HomeScreen");
			EventManager.HomeTrigger();
			ShowFullAdds();
		}
		if(item.name == "1_Retry")
		{
			_screenManager.LoadScreen("GamePlay");
			EventManager.GameStartTrigger();
			ShowFullAdds();
		}
		if(item.name == "1_Resume")
		{
			_screenManager.LoadScreen("GamePlay");
			EventManager.ResumeTrigger();
		}
	}
}
