/*
 * Checks how level 1, Options and Intro fit their backgrounds and decorations to the screen's
 * aspect ratio, and how level 1 trims its background mesh and places the door.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DressingTests : Game
{
	[Fact]
	public void Wide_screens_scale_the_background_and_keep_the_offsets()
	{
		Host.SetScreen(2560, 1080);
		Host.Load("1");
		run(0.02f);
		Transform background = find("background").transform;
		// The scale is the aspect ratio over 1.8: 2560 / 1080 ≈ 2.370, and 2.370 / 1.8 ≈ 1.317;
		// the columns and the skeleton keep their offsets from the background multiplied by that
		// scale.
		float scale = 2560f / 1080f / 1.8f;
		Assert.Equal(scale, background.localScale.x, 4);
		Assert.Equal(background.position.x - scale * 2, find("kolona_left").transform.position.x, 4);
		Assert.Equal(background.position.x + scale * 24, find("kolona_right").transform.position.x, 4);
		Assert.Equal(background.position.x + scale * 3, find("skelet").transform.position.x, 4);
		Assert.Equal(scale / 1.88f, find("skelet").transform.localScale.x, 4);

		// 1920 / 1080 ≈ 1.778 is narrower than 1.8, and the scale goes back to 1 without the scene
		// being loaded again.
		Host.SetScreen(1920, 1080);
		run(0.02f);
		Assert.Equal(1, background.localScale.x);
		Assert.Equal(background.position.x + 24, find("kolona_right").transform.position.x, 4);
	}

	[Fact]
	public void The_intro_and_options_backgrounds_scale_on_wide_screens()
	{
		Host.SetScreen(2160, 1080);
		Host.Load("Options");
		run(0.02f);
		// 2160 / 1080 = 2, so both backgrounds scale by 2 / 1.8 ≈ 1.111.
		Assert.Equal(2f / 1.8f, find("background").transform.localScale.x, 4);
		Host.Load("Intro");
		run(0.02f);
		Assert.Equal(2f / 1.8f, find("plane").transform.localScale.x, 4);
	}

	[Fact]
	public void Four_triangles_leave_the_background_and_the_door_snaps_to_its_cell()
	{
		Host.Load("1");
		run(0.02f);
		int[] triangles = get<MeshFilter>("background").mesh.triangles;
		// Triangles 1, 3, 5 and 7 of ten are gone; each triangle's first index is three times its number.
		Assert.Equal(new[] { 0, 2, 4, 6, 8, 9 }, triangles.Where((t, i) => i % 3 == 0).Select(t => t / 3));
		Vector3 door = find("door").transform.position;
		Assert.Equal(6.62212f + 2 * 2.19685f, door.x, 4);
		Assert.Equal(18.04046f - 2.19685f, door.y, 4);
	}
}
