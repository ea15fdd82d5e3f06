using UnityEngine;

public class FootballHandler : MonoBehaviour
{
	#region Unity_Function
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
	#endregion
	
	#region Collision_Function
	/// <summary>
	/// Scores once per ball while it is nothitted: 500 points and a message for goals 1 to 6. The
	/// goal objective fires from the target on, and achievement 1 only at exactly 15.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.collider.name == "goalPostCollider" && GetComponent<Obstacle>()._eObstacleStatus == eObstacleStatus.nothitted)
		{
			GetComponent<Obstacle>()._eObstacleStatus = eObstacleStatus.hitted;
			GameManager.instance._NoOfgoal++;
			GameManager.instance.CalculateScore(500);
			if(GameManager.instance._NoOfgoal == 1)
			{
				PopupManger.instance.CreatePopUp(PopUpType.MsgPopUp,"Baahaa !Baahaa !\nGoal !");
			}

			if(GameManager.instance._NoOfgoal >= 2 && GameManager.instance._NoOfgoal <= 6)
			{
				PopupManger.instance.CreatePopUp(PopUpType.MsgPopUp,"Baahaa !Baahaa !\nI am getting good\nin FootBall !");
			}
			
			if(GameManager.instance._NoOfgoal >= GameManager.instance._NoOfGoalObjective)
			{
				GameManager.instance.ObjectiveCompleted(eObjectiveType.goal);
			}
			
			if(GameManager.instance._NoOfgoal == 15)
			{
				GameManager.instance.UpdateAchievements(1);
			}
			
			// The ball's object name must parse as an integer for the respawn call.
			StartCoroutine(ObJectHandler.instance.CreateFootball(int.Parse(transform.gameObject.name),8,transform.gameObject));
		}
	}
	#endregion
}
