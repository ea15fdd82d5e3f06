/*
 * Checks the splash's calls to the host, the home screen it leads to and what each level button
 * and Retry start. Tests load scene 0 directly or go through StartLevel, then read the printed
 * host calls, active objects and GameManager's state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void SplashSignsInAndLoadsTheHomeScreenEvenWhenSignInFails()
	{
		Application.LoadLevel(0);
		Engine.Step();
		Do("wait 2.9");
		// Splitting on '\n' and trimming leaves the last printed line free of any '\r', which must
		// be the banner-hiding call at 2.9 s.
		Assert.Equal("host: Hide_Banner_Ads", Output.Trim().Split('\n').Last().Trim());
		Do("wait 1");
		// Removing '\r' lets the two calls match as consecutive lines whatever line ending the
		// console writes.
		Assert.Contains("host: Initialize\nhost: SignIn", Output.Replace("\r", ""));
		// The home screen's GUIItem objects must appear in this order.
		Assert.Equal(new[] { "1_Forest", "1_City", "1_Stadium", "1_RemoveAds" }, Engine.SceneObjects().Where(go => go.GetComponent<GUIItem>() != null).Select(go => go.name));
	}
}

public class RunTests : GameTest
{
	static string[] ActiveLevels()
	{
		// A level counts as active when exactly one active object has its name.
		return new[] { "Forest", "City", "Stadium" }.Where(name => Named(name).Length == 1).ToArray();
	}

	[Fact]
	public void EachLevelButtonActivatesExactlyThatLevelAndHomeClosesIt()
	{
		StartLevel("1_Forest");
		Assert.Equal(new[] { "Forest" }, ActiveLevels());
		Do("click 1_Pause", "wait 0.5", "click 1_Home", "wait 0.5");
		Assert.Empty(ActiveLevels());
		Assert.False(Goat.activeSelf);
		Do("click 1_City", "wait 0.5");
		Assert.Equal(new[] { "City" }, ActiveLevels());
		Do("click 1_Pause", "wait 0.5", "click 1_Home", "wait 0.5", "click 1_Stadium", "wait 0.5");
		Assert.Equal(new[] { "Stadium" }, ActiveLevels());
		Assert.Equal("0", GamePlayScreenItemManger.instance._ScoreText.text);
		// The camera must follow the goat in whichever level is started last.
		Assert.Same(Goat.transform, Camera.main.transform.parent);
	}

	[Fact]
	public void StadiumRunSpawnsItsPropsAndRetryStartsAfresh()
	{
		StartLevel("1_Stadium");
		foreach (string tag in new[] { "football", "crate", "coinCrate", "barrel", "wolfObject" })
		{
			Assert.Single(Tagged(tag));
		}
		Assert.Single(Named("hiddenObject(Clone)"));
		Assert.Equal(7, Tagged("cheerLeader").Length);
		GameObject crate = Tagged("crate")[0];
		Do("hold Vertical 1", "wait 1", "hold Vertical 0", "wait 0.4");
		// A score set by hand and a walker moved off its path start show that Retry resets both.
		GameManager.instance._Score = 800;
		Transform player = Named("player0")[0].transform;
		Vector3 pathStart = player.GetComponent<PlayerMoveMent>()._PathObj[0].position;
		Assert.NotEqual(pathStart, player.position);
		Do("click 1_Pause", "click 1_Retry");
		Assert.Equal(0, GameManager.instance._Score);
		Assert.True(Vector3.Distance(new Vector3(0, 0.5f, 0), Goat.transform.position) < 0.01f, Goat.transform.position.ToString());
		// Retry removes the old crate at once; its replacement appears after the next step.
		Assert.True(crate == null);
		Assert.True(Vector3.Distance(pathStart, player.position) < 0.1f);
		Do("wait 0.1");
		Assert.Single(Tagged("crate"));
		Assert.Single(Tagged("football"));
	}

	[Fact]
	public void CityRunSpawnsItsProps()
	{
		StartLevel("1_City");
		Assert.Equal(2, Tagged("tyre").Length);
		Assert.Equal(2, Tagged("vlc").Length);
		// Thirty people and two female goats must be spawned in the City level.
		Assert.Equal(30, Tagged("ppl").Length);
		Assert.Equal(2, Tagged("animal").Length);
		Assert.Single(Tagged("truck"));
		Assert.Single(Tagged("wolfObject"));
	}

	[Fact]
	public void RetryAfterDeathStartsARunThatGoesOn()
	{
		StartLevel("1_Stadium");
		// Health of -1 ends the run; the last clone made must then be the GameOver screen.
		GameManager.instance.UpdateHealth(-1);
		Do("wait 1");
		Assert.Contains("GameOver", Engine.SceneObjects().Select(go => go.name).Last(name => name.EndsWith("(Clone)")));
		Do("click 1_Retry", "wait 1");
		// After Retry the goat must be idle with its rest animation, and the pause button must
		// show.
		Assert.Equal(ePlayerStatus.idle, InputManager.instance._ePlayerStatus);
		Assert.Equal("Take 001", Goat.animation.clip.name);
		Assert.Single(Named("1_Pause"));
	}
}
