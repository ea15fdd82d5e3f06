/*
 * Spawns particle prefabs by type: goal particles near a given point, and celebration and
 * obstacle-hit particles in front of _Camera. Only obstacle-hit instances are kept in
 * mgCmboParticle, and ClearParticleObject destroys and forgets them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ParticleManager : MonoBehaviour
{
	public GameObject _goalParticle;
	public GameObject _CelebrationParticle;
	public GameObject _ObstacleHittingParticle;
	public static ParticleManager instance;
	public GameObject _Camera;
	public List<GameObject> mgCmboParticle = new List<GameObject>();

	private ParticleManager()
	{
	}

	private void Start()
	{
		// The instance is set in Start, so it can still be null for code that runs in another
		// object's Awake.
		ParticleManager.instance = this;
	}

	private void Update()
	{
	}

	public void CreateParticle(geParticleType pparticleType, Vector3 pgenerationPos)
	{
		switch (pparticleType)
		{
		case geParticleType.goal:
		{
			// Spawns 2 units toward negative world Z from the given point.
			UnityEngine.Object.Instantiate(this._goalParticle, new Vector3(pgenerationPos.x, pgenerationPos.y, pgenerationPos.z - 2f), Quaternion.identity);
			break;
		}
		case geParticleType.celebration:
		{
			// Ten units ahead of the camera, and not tracked afterwards.
			UnityEngine.Object.Instantiate(this._CelebrationParticle, this._Camera.transform.position + this._Camera.transform.forward * 10f, Quaternion.identity);
			break;
		}
		case geParticleType.ObstacleHitting:
		{
			// Two units ahead of the camera; stored so ClearParticleObject can remove it.
			this.mgCmboParticle.Add(UnityEngine.Object.Instantiate(this._ObstacleHittingParticle, this._Camera.transform.position + this._Camera.transform.forward * 2f, Quaternion.identity) as GameObject);
			break;
		}
		}
	}

	public static ParticleManager GetInstance()
	{
		return ParticleManager.instance;
	}

	public void ClearParticleObject()
	{
		// Every tracked object is destroyed, then the list is emptied.
		if (this.mgCmboParticle.Count > 0)
		{
			foreach (GameObject particle in this.mgCmboParticle)
			{
				UnityEngine.Object.Destroy(particle);
			}
			this.mgCmboParticle.Clear();
		}
	}
}
