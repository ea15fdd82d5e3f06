/*
 * Splash screen: hides banner ads, waits three seconds, then initializes the external interface
 * and requests sign-in. The callback loads scene index 1 whatever status it receives.
 */
using UnityEngine;

public class splashmanager : GUIItemsManager
{
	void Start ()
	{
		Invoke("LoadGamePlay",3f);
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,string.Empty,null);
		
	}
	
	void LoadGamePlay()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Initialize, string.Empty, null);
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.SignIn, string.Empty, SignInCallBack);
	}
	
	void SignInCallBack(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		Application.LoadLevel(1);
	}
}
