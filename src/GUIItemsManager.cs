using System;
using UnityEngine;

/// <summary>
/// Base of every screen and pop-up. Init starts the entry animation; setting State to Exiting
/// starts the exit one. Each lasts _AnimationTime, then the matching virtual call runs; after the
/// exit, onExitCompleteCallBack runs, or the screen destroys itself when there is none.
/// </summary>
public class GUIItemsManager : MonoBehaviour
{
	#region Attribute
	public ScreenManager _screenManager;
	public float _AnimationTime = 0.3f;
	public Action onExitCompleteCallBack;
	eGUI_ITEMS_MANAGER_STATE meState;
	float mfStateTime;
	#endregion

	public eGUI_ITEMS_MANAGER_STATE State
	{
		get { return meState; }
		set
		{
			meState = value;
			mfStateTime = 0;
		}
	}

	public void Init()
	{
		State = eGUI_ITEMS_MANAGER_STATE.Entering;
	}

	void Update()
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.None)
		{
			return;
		}
		mfStateTime += Time.deltaTime;
		if (mfStateTime < _AnimationTime)
		{
			return;
		}
		if (meState == eGUI_ITEMS_MANAGER_STATE.Entering)
		{
			// Cleared first, so the call can start the exit at once.
			meState = eGUI_ITEMS_MANAGER_STATE.None;
			OnEntryAnimationCompleted();
		}
		else
		{
			meState = eGUI_ITEMS_MANAGER_STATE.None;
			OnExitAnimationCompleted();
			if (onExitCompleteCallBack != null)
			{
				onExitCompleteCallBack();
			}
			else
			{
				Destroy(gameObject);
			}
		}
	}

	#region Virtual_Function
	public virtual void OnEntryAnimationCompleted()
	{
	}

	public virtual void OnExitAnimationCompleted()
	{
	}

	//Android Back Button Action
	public virtual void OnBackButton(string pString)
	{
	}

	public virtual void OnSelectedEvent(GUIItem item)
	{
	}
	#endregion
}
