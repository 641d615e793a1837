using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void BootLoadsTheTitleScene()
	{
		player.Boot();
		Assert.Equal("Title", Application.loadedLevelName);
		Assert.Contains("version " + Application.version, player.Show());
	}

	[Fact]
	public void ASceneChangeFadesOutActivatesTheSceneAndFadesIn()
	{
		player.Boot();
		SceneChanger before = SceneChanger.instance;
		SceneChanger.SceneChangeStart("Title");
		player.Wait(0.1f);
		Assert.Same(before, SceneChanger.instance); // activation waits for the fade-out
		player.Wait(0.3f);
		Assert.NotSame(before, SceneChanger.instance);
		Assert.Equal("Title", Application.loadedLevelName);
		player.Wait(0.5f);
		Assert.Equal(0f, ScreenFadeManager.Instance.Alpha); // faded in again
	}
}
