// Stand-in for the phone's services (ads, billing, sign-in, analytics, achievements, scores): it
// prints each request as "host: <type> <id>", keeps it, and answers at once. Billing answers
// unpaid and sign-in fails; only a test's own call sets paid. It is not the services; see README.md.
using System;
using System.Collections.Generic;

public enum eEXTERNAL_REQ_TYPE
{
	Initialize, SignIn, Hide_Banner_Ads, Show_Banner_Top_Ads, Show_FullScreen_Ads, StopLoadingScreen,
	InAppConsumable, InAppNonConsumable, RateApplication, Send_Flurry, Send_Score, Send_Achievement
}

public enum eEXTERNAL_BackGround_FullAds { Activate }

public delegate void ExternalCallBack(eEXTERNAL_REQ_TYPE requestType, string requestedId, string receivedStatus);

public class ExternalInterfaceHandler
{
	public static ExternalInterfaceHandler Instance = new ExternalInterfaceHandler();

	public eEXTERNAL_BackGround_FullAds ExternalBackGroundAds;
	/// <summary>Every request sent, oldest first.</summary>
	public readonly List<KeyValuePair<eEXTERNAL_REQ_TYPE, string>> Requests = new List<KeyValuePair<eEXTERNAL_REQ_TYPE, string>>();
	/// <summary>What billing answers; false (unpaid) unless a test sets it.</summary>
	public bool Paid;

	public void SendRequest(eEXTERNAL_REQ_TYPE requestType, string requestedId, ExternalCallBack callBack)
	{
		Console.WriteLine(("host: " + requestType + " " + requestedId).TrimEnd());
		Requests.Add(new KeyValuePair<eEXTERNAL_REQ_TYPE, string>(requestType, requestedId));
		if (callBack == null)
		{
			return;
		}
		bool billing = requestType == eEXTERNAL_REQ_TYPE.InAppConsumable || requestType == eEXTERNAL_REQ_TYPE.InAppNonConsumable;
		bool success = billing ? Paid : requestType != eEXTERNAL_REQ_TYPE.SignIn;
		callBack(requestType, requestedId, success ? "true" : "false");
	}
}
