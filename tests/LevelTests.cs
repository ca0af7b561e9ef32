using UnityEngine;
using Xunit;

public class LevelTests : Game
{
	[Fact]
	public void The_mummy_wakes_walks_to_Bangy_and_its_kill_restarts_the_level()
	{
		enter_level();
		GameObject bangy = find("Bangy");
		Mummy mummy = get<Mummy>("Mummy");
		mummy.speed = 10;
		Vector3 start = mummy.transform.position;
		run(1);
		Assert.False(get<Animator>("Mummy").GetBool("Start"));

		play("Bangy", "Run");
		run(0.04f);
		Assert.True(get<Animator>("Mummy").GetBool("Start"));
		Assert.True(get<Animator>("sarkofag").GetBool("Open"));
		play("Mummy", "Walk");
		run(0.5f);
		Assert.Equal(270, mummy.transform.eulerAngles.y);
		Assert.True(mummy.transform.position.x < start.x - 1);
		run(1.5f);
		Assert.True(keyPress.mummy_die);
		run(2.5f);
		Assert.NotSame(bangy, find("Bangy"));
	}

	[Fact]
	public void Death_restarts_the_level_after_the_delay()
	{
		enter_level();
		GameObject bangy = find("Bangy");
		play("Bangy", "Gold death2");
		run(2);
		Assert.True(keyPress.die_sitdown);
		Assert.Same(bangy, find("Bangy"));
		run(0.4f);
		Assert.NotSame(bangy, find("Bangy"));
		Assert.Equal("1", Application.loadedLevelName);
	}
}
