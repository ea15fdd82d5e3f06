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
		Assert.InRange(Goat.transform.position.z, 6, 7.2f);
		Assert.Equal("run", Goat.animation.clip.name);
		Do("hold Vertical 0", "wait 0.5");
		float stopped = Goat.transform.position.z;
		Do("wait 0.5");
		Assert.Equal(stopped, Goat.transform.position.z);
		Assert.Equal("Take 001", Goat.animation.clip.name);
		Do("hold Horizontal 1", "wait 3.15", "hold Horizontal 0", "wait 0.5");
		Assert.InRange(Goat.transform.eulerAngles.y, 85, 95);
		Do("press space", "wait 0.1");
		Assert.True(Goat.transform.position.y > 0.6f);
		Do("press space");
		Assert.True(Goat.rigidbody.velocity.y < 2);
		Do("wait 1");
		Assert.Equal(0.5f, Goat.transform.position.y, 3);
		Do("press space");
		Assert.True(Goat.rigidbody.velocity.y > 2.5f);
	}

	[Fact]
	public void WalkersTurnAtTheEndsOfTheirPaths()
	{
		StartLevel("1_Stadium");
		PlayerMoveMent walker = Named("player0")[0].GetComponent<PlayerMoveMent>();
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
		Face(Tagged("cheerLeader")[0], 3.5f);
		Do("hold Vertical 1", "wait 0.4");
		Assert.Equal("ramAttack", Goat.animation.clip.name);
		Assert.Contains("Baahaa ! Baahaa !\nCheerLeaders !", Screen.Texts());
		Do("hold Vertical 0", "wait 0.5");
		Face(Named("player3")[0], 2.8f);
		Do("hold Vertical 1", "wait 0.3");
		Assert.Contains("Baahaa ! Baahaa !\nPuny Humans Insight", Screen.Texts());
		Do("hold Vertical 0", "wait 0.5");
		Face(Named("player5")[0], 2.8f);
		Do("hold Vertical 1", "wait 0.3");
		Assert.Contains("Baahaa ! Baahaa !\n1 More Puny Human", Screen.Texts());
	}

	[Fact]
	public void RunningAtAFemaleGoatShowsFinallyOneOfMyKind()
	{
		StartLevel("1_City");
		Face(Tagged("animal")[0], 2.8f);
		Do("hold Vertical 1", "wait 0.3");
		Assert.Contains("Baahaa ! Baahaa !\nFinally one of My Kind !\nShe is So Beautiful !!", Screen.Texts());
	}
}
