/*
 * Declares shared enumerations for popups, animals, animations, environments, movement, obstacle
 * and player states, screens, particles and objectives, with no logic; every enum except
 * eGoatAnimation numbers its members from zero in declaration order.
 */
using UnityEngine;

/// <summary>
/// none comes first, so it is the default (0) of an unset PopUpType.
/// </summary>
public enum PopUpType
{
    none, MsgPopUp, ObjectiveCopltd, Instruction, ScoreIncreasor
}

public enum eAnimalType {GOAT , WOLF , CAR }

public enum eAnimationType {RUNNING , WALKING , FULL }

public enum eEnvironMentType
{
    FOREST,CITY,STADIUM
}

public enum eMovementType { alongthePath, reverseofPath }

public enum eObstacleStatus { nothitted ,hitted}

public enum ePlayerStatus {none,idle,running,die}

/// <summary>
/// Indexes for GameManager.PlayGoatAnimation.
/// </summary>
public enum eGoatAnimation { IDLE = 0, RUNNING = 8 }

public enum eGUI_ITEMS_MANAGER_STATE { None, Entering, Exiting }

public enum eScreen {home,environmentSelection,play,pause,GameOver}

public enum geParticleType { goal, celebration, ObstacleHitting}

/// <summary>
/// Members run 0 to 13 in order, so inserting or reordering one changes the value of any member
/// cast to int or serialized as an integer.
/// </summary>
public enum eObjectiveType {score5000, goal, hit7player, hit5cheerLeader, find3HideenObject, BecomeWolfHit7CheerLeader, Hit30Ppl , Score10000,
FindGoatObject , FindVlc , FindTyre , PlayCar , FindWolfinStadium, FindWolfInCity}
