/*
 * Checks pause, ads, purchases, analytics, pop-ups and effects through the requests sent to
 * ExternalInterfaceHandler and through what is on screen. Requests turns each request into "key
 * value" text, and StartLevel or a direct load of scene 0 sets up the screen each test needs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : GameTest
{
	static string[] Requests()
	{
		// Trim drops the trailing space when a request has an empty value, so such a request reads
		// as its key alone.
		return ExternalInterfaceHandler.Instance.Requests.Select(r => (r.Key + " " + r.Value).Trim()).ToArray();
	}

	[Fact]
	public void PauseFreezesTheGoatUntilResumeAndTheBackKeyTogglesIt()
	{
		StartLevel("1_Stadium");
		Do("hold Vertical 1", "wait 0.5", "click 1_Pause");
		Assert.Contains("Show_Banner_Top_Ads", Requests());
		Vector3 frozen = Goat.transform.position;
		// While paused, neither jump nor turn input may move or rotate the goat.
		Do("press space", "hold Horizontal 1", "wait 1");
		Assert.Equal(frozen, Goat.transform.position);
		Assert.Equal(0, Goat.transform.eulerAngles.y);
		Do("hold Horizontal 0", "click 1_Resume", "wait 0.5");
		Assert.True(Goat.transform.position.z > frozen.z + 1);
		// Escape opens the pause screen when playing and closes it when paused.
		Do("press escape", "wait 0.5");
		Assert.Single(Named("1_Resume"));
		Do("press escape", "wait 0.5");
		Assert.Single(Named("1_Pause"));
		Assert.True(InputManager.instance.enabled);
		Do("click 1_Pause", "click 1_Retry");
		Assert.Equal("Show_FullScreen_Ads 2", Requests().Last());
	}

	[Fact]
	public void RemoveAdsStaysWhileBillingAnswersUnpaid()
	{
		StartLevel("1_City");
		Do("click 1_Pause", "click 1_Home", "wait 0.5", "click 1_RemoveAds");
		// The handler created for each test leaves Paid false, so billing answers unpaid and only
		// the last two requests are checked.
		Assert.Equal(new[] { "InAppNonConsumable 1", "StopLoadingScreen" }, Requests().Skip(Requests().Length - 2));
		Assert.Equal(0, PlayerPrefs.GetInt("ISADSRemoved"));
		Assert.Single(Named("1_RemoveAds"));
	}

	[Fact]
	public void PaidRemoveAdsIsSavedAndHidesTheButtonFromThenOn()
	{
		// Set after the base constructor has made the handler and before the level starts, so this
		// purchase answers paid.
		ExternalInterfaceHandler.Instance.Paid = true;
		StartLevel("1_City");
		Do("click 1_Pause", "click 1_Home", "wait 0.5", "click 1_RemoveAds");
		Assert.Equal(1, PlayerPrefs.GetInt("ISADSRemoved"));
		Assert.Empty(Named("1_RemoveAds"));
		Assert.Equal("Send_Flurry RemoveAddsDirectPurchaseSuccessful", Requests().Last());
		Do("click 1_City", "wait 0.5", "click 1_Pause", "click 1_Home", "wait 0.5");
		Assert.Empty(Named("1_RemoveAds"));
		Assert.Single(Named("1_City"));
	}

	[Fact]
	public void ConsumablesAndRatingSendTheirAnalyticsEvents()
	{
		StartLevel("1_City");
		GameManager.instance._screenManager.userdata = "Shop";
		for (int id = 1; id <= 7; id++)
		{
			GameManager.instance.Receiver(eEXTERNAL_REQ_TYPE.InAppConsumable, id.ToString(), "true");
		}
		GameManager.instance.Receiver(eEXTERNAL_REQ_TYPE.RateApplication, "", "true");
		GameManager.instance.Receiver(eEXTERNAL_REQ_TYPE.RateApplication, "", "false");
		string[] events = Requests().Where(r => r.StartsWith("Send_Flurry")).ToArray();
		// Seven purchases and two rating answers give 14 events: one "InAppPurchaseShop" for each
		// purchase, six item names and one "RatingProcessed", whose second answer adds no event.
		Assert.Equal(14, events.Length);
		Assert.Equal(7, events.Count(e => e == "Send_Flurry InAppPurchaseShop"));
		Assert.Equal(new[] { "shop1000TicketPurchaseSuccessfull", "shop4500TicketPurchaseSuccessfull", "shop7500TicketPurchaseSuccessfull",
			"shop18000TicketPurchaseSuccessfull", "shop40000TicketPurchaseSuccessfull", "shop30000CoinPurchaseSuccessfull", "RatingProcessed" },
			events.Where(e => e != "Send_Flurry InAppPurchaseShop").Select(e => e.Substring(12)));
	}

	[Fact]
	public void PopUpsShowLeaveAndAreTakenOffTheList()
	{
		StartLevel("1_Stadium");
		PopupManger popups = PopupManger.instance;
		popups.CreatePopUp(PopUpType.ObjectiveCopltd, "objective text");
		Do("wait 0.1");
		Assert.Contains("objective text", OnScreen.Texts());
		Assert.Single(popups.mlistcurrentPopUps);
		// The pop-up is still shown at 3.0 s after it was made and has been removed by 3.1 s.
		Do("wait 2.9");
		Assert.Contains("objective text", OnScreen.Texts());
		Do("wait 0.1");
		Assert.Empty(popups.mlistcurrentPopUps);
		Assert.DoesNotContain("objective text", OnScreen.Texts());

		popups.CreatePopUp(PopUpType.MsgPopUp, "hidden");
		Do("wait 0.1");
		popups.HidePopUp();
		// Hiding moves the pop-up's single child to the "Hide" layer, and showing puts it back on
		// layer 0.
		Assert.Equal(LayerMask.NameToLayer("Hide"), popups.mlistcurrentPopUps[0].transform.Cast<Transform>().Single().gameObject.layer);
		popups.ShowPopUp();
		Assert.Equal(0, popups.mlistcurrentPopUps[0].transform.Cast<Transform>().Single().gameObject.layer);
		GameObject listed = popups.mlistcurrentPopUps[0];
		popups.CleareList();
		Do("wait 0.1");
		Assert.Empty(popups.mlistcurrentPopUps);
		Assert.True(listed == null);

		popups.EnableInput(false);
		Do("click 1_Pause");
		Assert.Empty(Named("1_Resume"));
		popups.EnableInput(true);
		Do("click 1_Pause");
		Assert.Single(Named("1_Resume"));
	}

	[Fact]
	public void EffectsScrollFitTheSplashCameraAndParticlesAppearWhereTheyArePutAndGo()
	{
		Application.LoadLevel(0);
		Engine.Step();
		Do("wait 0.1");
		// The expected size fits ten units across the screen: a 800 × 480 screen gives 10 / 2 ×
		// 480 / 800 = 3.
		Assert.Equal(10f / 2 * Screen.height / Screen.width, Camera.main.orthographicSize);
		OffSetManager scroll = Named("Board")[0].GetComponent<OffSetManager>();
		float offset = scroll._mMyMaterial.mainTextureOffset.x;
		Do("wait 0.5");
		// 0.3 in 0.5 s is a scroll of 0.6 per second; after 1.2 s more the offset is expected to
		// be back below that value.
		Assert.Equal(offset + 0.3f, scroll._mMyMaterial.mainTextureOffset.x, 3);
		Do("wait 1.2");
		Assert.True(scroll._mMyMaterial.mainTextureOffset.x < offset + 0.3f);

		StartLevel("1_Stadium");
		Transform camera = GameManager.instance._MainCamera.transform;
		ParticleManager.instance.CreateParticle(geParticleType.goal, new Vector3(0, 1, 10));
		ParticleManager.instance.CreateParticle(geParticleType.celebration, Vector3.zero);
		// The goal particle is expected two units nearer on z than the point given.
		Assert.Equal(new Vector3(0, 1, 8), Named("GoalParticle(Clone)").Single().transform.position);
		// The celebration particle is placed ten units in front of the main camera, not at the
		// point passed in.
		Assert.Equal(camera.position + camera.forward * 10, Named("CelebrationParticle(Clone)").Single().transform.position);
		AutoDestruct fading = Named("GoalParticle(Clone)").Single().GetComponent<AutoDestruct>();
		fading.isAlpha = true;
		Do("wait 0.5");
		// With isAlpha set, half the fade time leaves alpha near 0.5, checked to one decimal.
		Assert.Equal(0.5f, fading.renderer.material.color.a, 1);
		Do("wait 0.6");
		Assert.Empty(Named("GoalParticle(Clone)"));
		Assert.Empty(Named("CelebrationParticle(Clone)"));
	}
}
