/*
 * Checks a scene change: SceneChanger.instance keeps its old object during the fade-out, changes
 * once the new scene is active, and each change adds two logged fade messages, which Fades counts.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	int Fades { get { return Regex.Matches(log.ToString(), "フェードイン完了").Count; } }

	[Fact]
	public void ASceneChangeFadesOutActivatesTheSceneAndFadesIn()
	{
		player.Boot();
		SceneChanger before = SceneChanger.instance;
		int fades = Fades;
		SceneChanger.SceneChangeStart("Title");
		player.Wait(0.1f);
		Assert.Same(before, SceneChanger.instance); // activation waits for the fade-out
		player.Wait(0.3f);
		Assert.NotSame(before, SceneChanger.instance);
		Assert.Equal("Title", Application.loadedLevelName);
		player.Wait(0.5f);
		Assert.Equal(fades + 2, Fades); // faded out, then in again
	}
}
