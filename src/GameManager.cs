/*
 * Runs the round for the playable animal. It subscribes to the EventManager events in Start,
 * resets the animal, counters, camera and health on game start, toggles the joystick and physics
 * on pause and resume, and on game over loads the game-over screen and reports the score. Other
 * code calls in through the static instance to add score, report objectives and health changes,
 * play animations by index and swap the goat for a wolf. The wolf swap shares state with
 * InputManager: _PreviousObject holds the original animal while the wolf is active, and GameStart
 * uses it to swap back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public ScreenManager _screenManager;
	public ScreenManager _subscreenmanager;
	public GameObject _GoatPrefab;
	public GameObject _WolfPrefab;
	public GameObject _MainCamera;
	public GameObject _FrontCamera;
	public GameObject _PopUpPrefab;
	public GameObject _Forest;
	public GameObject _City;
	public GameObject _Stadium;
	/// <summary>
	/// Assigned in Awake; if several GameManagers wake, the last one to do so is kept.
	/// </summary>
	public static GameManager instance;
	/// <summary>
	/// The animal currently being controlled; ChangeAnimalType replaces it with the wolf and
	/// GameStart restores it.
	/// </summary>
	public GameObject _AnimalObj;
	public GameObject _joyesTick;
	public eEnvironMentType _eEnvironmentType;
	/// <summary>
	/// Captured in Start from the animal's initial pose and reused on every GameStart to put the
	/// animal back.
	/// </summary>
	private Vector3 mvAnimalStartPosition;
	private Vector3 mvAnimalStartAngel;
	public int _Score;
	public int _NoofPlayerHitted;
	public int _NoOfHittedCheerLeader;
	public int NoOfBecomeWolfHittedCheerLeader;
	public int _NoOfHiddenObjectFind;
	public int _NoOfgoal;
	public int _NoOfHitPpl;
	public int _NoofHitGoat;
	public int _NoOfHitTyre;
	public int _NoOfHitVlc;
	public int _NoofPlayerHittedObjective;
	public int _ScoreObjective;
	public int _NoOfGoalObjective;
	public int _NoOfHitCheerLeaderObjective;
	public int _NoOfFindHiddenObjectObjective;
	public int _NoOfBecomeWolfHit7CheerLeaderObjective;
	public int _NoOfHitPplObjective;
	public int _NoOfhitGoatObjective;
	public int _NoOfhitVlcObjective;
	public int _NoOfHitTyreObjective;
	public int _CityScoreObjective;
	private GameObject mgPopUpObject;
	public GameObject _LeftJoysticBg;
	public GameObject _LeftJoystick;
	public GameObject _RightJoystick;
	public int _GameOverCount;
	public bool _IsFirstTime;
	public int _OtherAnimalTime;
	/// <summary>
	/// Health as a fraction, reset to 1 on GameStart; UpdateHealth adds to it and triggers death at
	/// 0 or below.
	/// </summary>
	private float mAnimalHelthPerCentage;
	/// <summary>
	/// The spawned wolf, destroyed on the next GameStart.
	/// </summary>
	private GameObject mWolf;

	public GameManager()
	{
	}

	private void Awake()
	{
		GameManager.instance = this;
		// Requests 60 frames per second for the whole application.
		Application.targetFrameRate = 60;
	}

	private void Start()
	{
		EventManager.GameStart += new EventManager.GameEvent(this.GameStart);
		EventManager.Home += new EventManager.GameEvent(this.Home);
		EventManager.GameOver += new EventManager.GameEvent(this.GameOver);
		EventManager.Pause += new EventManager.GameEvent(this.GamePause);
		EventManager.Resume += new EventManager.GameEvent(this.GameResume);
		// Start must run before the first GameStart event, because the saved pose is only captured
		// here.
		this.mvAnimalStartPosition = this._AnimalObj.transform.position;
		this.mvAnimalStartAngel = this._AnimalObj.transform.eulerAngles;
	}

	private void Update()
	{
	}

	private void GameStart()
	{
		// Turns physics back on, which GamePause turns off through isKinematic.
		this._AnimalObj.rigidbody.isKinematic = false;
		// A non-null _PreviousObject means the player is still a wolf from ChangeAnimalType, so
		// the original animal is reset, made current again in both managers, and the camera moves
		// back onto it.
		if (InputManager.instance._PreviousObject != null)
		{
			InputManager.instance._PreviousObject.rigidbody.velocity = Vector3.zero;
			InputManager.instance._PreviousObject.position = this.mvAnimalStartPosition;
			InputManager.instance._PreviousObject.eulerAngles = this.mvAnimalStartAngel;
			this._AnimalObj = InputManager.instance._PreviousObject.gameObject;
			InputManager.instance._AnimalObj = InputManager.instance._PreviousObject;
			InputManager.instance._MainCamera.transform.parent = this._AnimalObj.transform;
			ObJectHandler.instance.DestoryTruck();
			InputManager.instance._PreviousObject = null;
		}
		// The camera is reset to the same fixed local offset under the animal that
		// ChangeAnimalType uses for the wolf.
		InputManager.instance._MainCamera.transform.localPosition = new Vector3(0f, 1.41f, -3.11f);
		InputManager.instance._MainCamera.transform.localEulerAngles = Vector3.zero;
		this._AnimalObj.transform.position = this.mvAnimalStartPosition;
		this._AnimalObj.transform.eulerAngles = this.mvAnimalStartAngel;
		// This also reactivates the original animal, which ChangeAnimalType had deactivated.
		this._AnimalObj.SetActive(true);
		this._joyesTick.SetActive(true);
		// Only these counters are zeroed here; the objective targets keep the values they were
		// given.
		this._NoofPlayerHitted = 0;
		this._Score = 0;
		this._NoOfHittedCheerLeader = 0;
		this._NoOfHiddenObjectFind = 0;
		this.NoOfBecomeWolfHittedCheerLeader = 0;
		this._NoOfgoal = 0;
		this._NoOfHitTyre = 0;
		this._NoOfHitVlc = 0;
		this._NoofHitGoat = 0;
		// Index 0 plays idle unless InputManager's status is die.
		this.PlayGoatAnimation((int)eGoatAnimation.IDLE);
		AudioManager.instance.GoatStartSoundEvent();
		ObJectHandler.instance.DestoryTruck();
		this.mAnimalHelthPerCentage = 1f;
		// Destroys the wolf from a previous round once control is back on the original animal.
		if (this.mWolf != null)
		{
			UnityEngine.Object.Destroy(this.mWolf);
		}
	}

	private void Home()
	{
		// Hides the animal, every environment and the joystick; SelectEnvironMent shows one
		// environment again.
		this._AnimalObj.SetActive(false);
		this._Forest.SetActive(false);
		this._City.SetActive(false);
		this._Stadium.SetActive(false);
		this._joyesTick.SetActive(false);
	}

	private void GameOver()
	{
		// GuiManager's screen state is updated before the screen loads; the final score is sent to
		// the external interface as a string.
		GuiManager.instance._eScreen = eScreen.GameOver;
		this._screenManager.LoadScreen("GameOver");
		this._joyesTick.SetActive(false);
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score, this._Score.ToString(), null);
	}

	private void GamePause()
	{
		// Making the body kinematic stops physics from moving the animal while paused; GameResume
		// undoes both steps.
		this._joyesTick.SetActive(false);
		this._AnimalObj.rigidbody.isKinematic = true;
	}

	private void GameResume()
	{
		this._joyesTick.SetActive(true);
		this._AnimalObj.rigidbody.isKinematic = false;
	}

	/// <summary>
	/// Plays an animation by index, and the clip chosen differs between goat and wolf; indices 4,
	/// 5, 6 and 9 do nothing, and any animal type other than goat or wolf returns at once.
	/// </summary>
	public void PlayGoatAnimation(int index)
	{
		if (this._AnimalObj.GetComponent<AnimalHandler>()._eAnimalType != eAnimalType.GOAT && this._AnimalObj.GetComponent<AnimalHandler>()._eAnimalType != eAnimalType.WOLF)
		{
			return;
		}
		switch (index)
		{
		case 0:
			// When the player is already dead, an idle request runs the death case instead.
			if (InputManager.instance._ePlayerStatus != ePlayerStatus.die)
			{
				if (this._AnimalObj.GetComponent<AnimalHandler>()._eAnimalType == eAnimalType.GOAT)
				{
					this._AnimalObj.animation.Play("Take 001");
				}
				if (this._AnimalObj.GetComponent<AnimalHandler>()._eAnimalType == eAnimalType.WOLF)
				{
					this._AnimalObj.animation.Play("idleNormal");
				}
			}
			else
			{
				this.PlayGoatAnimation(3);
			}
			break;
		case 1:
			if (this._AnimalObj.GetComponent<AnimalHandler>()._eAnimalType == eAnimalType.GOAT)
			{
				this._AnimalObj.animation.Play("angry1");
			}
			if (this._AnimalObj.GetComponent<AnimalHandler>()._eAnimalType == eAnimalType.WOLF)
			{
				this._AnimalObj.animation.Play("runBite");
			}
			break;
		case 2:
			if (this._AnimalObj.GetComponent<AnimalHandler>()._eAnimalType == eAnimalType.GOAT)
			{
				this._AnimalObj.animation.Play("angry2");
			}
			if (this._AnimalObj.GetComponent<AnimalHandler>()._eAnimalType == eAnimalType.WOLF)
			{
				this._AnimalObj.animation.Play("runBite");
			}
			break;
		// Death handling. With _PreviousObject set and a wolf as the current animal, the wolf
		// plays its death clip and GameOverCall ends the round later. With _PreviousObject set and
		// any other animal, the round ends immediately. Without _PreviousObject, the current
		// animal plays death and goes through GameOverCall.
		case 3:
			if (InputManager.instance._PreviousObject != null)
			{
				if (this._AnimalObj.GetComponent<AnimalHandler>()._eAnimalType == eAnimalType.WOLF)
				{
					this._AnimalObj.animation.CrossFade("death");
					// The delay passed is the length of animation.clip, which GameOverCall divides
					// by 3.
					base.StartCoroutine(this.GameOverCall(this._AnimalObj.animation.clip.length));
				}
				else
				{
					InputManager.instance._ePlayerStatus = ePlayerStatus.die;
					EventManager.GameOverTrigger();
				}
			}
			else
			{
				this._AnimalObj.animation.CrossFade("death");
				base.StartCoroutine(this.GameOverCall(this._AnimalObj.animation.clip.length));
			}
			break;
		case 4:
			break;
		case 5:
			break;
		case 6:
			break;
		case 7:
			// Attack. After a quarter of animation.clip's length, WaitForLenth switches back to
			// running if the player is still running then; for a 1.2 s clip that is 0.3 s.
			if (this._AnimalObj.GetComponent<AnimalHandler>()._eAnimalType == eAnimalType.GOAT)
			{
				this._AnimalObj.animation.CrossFade("ramAttack");
			}
			if (this._AnimalObj.GetComponent<AnimalHandler>()._eAnimalType == eAnimalType.WOLF)
			{
				this._AnimalObj.animation.Play("runBite");
			}
			base.StartCoroutine(this.WaitForLenth(this._AnimalObj.animation.clip.length / 4f));
			break;
		case 8:
			// The same clip name is used for goat and wolf.
			this._AnimalObj.animation.CrossFade("run");
			break;
		case 9:
			break;
		case 10:
			// Stops every animation on the animal.
			this._AnimalObj.GetComponent<Animation>().Stop();
			break;
		}
	}

	/// <summary>
	/// Stores the choice, which CalculateScore reads, and activates only the matching environment;
	/// any other value leaves the environments unchanged.
	/// </summary>
	public void SelectEnvironMent(eEnvironMentType peEnvironMent)
	{
		this._eEnvironmentType = peEnvironMent;
		switch (this._eEnvironmentType)
		{
		case eEnvironMentType.FOREST:
			this._Forest.SetActive(true);
			this._City.SetActive(false);
			this._Stadium.SetActive(false);
			break;
		case eEnvironMentType.CITY:
			this._Forest.SetActive(false);
			this._City.SetActive(true);
			this._Stadium.SetActive(false);
			break;
		case eEnvironMentType.STADIUM:
			this._Stadium.SetActive(true);
			this._City.SetActive(false);
			this._Forest.SetActive(false);
			break;
		}
	}

	/// <summary>
	/// Each objective is stored as a PlayerPrefs flag under its own key. Only the first completion,
	/// while the flag is still 0, plays the sound and shows the popup; later calls do nothing
	/// because the flag persists between sessions.
	/// </summary>
	public void ObjectiveCompleted(eObjectiveType peObjectiveType)
	{
		Debug.Log(peObjectiveType + " Completed");
		switch (peObjectiveType)
		{
		case eObjectiveType.BecomeWolfHit7CheerLeader:
			if (PlayerPrefs.GetInt("BecomeWolfHit7CheerLeader") == 0)
			{
				PlayerPrefs.SetInt("BecomeWolfHit7CheerLeader", 1);
				AudioManager.instance.ObjectiveCompltdSoundEvent();
				PopupManger.instance.CreatePopUp(PopUpType.MsgPopUp, "One of Six\nObjective Completed:");
			}
			break;
		case eObjectiveType.find3HideenObject:
			if (PlayerPrefs.GetInt("find3HideenObject") == 0)
			{
				PlayerPrefs.SetInt("find3HideenObject", 1);
				AudioManager.instance.ObjectiveCompltdSoundEvent();
				PopupManger.instance.CreatePopUp(PopUpType.MsgPopUp, "One of Six\nObjective Completed:");
			}
			break;
		case eObjectiveType.goal:
			if (PlayerPrefs.GetInt("goal") == 0)
			{
				PlayerPrefs.SetInt("goal", 1);
				AudioManager.instance.ObjectiveCompltdSoundEvent();
				PopupManger.instance.CreatePopUp(PopUpType.MsgPopUp, "One of Six\nObjective Completed:");
			}
			break;
		case eObjectiveType.hit5cheerLeader:
			if (PlayerPrefs.GetInt("hit5cheerLeader") == 0)
			{
				PlayerPrefs.SetInt("hit5cheerLeader", 1);
				AudioManager.instance.ObjectiveCompltdSoundEvent();
				PopupManger.instance.CreatePopUp(PopUpType.MsgPopUp, "One of Six\nObjective Completed:");
			}
			break;
		case eObjectiveType.hit7player:
			if (PlayerPrefs.GetInt("hit7player") == 0)
			{
				PlayerPrefs.SetInt("hit7player", 1);
				AudioManager.instance.ObjectiveCompltdSoundEvent();
				PopupManger.instance.CreatePopUp(PopUpType.MsgPopUp, "One of Six\nObjective Completed:");
			}
			break;
		case eObjectiveType.score5000:
			if (PlayerPrefs.GetInt("score5000") == 0)
			{
				PlayerPrefs.SetInt("score5000", 1);
				AudioManager.instance.ObjectiveCompltdSoundEvent();
				PopupManger.instance.CreatePopUp(PopUpType.MsgPopUp, "One of Six\nObjective Completed:");
			}
			break;
		case eObjectiveType.Hit30Ppl:
			if (PlayerPrefs.GetInt("Hit30Ppl") == 0)
			{
				PlayerPrefs.SetInt("Hit30Ppl", 1);
				AudioManager.instance.ObjectiveCompltdSoundEvent();
				PopupManger.instance.CreatePopUp(PopUpType.MsgPopUp, "One of Six\nObjective Completed:");
			}
			break;
		case eObjectiveType.Score10000:
			if (PlayerPrefs.GetInt("Score10000") == 0)
			{
				PlayerPrefs.SetInt("Score10000", 1);
				AudioManager.instance.ObjectiveCompltdSoundEvent();
				PopupManger.instance.CreatePopUp(PopUpType.MsgPopUp, "One of Six\nObjective Completed:");
			}
			break;
		case eObjectiveType.FindGoatObject:
			if (PlayerPrefs.GetInt("FindGoatObject") == 0)
			{
				PlayerPrefs.SetInt("FindGoatObject", 1);
				AudioManager.instance.ObjectiveCompltdSoundEvent();
				PopupManger.instance.CreatePopUp(PopUpType.MsgPopUp, "One of Six\nObjective Completed:");
			}
			break;
		case eObjectiveType.FindTyre:
			if (PlayerPrefs.GetInt("FindTyre") == 0)
			{
				PlayerPrefs.SetInt("FindTyre", 1);
				AudioManager.instance.ObjectiveCompltdSoundEvent();
				PopupManger.instance.CreatePopUp(PopUpType.MsgPopUp, "One of Six\nObjective Completed:");
			}
			break;
		case eObjectiveType.FindVlc:
			if (PlayerPrefs.GetInt("FindVlc") == 0)
			{
				PlayerPrefs.SetInt("FindVlc", 1);
				AudioManager.instance.ObjectiveCompltdSoundEvent();
				PopupManger.instance.CreatePopUp(PopUpType.MsgPopUp, "One of Six\nObjective Completed:");
			}
			break;
		case eObjectiveType.PlayCar:
			if (PlayerPrefs.GetInt("PlayCar") == 0)
			{
				PlayerPrefs.SetInt("PlayCar", 1);
				AudioManager.instance.ObjectiveCompltdSoundEvent();
				PopupManger.instance.CreatePopUp(PopUpType.MsgPopUp, "One of Six\nObjective Completed:");
			}
			break;
		case eObjectiveType.FindWolfinStadium:
			if (PlayerPrefs.GetInt("FindWolfinStadium") == 0)
			{
				PlayerPrefs.SetInt("FindWolfinStadium", 1);
				AudioManager.instance.ObjectiveCompltdSoundEvent();
				PopupManger.instance.CreatePopUp(PopUpType.MsgPopUp, "One of Six\nObjective Completed:");
			}
			break;
		case eObjectiveType.FindWolfInCity:
			if (PlayerPrefs.GetInt("FindWolfInCity") == 0)
			{
				PlayerPrefs.SetInt("FindWolfInCity", 1);
				AudioManager.instance.ObjectiveCompltdSoundEvent();
				PopupManger.instance.CreatePopUp(PopUpType.MsgPopUp, "One of Six\nObjective Completed:");
			}
			break;
		}
	}

	/// <summary>
	/// Adds to the running score, checks the score objectives for the current environment, then
	/// refreshes the on-screen text; the forest has no score checks. Example: in the city with
	/// _CityScoreObjective at 10000, a score of 9800 plus 300 gives 10100 and completes Score10000,
	/// and reaching 25000 also sends achievement 2.
	/// </summary>
	public void CalculateScore(int pscore)
	{
		this._Score += pscore;
		switch (this._eEnvironmentType)
		{
		case eEnvironMentType.STADIUM:
			if (this._Score >= this._ScoreObjective)
			{
				this.ObjectiveCompleted(eObjectiveType.score5000);
			}
			if (this._Score >= 25000)
			{
				this.UpdateAchievements(3);
			}
			break;
		case eEnvironMentType.CITY:
			if (this._Score >= this._CityScoreObjective)
			{
				this.ObjectiveCompleted(eObjectiveType.Score10000);
			}
			if (this._Score >= 25000)
			{
				this.UpdateAchievements(2);
			}
			break;
		}
		GamePlayScreenItemManger.instance.UpdateText();
	}

	/// <summary>
	/// Only WOLF is handled. A wolf is spawned at the current animal's position and rotation, the
	/// old animal is kept in _PreviousObject and deactivated, control and camera move to the wolf,
	/// and InputManager's timer starts from Time.time. GameStart undoes the swap.
	/// </summary>
	public void ChangeAnimalType(eAnimalType _eAnimalType)
	{
		switch (_eAnimalType)
		{
		case eAnimalType.WOLF:
		{
			this.mWolf = UnityEngine.Object.Instantiate(this._WolfPrefab) as GameObject;
			this.mWolf.transform.position = this._AnimalObj.transform.position;
			this.mWolf.transform.eulerAngles = this._AnimalObj.transform.eulerAngles;
			InputManager.instance._PreviousObject = InputManager.instance._AnimalObj;
			GameManager.instance._AnimalObj = this.mWolf;
			InputManager.instance._AnimalObj = this.mWolf.transform;
			InputManager.instance._PreviousObject.gameObject.SetActive(false);
			InputManager.instance._MainCamera.transform.parent = null;
			InputManager.instance._MainCamera.transform.parent = this.mWolf.transform;
			InputManager.instance._MainCamera.transform.localPosition = new Vector3(0f, 1.41f, -3.11f);
			InputManager.instance._MainCamera.transform.localEulerAngles = Vector3.zero;
			InputManager.instance._isTimeStart = true;
			InputManager.instance._StartTime = Time.time;
			this.PlayGoatAnimation((int)eGoatAnimation.RUNNING);
			break;
		}
		}
	}

	/// <summary>
	/// Runs after an attack and returns to the running clip only if the player status is still
	/// running when the wait ends.
	/// </summary>
	public IEnumerator WaitForLenth(float pfAwitingTime)
	{
		yield return new WaitForSeconds(pfAwitingTime);
		if (InputManager.instance._ePlayerStatus == ePlayerStatus.running)
		{
			this.PlayGoatAnimation((int)eGoatAnimation.RUNNING);
		}
		yield break;
	}

	/// <summary>
	/// The player is marked dead at once, so idle requests during the wait run the death case
	/// instead. The game-over event fires after a third of the given time; for example, a 1.5 s
	/// clip gives a 0.5 s wait.
	/// </summary>
	public IEnumerator GameOverCall(float pfAwitingTime)
	{
		AudioManager.instance.GoatDiengSoundEvent();
		InputManager.instance._ePlayerStatus = ePlayerStatus.die;
		yield return new WaitForSeconds(pfAwitingTime / 3f);
		EventManager.GameOverTrigger();
		AudioManager.instance.GameOverSSoundEvent();
		yield break;
	}

	/// <summary>
	/// Handles a reply from the external interface. The loading screen is always stopped first, and
	/// a result of "false" ends handling. Otherwise, consumable purchases, the non-consumable with
	/// ID 1 and rating replies each send an analytics event.
	/// </summary>
	public void Receiver(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result)
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.StopLoadingScreen, string.Empty, null);
		if (result == "false")
		{
			return;
		}
		if (requestType == eEXTERNAL_REQ_TYPE.InAppConsumable)
		{
			// Logs a general purchase event with the screen manager's userdata, then one named for
			// the product ID; IDs outside 1 to 6 only get the general event.
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "InAppPurchase" + this._screenManager.userdata, null);
			switch (requestedID)
			{
			case "1":
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop1000TicketPurchaseSuccessfull", null);
				break;
			case "2":
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop4500TicketPurchaseSuccessfull", null);
				break;
			case "3":
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop7500TicketPurchaseSuccessfull", null);
				break;
			case "4":
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop18000TicketPurchaseSuccessfull", null);
				break;
			case "5":
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop40000TicketPurchaseSuccessfull", null);
				break;
			case "6":
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop30000CoinPurchaseSuccessfull", null);
				break;
			}
		}
		else if (requestType == eEXTERNAL_REQ_TYPE.InAppNonConsumable)
		{
			switch (requestedID)
			{
			case "1":
				// Persists the ad-removal flag; the home screen button is hidden only if that
				// screen's manager exists at this moment.
				PlayerPrefs.SetInt("ISADSRemoved", 1);
				if (HomeScreenItemManger.instance != null)
				{
					HomeScreenItemManger.instance._RemoveAdsBtn.gameObject.SetActive(false);
				}
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "RemoveAddsDirectPurchaseSuccessful", null);
				break;
			case "2":
				break;
			case "3":
				break;
			}
		}
		else if (requestType == eEXTERNAL_REQ_TYPE.RateApplication)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "RatingProcessed", null);
		}
	}

	/// <summary>
	/// Goat only: shows the front camera briefly in slow motion. WaitForSeconds counts scaled time,
	/// so at timeScale 0.4 the 0.1 s wait lasts about 0.25 s of real time.
	/// </summary>
	public void SwitchCamera()
	{
		if (this._AnimalObj.GetComponent<AnimalHandler>()._eAnimalType == eAnimalType.GOAT)
		{
			this._MainCamera.SetActive(false);
			this._FrontCamera.SetActive(true);
			base.StartCoroutine(this.SwitchToMainCamera(0.1f));
			Time.timeScale = 0.4f;
		}
	}

	public IEnumerator SwitchToMainCamera(float pfWaitingTime)
	{
		yield return new WaitForSeconds(pfWaitingTime);
		this._MainCamera.SetActive(true);
		this._FrontCamera.SetActive(false);
		// Restores normal time, which SwitchCamera slowed.
		Time.timeScale = 1f;
		yield break;
	}

	/// <summary>
	/// Sends the achievement ID as a string; only indices 1 to 5 send anything.
	/// </summary>
	public void UpdateAchievements(int piIndex)
	{
		switch (piIndex)
		{
		case 1:
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, "1", null);
			break;
		case 2:
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, "2", null);
			break;
		case 3:
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, "3", null);
			break;
		case 4:
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, "4", null);
			break;
		case 5:
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, "5", null);
			break;
		}
	}

	/// <summary>
	/// Adds a signed change to health, rescales the animal while health is 0 or above, and plays
	/// death at 0 or below. Example: from 1, four changes of -0.25 reach 0, which both scales to 0
	/// and triggers death.
	/// </summary>
	public void UpdateHealth(float updatePercentage)
	{
		this.mAnimalHelthPerCentage += updatePercentage;
		if (ChangeScale.instance != null && this.mAnimalHelthPerCentage >= 0f)
		{
			ChangeScale.instance.ChangeScaling(this.mAnimalHelthPerCentage);
		}
		if (this.mAnimalHelthPerCentage <= 0f)
		{
			this.PlayGoatAnimation(3);
		}
	}
}
