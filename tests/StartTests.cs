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
		Assert.Equal("host: Hide_Banner_Ads", Output.Trim().Split('\n').Last().Trim());
		Do("wait 1");
		Assert.Contains("host: Initialize\nhost: SignIn", Output.Replace("\r", ""));
		Assert.Equal(new[] { "1_Forest", "1_City", "1_Stadium", "1_RemoveAds" }, Engine.SceneObjects().Where(go => go.GetComponent<GUIItem>() != null).Select(go => go.name));
	}
}
