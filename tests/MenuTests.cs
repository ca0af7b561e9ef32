using UnityEngine;
using Xunit;

public class MenuTests : Game
{
	[Fact]
	public void The_intro_reaches_the_press_any_key_screen_at_the_movies_end_or_on_a_key()
	{
		Host.Load("Intro");
		run(4.9f);
		Assert.Equal("Intro", Application.loadedLevelName);
		run(0.2f);
		Assert.Equal("Options_prev", Application.loadedLevelName);

		Host.Load("Intro");
		run(1);
		Host.Press(KeyCode.Space);
		run(0.02f);
		Assert.True(get<Animator>("dark_level").GetBool("Bool"));
		run(1.1f);
		Assert.Equal("Options_prev", Application.loadedLevelName);
	}
}
