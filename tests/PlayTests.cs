/*
 * Drives the goat with held axes, key presses and simulated waits, and checks movement, walkers,
 * messages, knock-overs, respawns and goals. Each class derives from GameTest: StartLevel loads
 * scene 1 through a level button, Face and RunInto place the goat, Do moves time on, and asserts
 * read positions, animations, on-screen texts and the score.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DriveTests : GameTest
{
	[Fact]
	public void KeysDriveTurnAndJumpTheGoatWhileWalkersPatrol()
	{
		StartLevel("1_Forest");
		Do("hold Vertical 1", "wait 2");
		// Two seconds of forward input should cover about 3 to 3.6 units per second from the
		// start.
		Assert.InRange(Goat.transform.position.z, 6, 7.2f);
		Assert.Equal("run", Goat.animation.clip.name);
		Do("hold Vertical 0", "wait 0.5");
		float stopped = Goat.transform.position.z;
		Do("wait 0.5");
		Assert.Equal(stopped, Goat.transform.position.z);
		Assert.Equal("Take 001", Goat.animation.clip.name);
		// Turning for 3.15 s is expected to give about 90 degrees, roughly 28.6 degrees a second.
		Do("hold Horizontal 1", "wait 3.15", "hold Horizontal 0", "wait 0.5");
		Assert.InRange(Goat.transform.eulerAngles.y, 85, 95);
		Do("press space", "wait 0.1");
		Assert.True(Goat.transform.position.y > 0.6f);
		// A second jump in mid-air must not add lift, so vertical speed stays under 2.
		Do("press space");
		Assert.True(Goat.rigidbody.velocity.y < 2);
		Do("wait 1");
		Assert.Equal(0.5f, Goat.transform.position.y, 3);
		// After the 90-degree turn the goat faces +x, so a running jump shows mostly as x
		// velocity.
		Do("hold Vertical 1", "wait 0.5", "press space");
		Assert.True(Goat.rigidbody.velocity.y > 2.5f);
		Assert.True(Goat.rigidbody.velocity.x > 10);
	}

	[Fact]
	public void WalkersTurnAtTheEndsOfTheirPaths()
	{
		StartLevel("1_Stadium");
		PlayerMoveMent walker = Named("player0")[0].GetComponent<PlayerMoveMent>();
		// After 2.2 s player0 has reached the second path point and turned back; two more seconds
		// bring it onto the path again.
		Do("wait 2.2");
		Assert.Equal(eMovementType.reverseofPath, walker._eMovementType);
		Assert.True(Vector3.Distance(walker.transform.position, walker._PathObj[1].position) < 0.3f);
		Do("wait 2");
		Assert.Equal(eMovementType.alongthePath, walker._eMovementType);
		Assert.Equal("run", walker.animation.clip.name);
	}
}

public class ViewTests : GameTest
{
	[Fact]
	public void RunningAtPeopleShowsTheGoatsMessages()
	{
		StartLevel("1_Stadium");
		// Starting 3.5 units away, 0.4 s of running comes near enough to start the ram attack and
		// its message before the goat hits.
		Face(Tagged("cheerLeader")[0], 3.5f);
		Do("hold Vertical 1", "wait 0.4");
		Assert.Equal("ramAttack", Goat.animation.clip.name);
		Assert.Contains("Baahaa ! Baahaa !\nCheerLeaders !", OnScreen.Texts());
		Do("hold Vertical 0", "wait 0.5");
		Face(Named("player3")[0], 2.8f);
		Do("hold Vertical 1", "wait 0.3");
		Assert.Contains("Baahaa ! Baahaa !\nPuny Humans Insight", OnScreen.Texts());
		Do("hold Vertical 0", "wait 0.5");
		Face(Named("player5")[0], 2.8f);
		Do("hold Vertical 1", "wait 0.3");
		Assert.Contains("Baahaa ! Baahaa !\n1 More Puny Human", OnScreen.Texts());
	}

	[Fact]
	public void RunningAtAFemaleGoatShowsFinallyOneOfMyKind()
	{
		StartLevel("1_City");
		Face(Tagged("animal")[0], 2.8f);
		Do("hold Vertical 1", "wait 0.3");
		Assert.Contains("Baahaa ! Baahaa !\nFinally one of My Kind !\nShe is So Beautiful !!", OnScreen.Texts());
	}
}

public class KnockOverTests : GameTest
{
	[Fact]
	public void KnockingACheerleaderScores300TipsItOverAndShowsTheFrontCameraInSlowMotion()
	{
		StartLevel("1_Stadium");
		GameObject cheerLeader = Tagged("cheerLeader")[0];
		Face(cheerLeader, 1.5f);
		// The hit happens within 0.3 s from 1.5 units, while slow motion and the front camera are
		// still on.
		Do("hold Vertical 1", "wait 0.3");
		Assert.Contains("300", OnScreen.Texts());
		Assert.Equal("300", GamePlayScreenItemManger.instance._ScoreText.text);
		// An x angle of 270 means the cheerleader has been tipped flat.
		Assert.Equal(270, cheerLeader.transform.eulerAngles.x, 3);
		Assert.True(GameManager.instance._FrontCamera.activeSelf);
		Assert.Equal(0.4f, Time.timeScale);
		Do("hold Vertical 0", "wait 0.5");
		Assert.False(GameManager.instance._FrontCamera.activeSelf);
		Assert.Equal(1, Time.timeScale);
		// Running into the same, already knocked cheerleader again must leave the score at 300.
		RunInto(cheerLeader);
		Assert.Equal(300, GameManager.instance._Score);
	}

	[Fact]
	public void RunningThroughTheCheerleadersKnocksThemOverOneAfterAnother()
	{
		StartLevel("1_Stadium");
		Face(Tagged("cheerLeader")[0], 1.5f);
		// Holding forward for eight seconds from the first one is expected to knock at least five,
		// at 300 each: 5 × 300 = 1500.
		Do("hold Vertical 1", "wait 8");
		Assert.Contains("hit5cheerLeader Completed", Output);
		Assert.True(GameManager.instance._Score >= 1500);
	}

	[Fact]
	public void CratesGive100AndComeBackAfterTenSeconds()
	{
		StartLevel("1_Stadium");
		GameObject crate = Tagged("crate")[0];
		RunInto(crate);
		Assert.Equal(100, GameManager.instance._Score);
		// RunInto itself takes 1 s, so the crate is still there 9.5 s after the run began and gone
		// a second later, with one new crate in its place.
		Do("wait 8.5");
		Assert.True(crate != null);
		Do("wait 1");
		Assert.True(crate == null);
		Assert.Single(Tagged("crate"));
	}

	[Fact]
	public void VehiclesAndTyresGive50AndComeBackAfterTenSeconds()
	{
		StartLevel("1_City");
		GameObject tyre = Tagged("tyre")[0];
		RunInto(tyre);
		RunInto(Tagged("vlc")[0]);
		// A tyre and a vehicle at 50 each give 100.
		Assert.Equal(100, GameManager.instance._Score);
		Do("wait 9.5");
		Assert.True(tyre == null);
		Assert.Equal(2, Tagged("tyre").Length);
		Assert.Equal(2, Tagged("vlc").Length);
	}

	[Fact]
	public void KnockedPeopleComeBackOnceTheGoatIs20UnitsAway()
	{
		StartLevel("1_City");
		GameObject person = Tagged("ppl")[0];
		Vector3 place = person.transform.position;
		RunInto(person);
		Assert.Equal(300, GameManager.instance._Score);
		Do("wait 1");
		Assert.True(person != null);
		// Twenty units along x from the person is far enough to trigger the respawn within one
		// short step.
		Goat.transform.position = person.transform.position + new Vector3(20, 0, 0);
		Do("wait 0.1");
		Assert.True(person == null);
		// The replacement is named "0" and stands upright where the first one stood.
		GameObject back = Tagged("ppl").Single(p => p.name == "0");
		Assert.Equal(place, back.transform.position);
		Assert.Equal(0, back.transform.eulerAngles.x);
	}
}

public class FootballTests : GameTest
{
	[Fact]
	public void PushingTheBallIntoTheGoalScores500AndANewBallComesAfterEightSeconds()
	{
		StartLevel("1_Stadium");
		GameObject ball = Tagged("football")[0];
		Vector3 place = ball.transform.position;
		// From the start point, 5.5 s of running pushes the ball into the goal.
		Do("hold Vertical 1", "wait 5.5", "hold Vertical 0");
		Assert.Contains("Baahaa !Baahaa !\nGoal !", OnScreen.Texts());
		Assert.Equal(500, GameManager.instance._Score);
		Assert.Contains("goal Completed", Output);
		Do("wait 7");
		Assert.True(ball != null);
		Do("wait 1");
		Assert.True(ball == null);
		GameObject next = Tagged("football").Single();
		Assert.Equal(place, next.transform.position);
		// The second goal, made with the new ball, shows a different message and takes the score
		// to 1000.
		Goat.transform.position = new Vector3(0, 0.5f, 0);
		Do("hold Vertical 1", "wait 5.5");
		Assert.Contains("Baahaa !Baahaa !\nI am getting good\nin FootBall !", OnScreen.Texts());
		Assert.Equal(1000, GameManager.instance._Score);
	}

	[Fact]
	public void ABallTheGoatRestsAgainstIsPushedWhenTheGoatRunsOn()
	{
		StartLevel("1_Stadium");
		GameObject ball = Tagged("football")[0];
		// At this z the goat rests against the ball; the next assert checks that it stays put
		// there rather than pushing it.
		Goat.transform.position = new Vector3(0, 0.5f, 3.945f);
		Do("wait 0.5");
		Assert.Equal(3.945f, Goat.transform.position.z, 3);
		Do("hold Vertical 1", "wait 1");
		Assert.True(ball.transform.position.z > 7);
		Do("wait 4");
		Assert.Equal(500, GameManager.instance._Score);
	}
}

public class PlayerTests : GameTest
{
	[Fact]
	public void SevenPlayersCompleteTheirObjectiveAndAKnockedPlayerWalksAgainOnceTheGoatIsAway()
	{
		StartLevel("1_Stadium");
		for (int i = 0; i < 7; i++)
		{
			Assert.DoesNotContain("hit7player Completed", Output);
			RunInto(Named("player" + i)[0]);
		}
		Assert.Contains("hit7player Completed", Output);
		// Seven players at 300 each: 7 × 300 = 2100.
		Assert.Equal(2100, GameManager.instance._Score);
		PlayerMoveMent player = Named("player6")[0].GetComponent<PlayerMoveMent>();
		Assert.False(player.enabled);
		// Moving the goat back to the origin takes it far from player6, which lets it walk again.
		Goat.transform.position = new Vector3(0, 0.5f, 0);
		Do("wait 0.1");
		Assert.True(player.enabled);
		Assert.True(player.rigidbody.freezeRotation);
		Assert.Equal(0, player.transform.eulerAngles.x);
		Assert.Equal(eObstacleStatus.nothitted, player.GetComponent<Obstacle>()._eObstacleStatus);
	}
}
