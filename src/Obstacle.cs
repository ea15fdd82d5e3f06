using UnityEngine;

/// <summary>
/// Hit status of a prop or person; the hit branches score it only while it is nothitted.
/// </summary>
public class Obstacle : MonoBehaviour
{
	public eObstacleStatus _eObstacleStatus;
}
