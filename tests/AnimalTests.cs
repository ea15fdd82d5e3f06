/*
 * Plays levels through the GameTest helpers and checks the results: which object is the player and
 * where it stands, what the camera hangs from, the score, the health bar's scale, on-screen texts,
 * and console lines such as the "host: <type> <id>" ones that ExternalInterfaceHandler prints for
 * each request. AnimalTests covers the truck, the wolf, retrying as the wolf and the scoring
 * animals; HealthTests covers wall hits. Time moves only through the "wait" steps given to Do.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AnimalTests : GameTest
{
	[Fact]
	public void TheTruckIsDrivenForThirtySecondsOfPlayPausesLeftOutThenTheGoatStandsWhereItWas()
	{
		StartLevel("1_City");
		GameObject goat = Goat;
		GameObject truck = Tagged("truck")[0];
		RunInto(truck);
		// The text is matched exactly, line breaks and spaces included.
		Assert.Contains("You can drive this \nGoatMobile for 30\n seconds only !!", OnScreen.Texts());
		Assert.False(goat.activeSelf);
		Assert.Same(truck.transform, Camera.main.transform.parent);
		Assert.Equal(new Vector3(0, 3.15f, -3.56f), Camera.main.transform.localPosition);
		// Compared to three decimal places, since the angle is read back from a quaternion rather
		// than stored.
		Assert.Equal(25, Camera.main.transform.localEulerAngles.x, 3);
		Do("hold Vertical 1", "wait 1", "hold Vertical 0", "wait 1");
		Vector3 parked = truck.transform.position;
		Assert.True(Vector3.Distance(parked, Tagged("truck")[0].transform.position) < 0.01f);
		// The unpaused waits come to 28 seconds and the truck still exists; if the 10 paused
		// seconds counted, it would be well past 30.
		Do("click 1_Pause", "wait 5", "click 1_Resume", "wait 13", "click 1_Pause", "wait 5", "click 1_Resume", "wait 13");
		Assert.True(truck != null);
		Do("wait 1.5");
		// A destroyed object compares equal to null through the stub's == operator.
		Assert.True(truck == null);
		Assert.True(goat.activeSelf);
		// Vector3 equality is exact here, so x and z must be the parked values to the last bit.
		Assert.Equal(new Vector3(parked.x, 0.5f, parked.z), goat.transform.position);
		Assert.Contains("PlayCar Completed", Output);
	}

	[Fact]
	public void TouchingTheWolfMakesTheGoatAWolfForThirtySecondsAndItsCheerleaderHitsScore1000()
	{
		StartLevel("1_Stadium");
		GameObject goat = Goat;
		Face(Tagged("wolfObject")[0], 1.5f);
		Do("hold Vertical 1", "wait 0.5");
		// Goat now returns a different object from the one saved above, which the wolf replaced.
		GameObject wolf = Goat;
		Assert.Equal(eAnimalType.WOLF, wolf.GetComponent<AnimalHandler>()._eAnimalType);
		Assert.Equal("run", wolf.animation.clip.name);
		Assert.Same(wolf.transform, Camera.main.transform.parent);
		Assert.False(goat.activeSelf);
		Assert.Contains("FindWolfinStadium Completed", Output);
		Face(Tagged("cheerLeader")[0], 1.5f);
		Do("wait 0.5");
		Assert.Equal(1000, GameManager.instance._Score);
		// The waits since the run began come to 29.5 seconds with the goat still hidden, then 30.5
		// after the next wait, when it is back.
		Do("hold Vertical 0", "wait 28.5");
		Assert.False(goat.activeSelf);
		Do("wait 1");
		Assert.True(goat.activeSelf);
		Assert.True(wolf == null);
		Assert.Same(goat, Goat);
	}

	[Fact]
	public void RetryAsAWolfBringsTheGoatBackAtItsStartPose()
	{
		StartLevel("1_City");
		GameObject goat = Goat;
		RunInto(Tagged("wolfObject")[0]);
		GameObject wolf = Goat;
		Assert.Contains("FindWolfInCity Completed", Output);
		Do("click 1_Pause", "click 1_Retry", "wait 0.1");
		Assert.True(wolf == null);
		Assert.Same(goat, Goat);
		Assert.True(goat.activeSelf);
		// eulerAngles wraps into [0, 360), so a yaw just below zero would read near 360 and fail;
		// the restored pose must face exactly forward.
		Assert.Equal(0, goat.transform.eulerAngles.y, 3);
		Assert.True(Vector3.Distance(new Vector3(0, 0.5f, 0), goat.transform.position) < 0.01f);
		Assert.Same(goat.transform, Camera.main.transform.parent);
	}

	[Fact]
	public void TheSecondFemaleGoatCompletesFindGoatObject()
	{
		StartLevel("1_City");
		Face(Tagged("animal")[0], 1);
		Do("wait 0.1");
		// One animal gives 300 points; the second brings 600 and completes the goal.
		Assert.Equal(300, GameManager.instance._Score);
		Assert.DoesNotContain("FindGoatObject Completed", Output);
		GameObject particle = Named("HitParticle(Clone)").Single();
		Transform camera = GameManager.instance._MainCamera.transform;
		// The hit effect appears about two units in front of the camera.
		Assert.True(Vector3.Distance(camera.position + camera.forward * 2, particle.transform.position) < 0.2f);
		Do("wait 2");
		Assert.True(particle == null);
		Face(Tagged("animal")[1], 1);
		Do("wait 0.1");
		Assert.Contains("FindGoatObject Completed", Output);
		Assert.Equal(600, GameManager.instance._Score);
	}
}

public class HealthTests : GameTest
{
	static void HitWall()
	{
		GameObject wall = Engine.SceneObjects().First(go => go.name == "wall" && go.activeInHierarchy);
		Face(wall, 1.5f);
		Do("hold Vertical 1", "wait 0.6", "hold Vertical 0", "wait 1");
	}

	[Fact]
	public void WallHitsTakeAQuarterEachUntilTheGoatDiesAndTheGameOverScreenShows()
	{
		StartLevel("1_Stadium");
		Transform bar = ChangeScale.instance.transform;
		HitWall();
		// Each hit takes 0.25: 1 to 0.75, then 0.5, then 0.25, and the fourth hit kills the goat.
		Assert.Equal(0.75f, bar.localScale.x);
		HitWall();
		HitWall();
		Assert.Equal(0.25f, bar.localScale.x);
		GameManager.instance._Score = 1200;
		HitWall();
		Assert.Equal("death", Goat.animation.clip.name);
		Assert.Equal(ePlayerStatus.die, InputManager.instance._ePlayerStatus);
		Do("wait 1");
		// The score set above reaches the host as its id, printed by SendRequest.
		Assert.Contains("host: Send_Score 1200", Output);
		Assert.Single(Named("1_Retry"));
		// The game over screen offers Retry but no Resume.
		Assert.Empty(Named("1_Resume"));
		Do("click 1_Home", "wait 0.5");
		Assert.Single(Named("1_Stadium"));
		Assert.DoesNotContain(Engine.SceneObjects(), go => go.activeInHierarchy && (go.name == "Stadium" || go.name == "City" || go.name == "Forest"));
	}

	[Fact]
	public void WallHitsCountOnceASecond()
	{
		StartLevel("1_Forest");
		GameObject wall = Engine.SceneObjects().First(go => go.name == "wall" && go.activeInHierarchy);
		Face(wall, 1.1f);
		Do("wait 0.1");
		Face(wall, 3);
		Do("wait 0.1");
		// Two contacts within 0.3 seconds count as one hit, so health falls only to 0.75.
		Face(wall, 1.1f);
		Do("wait 0.1");
		Assert.Equal(0.75f, ChangeScale.instance.transform.localScale.x);
		Face(wall, 3);
		Do("wait 1");
		// After the one-second wait a new contact counts again, taking health to 0.5.
		Face(wall, 1.1f);
		Do("wait 0.1");
		Assert.Equal(0.5f, ChangeScale.instance.transform.localScale.x);
	}
}
