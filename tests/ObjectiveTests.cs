/*
 * Plays the Stadium and City levels and checks when objectives print "Completed", play their
 * sound, save to PlayerPrefs and tick on the objectives screen. Each test reads the captured
 * console output, so an objective counts as done once its line has been printed.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ObjectiveTests : GameTest
{
	/// <summary>
	/// Escapes the text so that characters such as ":" or "." are matched literally, and counts
	/// every time it was printed over the whole test.
	/// </summary>
	int Count(string printed) { return Regex.Matches(Output, Regex.Escape(printed)).Count; }

	[Fact]
	public void FiveCheerleadersCompleteTheirObjectiveOnceAndTheObjectivesScreenTicksIt()
	{
		StartLevel("1_Stadium");
		foreach (GameObject cheerLeader in Tagged("cheerLeader").Take(5))
		{
			RunInto(cheerLeader);
		}
		Assert.Contains("hit5cheerLeader Completed", Output);
		Assert.Contains("One of Six\nObjective Completed:", OnScreen.Texts());
		// A sixth cheerleader must not complete the objective again, so the sound is still counted
		// once.
		RunInto(Tagged("cheerLeader")[5]);
		Assert.Equal(1, Count("sound: objectiveCompleted"));
		// Re-reads the prefs file so the assert checks the saved value, not only what is held in
		// memory.
		PlayerPrefs.Reload();
		Assert.Equal(1, PlayerPrefs.GetInt("hit5cheerLeader"));

		Do("click 1_Objective", "wait 0.5");
		GUITexture[] boxes = Engine.SceneObjects().Select(go => go.GetComponent<ObjectiveItemManger>()).Single(m => m != null)._ObjectiveCmpltd;
		// Only the fourth box is ticked, for the one objective done so far.
		Assert.Equal(new[] { "EmptyBox", "EmptyBox", "EmptyBox", "ChkBox", "EmptyBox", "EmptyBox" }, boxes.Select(b => b.texture.name));
		// Input stays off while the objectives screen is up, so the next Pause click must open
		// nothing.
		Assert.False(InputManager.instance.enabled);
		Do("click 1_Pause");
		Assert.Empty(Named("1_Resume"));
		Do("click 1_Close", "wait 0.5");
		Assert.True(InputManager.instance.enabled);
		Do("click 1_Pause");
		Assert.Single(Named("1_Resume"));
	}

	[Fact]
	public void HiddenObjectsNeedAllThreeKindsAndTyresNeedTheVehiclesToo()
	{
		StartLevel("1_Stadium");
		RunInto(Tagged("crate")[0]);
		RunInto(Tagged("barrel")[0]);
		// Waiting ten seconds lets the first crate come back, so it can be hit twice; a second
		// crate alone still leaves the objective open.
		Do("wait 10");
		RunInto(Tagged("crate")[0]);
		Assert.DoesNotContain("find3HideenObject Completed", Output);
		RunInto(Tagged("coinCrate")[0]);
		Assert.Contains("find3HideenObject Completed", Output);

		Do("click 1_Pause", "click 1_Home", "click 1_City", "wait 0.1");
		RunInto(Tagged("tyre")[0]);
		RunInto(Tagged("tyre")[1]);
		RunInto(Tagged("vlc")[0]);
		Assert.DoesNotContain("FindTyre Completed", Output);
		RunInto(Tagged("vlc")[1]);
		Assert.Contains("FindTyre Completed", Output);
	}

	[Fact]
	public void ScoresCompleteTheLevelsScoreObjectiveAndSendAchievements()
	{
		StartLevel("1_City");
		GameManager.instance.CalculateScore(9000);
		Assert.DoesNotContain("Score10000 Completed", Output);
		// The total goes from 9000 to 25000, which passes 10000 and is also what the score text
		// shows.
		GameManager.instance.CalculateScore(16000);
		Assert.Contains("Score10000 Completed", Output);
		Assert.Contains("host: Send_Achievement 2", Output);
		Assert.DoesNotContain("score5000", Output);
		Assert.Equal("25000", GamePlayScreenItemManger.instance._ScoreText.text);
	}
}
