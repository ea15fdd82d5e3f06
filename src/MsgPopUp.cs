/*
 * Self-dismissing message popup: it registers with PopupManger on Start. When its entry animation
 * ends it switches to Exiting, and on exit it unregisters and destroys itself.
 */
using UnityEngine;

public class MsgPopUp : GUIItemsManager
{
	public GUIText _TextTodisplay;
	string txt;
	public static MsgPopUp instance;
	void Awake()
	{
		instance = this;
	}
	void Start ()
	{
		PopupManger.instance.AddToList(gameObject);
		Init();
	}
	
	public void SetTextValue(string pString)
	{
		txt  = pString;
		_TextTodisplay.text = txt;
	}
	
	public override void OnEntryAnimationCompleted ()
	{
		onExitCompleteCallBack = managerExitCallBack;
		State = eGUI_ITEMS_MANAGER_STATE.Exiting;
	}

	void managerExitCallBack()
	{
		PopupManger.instance.RemoveFromList(gameObject);
		Destroy(gameObject);
	}
}
