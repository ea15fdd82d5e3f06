/*
 * Handles the physics contacts of the controlled animal. OnCollisionEnter covers landing on the
 * ground, wall damage and scoring hits on tagged objects. OnTriggerEnter covers boarding a truck,
 * turning into a wolf and collecting other animals. Each hit first checks the target's Obstacle
 * status, then updates counters and objectives on GameManager, shows a score popup through
 * PopupManger and registers the object with ObJectHandler, whose respawn coroutines are started
 * from here. _eAnimalType chooses which hit rules apply. DieAnimation tips knocked-down characters
 * over, and ChangeCollideCondition re-arms wall damage after a delay.
 */
using UnityEngine;
using System.Collections;

public class AnimalHandler : MonoBehaviour
{
	# region Attribute
	/// <summary>
	/// Set true by the first contact with a collider tagged ground. Nothing in this class sets it
	/// back to false, so the landing response runs once unless other code clears the flag.
	/// </summary>
	public bool mbIsGroundCollide = false;
	/// <summary>
	/// Awake assigns this instance, so when several handlers exist the last one awakened is the one
	/// other code reaches.
	/// </summary>
	public static AnimalHandler instance;
	/// <summary>
	/// Goat and car use the full scoring branch below. Wolf uses that branch for everything except
	/// cheerleaders, which go to the separate wolf branch.
	/// </summary>
	public eAnimalType _eAnimalType;
	/// <summary>
	/// crate, barrel and coinCrate each become 1 when an object of that kind is hit. The
	/// hidden-object objective needs all three at 1 as well as the shared count.
	/// </summary>
	public int crate;
	public int barrel = 0;
	public int coinCrate = 0;
	/// <summary>
	/// True while wall damage is on cooldown; ChangeCollideCondition clears it after the delay.
	/// </summary>
	public bool isCollide = false;
	#endregion
	
	#region Unity_Function
	void Awake()
	{
		instance = this;
	}
	
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
	#endregion
	
	#region Collision_Function
	void OnCollisionEnter(Collision colision)
	{
		// On the first ground contact the upward force is turned off through InputManager, and the
		// goat idle animation is played only if the player status is idle.
		if(mbIsGroundCollide == false &&  colision.collider.tag == "ground")
		{
			mbIsGroundCollide = true;
			InputManager.instance.ChangeUpwarDForceCondition(false);
			
			if(InputManager.instance._ePlayerStatus == ePlayerStatus.idle)
			{
				GameManager.instance.PlayGoatAnimation((int)eGoatAnimation.IDLE);
			}
		}
		
		// This check matches the collider's name, while the damage check further down matches its
		// tag.
		if(colision.collider.name == "wall")
		{
			InputManager.instance.mbIsCooldeWall = true;
		}
		
		// A wolf's cheerleader hits go to the wolf branch below.
		if(_eAnimalType  == eAnimalType.GOAT || _eAnimalType == eAnimalType.CAR || (_eAnimalType == eAnimalType.WOLF && colision.collider.tag != "cheerLeader"))
		{
			// Each damaging wall contact costs 0.25 health and then blocks further damage for one
			// second. For example, three wall contacts within half a second cost 0.25 in total.
			if(colision.collider.tag == "wall" && isCollide == false)
			{
				GameManager.instance.UpdateHealth(-0.25f);
				isCollide = true;
				StartCoroutine(ChangeCollideCondition(1));
			}
		
			// Every hit branch needs an Obstacle component on the collider that is nothitted. It then
			// sets the status to hitted, so each object scores at most once until its status
			// changes back.
			if(colision.collider.tag == "player" && colision.collider.gameObject.GetComponent<Obstacle>()._eObstacleStatus == eObstacleStatus.nothitted)
			{
				AudioManager.instance.GoatHittingSoundEvent();
				colision.collider.gameObject.GetComponent<Obstacle>()._eObstacleStatus = eObstacleStatus.hitted;
				// Unfreezing rotation and disabling PlayerMoveMent stop the character following
				// its path and let physics tumble it.
				colision.collider.rigidbody.freezeRotation = false;
				colision.collider.gameObject.animation.Play("idle");
				colision.collider.gameObject.GetComponent<PlayerMoveMent>().enabled = false;
				GameManager.instance._NoofPlayerHitted++;
				PopupManger.instance.CreatePopUp(PopUpType.ScoreIncreasor,"300");
				ObJectHandler.instance.AddHittedPlayer(colision.collider.gameObject);
				// Because the test is >=, the objective call repeats on this hit and on every
				// later one. Achievement 4 fires only on exactly the 50th hit.
				if(GameManager.instance._NoofPlayerHitted >= GameManager.instance._NoofPlayerHittedObjective)
				{
					GameManager.instance.ObjectiveCompleted(eObjectiveType.hit7player);
				}
				
				if(GameManager.instance._NoofPlayerHitted == 50)
				{
					GameManager.instance.UpdateAchievements(4);
				}
				
				DieAnimation(colision.collider.gameObject);
				GameManager.instance.SwitchCamera();
				
			}
			
			// Running people get the same knockdown as players but update no counter, objective or
			// achievement.
			if(colision.collider.tag == "RunningPpl" && colision.collider.gameObject.GetComponent<Obstacle>()._eObstacleStatus == eObstacleStatus.nothitted)
			{
				AudioManager.instance.GoatHittingSoundEvent();
				colision.collider.gameObject.GetComponent<Obstacle>()._eObstacleStatus = eObstacleStatus.hitted;
				colision.collider.rigidbody.freezeRotation = false;
				colision.collider.gameObject.animation.Play("idle");
				colision.collider.gameObject.GetComponent<PlayerMoveMent>().enabled = false;
				PopupManger.instance.CreatePopUp(PopUpType.ScoreIncreasor,"300");
				ObJectHandler.instance.AddHittedRunningPPl(colision.collider.gameObject);
				
				DieAnimation(colision.collider.gameObject);
				GameManager.instance.SwitchCamera();
			}
			
			if(colision.collider.tag == "cheerLeader" && colision.collider.gameObject.GetComponent<Obstacle>()._eObstacleStatus == eObstacleStatus.nothitted)
			{
				AudioManager.instance.GoatHittingSoundEvent();
				colision.collider.gameObject.GetComponent<Obstacle>()._eObstacleStatus = eObstacleStatus.hitted;
				// One counter feeds two objectives with their own targets, and achievement 5 fires
				// only at exactly 15.
				GameManager.instance._NoOfHittedCheerLeader++;
				PopupManger.instance.CreatePopUp(PopUpType.ScoreIncreasor,"300");
				// int.Parse requires the cheerleader's name to be integer text. Otherwise it
				// throws here, after the status has already been set to hitted.
				Debug.Log(int.Parse(colision.collider.name));
				ObJectHandler.instance.AddHittedCheerLeader(colision.collider.gameObject);
			
				if(GameManager.instance._NoOfHittedCheerLeader >= GameManager.instance._NoOfHitCheerLeaderObjective)
				{
					GameManager.instance.ObjectiveCompleted(eObjectiveType.hit5cheerLeader);
				}
				
				if(GameManager.instance._NoOfHittedCheerLeader >= GameManager.instance._NoOfBecomeWolfHit7CheerLeaderObjective)
				{
					GameManager.instance.ObjectiveCompleted(eObjectiveType.BecomeWolfHit7CheerLeader);
				}
				
				if(GameManager.instance._NoOfHittedCheerLeader == 15)
				{
					GameManager.instance.UpdateAchievements(5);
				}
				
				
				if(GameManager.instance._NoOfHittedCheerLeader >= GameManager.instance._NoOfHitCheerLeaderObjective)
				{
					colision.collider.gameObject.animation.Play("idle");
				}
				
				// This Stop runs on every cheerleader hit, after the optional idle Play above.
				colision.collider.gameObject.animation.Stop();
				DieAnimation(colision.collider.gameObject);
				GameManager.instance.SwitchCamera();
			}
		
		
			if(colision.collider.tag == "barrel" && colision.collider.gameObject.GetComponent<Obstacle>()._eObstacleStatus == eObstacleStatus.nothitted)
			{
				AudioManager.instance.GoatHittingSoundEvent();
				colision.collider.gameObject.GetComponent<Obstacle>()._eObstacleStatus = eObstacleStatus.hitted;
				GameManager.instance._NoOfHiddenObjectFind++;
				PopupManger.instance.CreatePopUp(PopUpType.ScoreIncreasor,"100");
				// Trace with an objective of 3: hit barrel, crate, then coinCrate in any order.
				// The third hit sees a count of 3 and all three flags at 1, so the objective
				// completes.
				barrel = 1;
				if(GameManager.instance._NoOfHiddenObjectFind >= GameManager.instance._NoOfFindHiddenObjectObjective && crate == 1 && coinCrate == 1 && barrel ==1)
				{
					GameManager.instance.ObjectiveCompleted(eObjectiveType.find3HideenObject);
				}
				// The coroutine is started on this component, so it runs only while this
				// GameObject stays active.
				StartCoroutine(ObJectHandler.instance.CreateBarrel(10,colision.collider.gameObject));
			}
		
			if(colision.collider.tag == "crate" && colision.collider.gameObject.GetComponent<Obstacle>()._eObstacleStatus == eObstacleStatus.nothitted)
			{
				AudioManager.instance.GoatHittingSoundEvent();
				colision.collider.gameObject.GetComponent<Obstacle>()._eObstacleStatus = eObstacleStatus.hitted;
				GameManager.instance._NoOfHiddenObjectFind++;
				PopupManger.instance.CreatePopUp(PopUpType.ScoreIncreasor,"100");
				crate=1;
				if(GameManager.instance._NoOfHiddenObjectFind >= GameManager.instance._NoOfFindHiddenObjectObjective && crate == 1 && coinCrate == 1 && barrel ==1)
				{
					GameManager.instance.ObjectiveCompleted(eObjectiveType.find3HideenObject);
				}
				StartCoroutine(ObJectHandler.instance.CreateCrate(10,colision.collider.gameObject));
			}
		
			if(colision.collider.tag == "coinCrate" && colision.collider.gameObject.GetComponent<Obstacle>()._eObstacleStatus == eObstacleStatus.nothitted)
			{
				AudioManager.instance.GoatHittingSoundEvent();
				colision.collider.gameObject.GetComponent<Obstacle>()._eObstacleStatus = eObstacleStatus.hitted;
				GameManager.instance._NoOfHiddenObjectFind++;
				PopupManger.instance.CreatePopUp(PopUpType.ScoreIncreasor,"100");
				coinCrate=1;
				if(GameManager.instance._NoOfHiddenObjectFind >= GameManager.instance._NoOfFindHiddenObjectObjective && crate == 1 && coinCrate == 1 && barrel ==1)
				{
					GameManager.instance.ObjectiveCompleted(eObjectiveType.find3HideenObject);
				}
				StartCoroutine(ObJectHandler.instance.CreateCoinCrate(10,colision.collider.gameObject));
			}
		
			// People are counted toward the Hit30Ppl objective only; they have no achievement.
			if(colision.collider.tag == "ppl" && colision.collider.gameObject.GetComponent<Obstacle>()._eObstacleStatus == eObstacleStatus.nothitted)
			{
				AudioManager.instance.GoatHittingSoundEvent();
				colision.collider.gameObject.GetComponent<Obstacle>()._eObstacleStatus = eObstacleStatus.hitted;
				ObJectHandler.instance.AddHittedPpl(colision.collider.gameObject);
				PopupManger.instance.CreatePopUp(PopUpType.ScoreIncreasor,"300");
			
				GameManager.instance._NoOfHitPpl++;
				if(GameManager.instance._NoOfHitPpl >= GameManager.instance._NoOfHitPplObjective)
				{
					GameManager.instance.ObjectiveCompleted(eObjectiveType.Hit30Ppl);
				}
				colision.collider.gameObject.animation.Play("idle");
				colision.collider.gameObject.animation.Stop();
				DieAnimation(colision.collider.gameObject);
				GameManager.instance.SwitchCamera();
			}
		
		
			if(colision.collider.tag == "vlc" && colision.collider.gameObject.GetComponent<Obstacle>()._eObstacleStatus == eObstacleStatus.nothitted)
			{
				AudioManager.instance.GoatHittingSoundEvent();
				colision.collider.gameObject.GetComponent<Obstacle>()._eObstacleStatus = eObstacleStatus.hitted;
				// The vlc collider's name must be integer text; it is parsed and passed as the
				// first argument to CreateVlcObject.
				StartCoroutine(ObJectHandler.instance.CreateVlcObject(int.Parse(colision.collider.name),10,colision.collider.gameObject));
				PopupManger.instance.CreatePopUp(PopUpType.ScoreIncreasor,"50");
				GameManager.instance._NoOfHitVlc++;
				// FindTyre needs both the vlc and tyre counters at target, and it is checked after
				// either kind of hit. With targets of 2 vlc and 1 tyre, hitting vlc, tyre, vlc
				// completes it on the third hit.
				if(GameManager.instance._NoOfHitVlc >= GameManager.instance._NoOfhitVlcObjective 
				&& GameManager.instance._NoOfHitTyre >= GameManager.instance._NoOfHitTyreObjective)
				{
					GameManager.instance.ObjectiveCompleted(eObjectiveType.FindTyre);
				}
			}
		
			if(colision.collider.tag == "tyre" && colision.collider.gameObject.GetComponent<Obstacle>()._eObstacleStatus == eObstacleStatus.nothitted)
			{
				AudioManager.instance.GoatHittingSoundEvent();
				colision.collider.gameObject.GetComponent<Obstacle>()._eObstacleStatus = eObstacleStatus.hitted;
				StartCoroutine(ObJectHandler.instance.CreateTyreObject(int.Parse(colision.collider.name),10,colision.collider.gameObject));
				PopupManger.instance.CreatePopUp(PopUpType.ScoreIncreasor,"50");
				GameManager.instance._NoOfHitTyre++;
				if(GameManager.instance._NoOfHitVlc >= GameManager.instance._NoOfhitVlcObjective
				&& GameManager.instance._NoOfHitTyre >= GameManager.instance._NoOfHitTyreObjective)
				{
					GameManager.instance.ObjectiveCompleted(eObjectiveType.FindTyre);
				}
			}
			
		}
		else if(_eAnimalType == eAnimalType.WOLF)
		{
			// A wolf hitting a cheerleader scores 1000 directly through CalculateScore and uses
			// its own counter. It shows no popup and causes no knockdown.
			if(colision.collider.tag == "cheerLeader" && colision.collider.gameObject.GetComponent<Obstacle>()._eObstacleStatus == eObstacleStatus.nothitted)
			{
				colision.collider.gameObject.GetComponent<Obstacle>()._eObstacleStatus = eObstacleStatus.hitted;
				GameManager.instance.NoOfBecomeWolfHittedCheerLeader++;
				GameManager.instance.CalculateScore(1000);
			}
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Only a goat can board a truck, and the truck needs no Obstacle status check.
		if(other.collider.tag  == "truck" &&  _eAnimalType  == eAnimalType.GOAT)
		{
			// The 30 seconds of driving are timed by InputManager from _StartTime once
			// _isTimeStart is set.
			GameManager.instance._OtherAnimalTime = 30;
			
			GameManager.instance._AnimalObj = 	other.collider.gameObject;
		
			InputManager.instance._AnimalObj = other.collider.gameObject.transform;
			// Turning off the trigger and turning on gravity make the truck a solid physics body.
			other.collider.isTrigger = false;
			other.collider.rigidbody.useGravity = true;
			InputManager.instance._PreviousObject = transform; 
			
			// The goat is stored before it is deactivated. Deactivating this GameObject also stops
			// this handler's collision callbacks and coroutines while the truck is driven.
			InputManager.instance._PreviousObject.gameObject.SetActive (false);
			// The camera is detached, then parented to the truck. The local offset (0, 3.15,
			// -3.56) with a 25 degree pitch puts it above and behind the truck, looking down at
			// it.
			InputManager.instance._MainCamera.transform.parent = null;
			InputManager.instance._MainCamera.transform.parent = other.collider.transform;
			InputManager.instance._MainCamera.transform.localPosition = new Vector3(0,3.15f,-3.56f);
			InputManager.instance._MainCamera.transform.localEulerAngles = new Vector3(25,0,0);
			InputManager.instance._isTimeStart = true;
			InputManager.instance._StartTime = Time.time;	
			
			PopupManger.instance.CreatePopUp(PopUpType.MsgPopUp,"You can drive this \nGoatMobile for 30\n seconds only !!");
		}
		
		// Only a goat can take a wolf object. Setting it to hitted makes each wolf object usable
		// once.
		if(other.collider.tag  == "wolfObject" &&  other.collider.gameObject.GetComponent<Obstacle>()._eObstacleStatus == eObstacleStatus.nothitted && _eAnimalType == eAnimalType.GOAT)
		{	
			GameManager.instance._OtherAnimalTime = 30;
			other.collider.gameObject.GetComponent<Obstacle>()._eObstacleStatus = eObstacleStatus.hitted;
			GameManager.instance.ChangeAnimalType(eAnimalType.WOLF);
		
			other.collider.isTrigger = false;
			other.collider.rigidbody.useGravity = true;
			
			// Only the city or stadium environment completes a wolf objective; any other
			// environment completes none.
			if(GameManager.instance._eEnvironmentType == eEnvironMentType.CITY)
			{
				GameManager.instance.ObjectiveCompleted(eObjectiveType.FindWolfInCity);
			}
			if(GameManager.instance._eEnvironmentType == eEnvironMentType.STADIUM)
			{
				GameManager.instance.ObjectiveCompleted(eObjectiveType.FindWolfinStadium);
			}
				
			
		}
		
		// This branch has no animal-type check, so any type collects animals. The particle is
		// created at the world origin, not at the contact point.
		if(other.collider.tag == "animal" &&  other.collider.gameObject.GetComponent<Obstacle>()._eObstacleStatus == eObstacleStatus.nothitted)
		{
			Debug.Log("Got Female Goat");
			other.collider.gameObject.GetComponent<Obstacle>()._eObstacleStatus = eObstacleStatus.hitted;
			ObJectHandler.instance.AddHittedAnimal(other.collider.gameObject);
			PopupManger.instance.CreatePopUp(PopUpType.ScoreIncreasor,"300");
			GameManager.instance._NoofHitGoat++;
			
			if(GameManager.instance._NoofHitGoat  >= GameManager.instance._NoOfhitGoatObjective)
			{
				GameManager.instance.ObjectiveCompleted(eObjectiveType.FindGoatObject);
			}
			ParticleManager.instance.CreateParticle(geParticleType.ObstacleHitting,Vector3.zero);
		}
		
	}
	#endregion
	
	#region Event_Creater
	public void DieAnimation(GameObject pObject)
	{
		// Zeroing the velocity first stops the knocked object from sliding while it is tipped
		// over.
		pObject.rigidbody.velocity = Vector3.zero;
		
		Vector3 lEuler = pObject.transform.eulerAngles;
		Vector3 ltarEuler = lEuler;
		
		// Only the x angle changes; y and z stay as they were.
		ltarEuler.x = 270;
		
		// Every step runs inside this single call, so the object is at x = 270 before the method
		// returns. From x = 0 that takes 2700 steps of 0.1. MoveTowards lands exactly on the
		// target, so the exact Equals test ends the loop.
		while(lEuler.Equals(ltarEuler) == false)
		{
			lEuler = Vector3.MoveTowards(lEuler,ltarEuler,0.1f);
			pObject.transform.eulerAngles = lEuler;
		}
	}
	#endregion
	
	#region RoutineCalles
	/// <summary>
	/// Started after wall damage; after pftime seconds it re-enables wall damage.
	/// </summary>
	public IEnumerator  ChangeCollideCondition(float pftime)
	{
		yield return new WaitForSeconds(pftime);
		isCollide = false;
	}
	#endregion
}
