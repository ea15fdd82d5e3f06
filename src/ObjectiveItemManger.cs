/*
 * Objective checklist screen. On Start it hides banner ads and ticks the box for each objective
 * whose PlayerPrefs key holds 1, using a different six-key set for the stadium and the city.
 * Closing, by button or back, loads the Empty screen, resumes play and restores the top banner.
 * Finishing the exit animation re-enables screen input.
 */
using UnityEngine;

public class ObjectiveItemManger : GUIItemsManager
{
	public Texture2D _EmptyBox;
	public Texture2D _ChkBox;
	public GUIText[] _ObjectiveText;
	public GUITexture[] _ObjectiveCmpltd;
	
	void Start ()
	{
		Init();
		
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
		
		// Slots 0 to 5 map by position to the keys in each branch, so _ObjectiveCmpltd needs at
		// least six entries. An unset key reads as 0 and leaves that box with its existing
		// texture.
		if(GameManager.instance._eEnvironmentType == eEnvironMentType.STADIUM)
		{

			if(PlayerPrefs.GetInt("score5000") == 1)
			{
				_ObjectiveCmpltd[0].texture = _ChkBox;
			}
			if(PlayerPrefs.GetInt("goal") == 1)
			{
				_ObjectiveCmpltd[1].texture = _ChkBox;
			}
			if(PlayerPrefs.GetInt("hit7player") == 1)
			{
				_ObjectiveCmpltd[2].texture = _ChkBox;
			}
			if(PlayerPrefs.GetInt("hit5cheerLeader") == 1)
			{
				_ObjectiveCmpltd[3].texture = _ChkBox;
			}
			if(PlayerPrefs.GetInt("find3HideenObject") == 1)
			{
				_ObjectiveCmpltd[4].texture = _ChkBox;
			}
			if(PlayerPrefs.GetInt("FindWolfinStadium") == 1)
			{
				_ObjectiveCmpltd[5].texture = _ChkBox;
			}	
		}
		else if(GameManager.instance._eEnvironmentType == eEnvironMentType.CITY)
		{

			if(PlayerPrefs.GetInt("Score10000") == 1)
			{
				_ObjectiveCmpltd[0].texture = _ChkBox;
			}
			
			if(PlayerPrefs.GetInt("FindGoatObject") == 1)
			{
				_ObjectiveCmpltd[1].texture = _ChkBox;
			}
			
			
			if(PlayerPrefs.GetInt("Hit30Ppl") == 1)
			{
				_ObjectiveCmpltd[2].texture = _ChkBox;
			}
			if(PlayerPrefs.GetInt("FindTyre") == 1)
			{
				_ObjectiveCmpltd[3].texture = _ChkBox;
			}
			if(PlayerPrefs.GetInt("PlayCar") == 1)
			{
				_ObjectiveCmpltd[4].texture = _ChkBox;
			}
			if(PlayerPrefs.GetInt("FindWolfInCity") == 1)
			{
				_ObjectiveCmpltd[5].texture = _ChkBox;
			}		
		}
		
	}
	
	
	
	public override void OnExitAnimationCompleted ()
	{
		GameManager.instance._screenManager.EnableInput();
	}
	
	//Android Back Button Action
	public override void OnBackButton(string pString)
	{
		// Back does the same as the 1_Close button.
		_screenManager.LoadScreen("Empty");
		EventManager.ResumeTrigger();
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);

	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if(item.name == "1_Close")
		{
			_screenManager.LoadScreen("Empty");
			EventManager.ResumeTrigger();
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
		}
		
	}
}
