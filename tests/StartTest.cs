/*
 * Checks that a wrong CD key never loads a level and that the same wrong key a second time plays
 * the shake animation.
 */
using UnityEngine;
using Xunit;

public class StartTest : SceneTest
{
	[Fact]
	public void WrongKeyIsRefusedAndTheSameWrongKeyAgainPlaysTheWarning()
	{
		enterCDKey screen = CdKeyScene.Open();
		CdKeyScene.Submit(screen, "WRONG-KEY");
		Assert.Empty(Host.LoadedLevels);
		CdKeyScene.Submit(screen, "WRONG-KEY");
		Assert.Empty(Host.LoadedLevels);
		Assert.True(screen.wrongAnswer.animation.IsPlaying("WrongAnswerShake"));
	}
}
