/*
 * Moves a character back and forth along _PathObj using rigidbody velocity, reversing at the first
 * and last points. miIndex is the point last passed. FixedUpdate heads for the neighbouring point
 * in the current direction, and when that point is passed it advances the index and re-aims.
 * AssignInitialPosition snaps to the start of the current direction on Start and on every
 * GameStart event.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerMoveMent : MonoBehaviour
{
	# region Attribute
	private float _TimeToChangeDirection;
	private float _AngelToChangeDirection;
	public List<Transform> _PathObj;
	public int miIndex;
	public eMovementType _eMovementType;
	public eAnimationType _eAnimationType;
	public float _Speed;
	#endregion
	
	#region Unity_Function
	void Start ()
	{
		AssignInitialPosition();
		EventManager.GameStart += GameStart;
	}
	
	void Update ()
	{
		
	}
	#endregion
	
	#region Event_Receiver
	void GameStart()
	{
		AssignInitialPosition();
	}
	#endregion
	
	#region FixUpdate_Function

	void FixedUpdate()
	{
		if(_eMovementType == eMovementType.alongthePath)
		{
			// The cross product's y is negative while the target point is ahead. For example,
			// right (1,0,0) with the target straight ahead (0,0,1) gives y = -1. When y is zero or
			// more, the point counts as passed.
			if(Vector3.Cross(transform.right,_PathObj[miIndex+1].position - transform.position).y < 0)
			{
				// In FixedUpdate, deltaTime is the fixed step, so a step of 0.02 with a _Speed of
				// 500 gives 10 units per second. Velocity is left unchanged on frames that re-aim.
				transform.rigidbody.velocity = (Time.deltaTime * _Speed) * transform.forward;
			}
			else
			{
				// With N points, forward travel advances only up to index N-2, the last one that
				// still has a next point. At the end, direction flips to face point N-2 from N-1.
				if(miIndex < _PathObj.Count-2)
				{
					miIndex++;
					transform.forward = (_PathObj[miIndex+1].position - _PathObj[miIndex].position).normalized;
				}
				else
				{
					miIndex = _PathObj.Count-1;
					transform.forward = (_PathObj[miIndex-1].position - _PathObj[miIndex].position).normalized;
					_eMovementType = eMovementType.reverseofPath;
				}
			}
		}
		else if(_eMovementType == eMovementType.reverseofPath)
		{

			if(Vector3.Cross(transform.right,_PathObj[miIndex-1].position - transform.position).y < 0)
			{
				transform.rigidbody.velocity = (Time.deltaTime * _Speed) * transform.forward;
			}
			else
			{
				// Mirrors the forward case: it stops advancing at index 1, then resets to 0 and
				// turns forward again.
				if(miIndex >= 2)
				{
					miIndex--;
					transform.forward = (_PathObj[miIndex-1].position - _PathObj[miIndex].position).normalized;
				}
				else
				{
					miIndex = 0;
					_eMovementType = eMovementType.alongthePath;
					transform.forward = (_PathObj[miIndex+1].position - _PathObj[miIndex].position).normalized;
				}
			}
		
		}
	}
	#endregion
	
	#region Normal_Function
	/// <summary>
	/// Both branches need at least two path points. The run animation plays only for FULL.
	/// </summary>
	public void AssignInitialPosition()
	{
		if(_eMovementType == eMovementType.alongthePath)
		{
			miIndex = 0;
			transform.position = _PathObj[miIndex].position;
			transform.forward = (_PathObj[miIndex+1].position - _PathObj[miIndex].position).normalized;
			if(_eAnimationType == eAnimationType.FULL)
			{
				transform.animation.Play("run");
			}	
		}
		else if(_eMovementType == eMovementType.reverseofPath)
		{
			miIndex = _PathObj.Count-1;
			transform.position = _PathObj[miIndex].position;
			transform.forward = (_PathObj[miIndex-1].position - _PathObj[miIndex].position).normalized;
			if(_eAnimationType == eAnimationType.FULL)
			{
				transform.animation.Play("run");
			}
		}
	}
	#endregion
}
