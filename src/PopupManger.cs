/*
 * Routes popup requests by type to one of several screen managers, loading a named screen and then
 * passing the text to that screen's static instance when one exists. Spawned popup objects are
 * kept in a list, which can be destroyed, or hidden and shown by moving their direct children
 * between the "Hide" and "Default" layers. Awake publishes this component as a static instance,
 * and input toggling is forwarded to the main screen manager.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Boundary
{
	public Vector2 min = Vector2.zero;
	public Vector2 max = Vector2.zero;
}

public class PopupManger : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake, so each awaking PopupManger overwrites it.
	/// </summary>
	public static PopupManger instance;

	public ScreenManager _ScreenManager;
	public ScreenManager _PopUpSubScreen; 
	public ScreenManager _ObjectiveScreen; 
	public ScreenManager _Scoreincreaser; 
	public List<GameObject> mlistcurrentPopUps = new List<GameObject>();
	void Awake()
	{
		instance = this;
	}
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void CreatePopUp(PopUpType pePopUptype ,string pTextTodisplay)
	{
		switch(pePopUptype)
		{
			case PopUpType.MsgPopUp:
				_PopUpSubScreen.LoadScreen("MsgPopUp");
			// The text is applied after LoadScreen and only if the loaded screen has set its
			// static instance.
			if(MsgPopUp.instance!= null)
			{
					MsgPopUp.instance.SetTextValue(pTextTodisplay);
			}

			break;

			case PopUpType.Instruction:
			_PopUpSubScreen.LoadScreen("Instruction");
			if(MsgPopUp.instance!= null)
			{
				MsgPopUp.instance.SetTextValue(pTextTodisplay);
			}

			break;

			case PopUpType.ObjectiveCopltd:
			_ObjectiveScreen.LoadScreen("ObjectiveScreen");
			if(ObjectiveScreen.instance!= null)
			{
				ObjectiveScreen.instance.SetTextValue(pTextTodisplay);
			}

			break;

			case PopUpType.ScoreIncreasor:
			_Scoreincreaser.LoadScreen("ScoreIncreasor");
			if(ScoreInCreasor.instance!= null)
			{
				ScoreInCreasor.instance.SetTextValue(pTextTodisplay);
			}

			break;

			default:
			break;

		}
	}

	public void AddToList(GameObject obj)
	{
		mlistcurrentPopUps.Add(obj);
	}

	public void RemoveFromList(GameObject obj)
	{
		mlistcurrentPopUps.Remove(obj);
	}

	public void CleareList()
	{
		// After RemoveAt, the next item shifts into slot k, so k is stepped back to recheck it and
		// j shrinks with the list.
		for(int j=mlistcurrentPopUps.Count, k =0 ; k< j ; k++)
		{
			if(mlistcurrentPopUps[k] != null)
			{
				Destroy(mlistcurrentPopUps[k]); 
				mlistcurrentPopUps.RemoveAt(k);
				k--;
				j--;
			}
		}
	}
	public void HidePopUp()
	{
		for(int j=mlistcurrentPopUps.Count, k =0 ; k< j ; k++)
		{
			if(mlistcurrentPopUps[k] != null)
			{
				// Iterating a Transform visits only its immediate children, so deeper descendants
				// keep their layer.
				foreach(Transform  child  in mlistcurrentPopUps[k].transform)
				{
					child.gameObject.layer= LayerMask.NameToLayer("Hide");
				}
			}
		}
	}

	

	public void ShowPopUp()
	{
		for(int j=mlistcurrentPopUps.Count, k =0 ; k< j ; k++)
		{
			if(mlistcurrentPopUps[k] != null)
			{
				
				foreach(Transform  child  in mlistcurrentPopUps[k].transform)
				{
					
					child.gameObject.layer= LayerMask.NameToLayer("Default");
				}
			}
		}
	}

	public void EnableInput(bool istrue)
	{
		if(istrue)
		{
			_ScreenManager.EnableInput();
		}

		else
		{
			_ScreenManager.DisableInput();
		}
	}
}
