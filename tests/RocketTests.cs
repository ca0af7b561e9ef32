/*
 * These tests cover Bangy's rockets: firing, flight, sticking as a growing mine, and detonation by
 * a click. at_left_wall places Bangy beside the left wall brick. fire_forward steps the animator
 * through Shoot forward2 and back to Wait, because the rocket only appears during that shot state.
 * Several checks read static fields on keyPress and CameraScript, such as explosion_list,
 * bang_list, trap_switch_off, bang and gold_count, which the blast code sets.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RocketTests : Game
{
	// Bangy stands on cell 1 facing the left wall (cell 0), on the level switch.
	static keyPress at_left_wall()
	{
		keyPress bangy = enter_level();
		// x of brick + 0.05 puts Bangy just inside cell 1, and a y rotation of 270 turns him
		// toward negative x.
		bangy.transform.position = new Vector3(Scenes.brick + 0.05f, Scenes.brick, Scenes.plane);
		bangy.transform.eulerAngles = new Vector3(0, 270, 0);
		run(0.1f);
		return bangy;
	}

	static Rocket fire_forward()
	{
		// Space only sets the shot Bool; the rocket is spawned after 0.16 s in Shoot forward2.
		Host.Press(KeyCode.Space);
		run(0.02f);
		play("Bangy", "Shoot forward2");
		run(0.16f);
		play("Bangy", "Wait");
		return get<Rocket>("rocket(Clone)");
	}

	[Fact]
	public void Firing_takes_rockets_from_the_pool_and_shows_the_count()
	{
		keyPress bangy = at_left_wall();
		Host.Press(KeyCode.Space);
		run(0.02f);
		Assert.True(get<Animator>("Bangy").GetBool("Shoot forward"));
		Assert.Same(get<Level_UIScript>("hud").bomb_arr[1], get<Image>("bomb").sprite);
		// No rocket is active yet right after the key press, which shows the spawn is delayed.
		Assert.DoesNotContain(Host.Objects, o => o.name == "rocket(Clone)" && o.activeInHierarchy);
		play("Bangy", "Shoot forward2");
		run(0.16f);
		// One shot leaves 4 rockets, and the HUD number sprite is numbers_arr at that same index.
		Assert.Equal(4, bangy.rockets_number);
		Assert.True(find("rocket(Clone)").activeInHierarchy);
		Assert.Same(get<Level_UIScript>("hud").numbers_arr[4], get<Image>("number").sprite);

		// In the Wait up state the same key shoots upward and takes another rocket, leaving 3.
		play("Bangy", "Wait up");
		run(0.02f);
		Host.Press(KeyCode.Space);
		run(0.02f);
		Assert.Equal(3, bangy.rockets_number);
		Assert.True(get<Animator>("Bangy").GetBool("Shoot up"));

		// A click over a HUD button doesn't fire; away from it, it does (after the forward delay).
		play("Bangy", "Wait");
		run(0.02f);
		Program.hover(find("Menu1"));
		Host.Press(KeyCode.Mouse0);
		run(0.02f);
		Assert.False(get<Animator>("Bangy").GetBool("Shoot forward"));
		// With hover cleared the click is no longer over the HUD, so it fires.
		Program.hover(null);
		Host.Press(KeyCode.Mouse0);
		run(0.02f);
		Assert.True(get<Animator>("Bangy").GetBool("Shoot forward"));
	}

	[Fact]
	public void A_rocket_flies_to_the_brick_ahead_sticks_as_a_mine_and_grows()
	{
		keyPress bangy = at_left_wall();
		// Moving four bricks right to cell 5 gives the rocket a long flight back to the wall.
		bangy.transform.position += new Vector3(4 * Scenes.brick, 0, 0);
		run(0.02f);
		Rocket rocket = fire_forward();
		float x = rocket.transform.position.x;
		run(0.1f);
		// Covering more than 0.9 units in 0.1 s means a speed above 9 units per second.
		Assert.True(rocket.transform.position.x < x - 0.9f);
		// The bloom only turns on once the rocket has stuck.
		Assert.False(rocket.bloom.activeSelf);
		run(1);
		// Stuck at the face of the wall brick (cell 0 spans up to x 1.15), turned and sized by colliders_settings.
		Assert.InRange(rocket.transform.position.x, 1.15f, 1.15f + 0.21f);
		Assert.True(rocket.bloom.activeSelf);
		Assert.Equal(0.3f, rocket.sphere.radius);
		Assert.NotEqual(new Vector3(0, 270, 0), rocket.transform.eulerAngles);
		run(0.6f);
		// After 0.6 s more the mine has grown to full scale 1.
		Assert.Equal(1, rocket.transform.localScale.x);
		Vector3 stuck = rocket.transform.position;
		bool bloomed = false;
		// Polls for up to 200 steps of 0.02 s, which is 4 s, for the bloom Bool, then checks the
		// mine has not moved.
		for (int i = 0; i < 200 && !bloomed; i++) {
			run(0.02f);
			bloomed = rocket.bloom.GetComponent<Animator>().GetBool("Bool");
		}
		Assert.True(bloomed);
		Assert.Equal(stuck, rocket.transform.position);

		// An up shot under the ledge starts inside it and sticks there; its blast leaves the coin on the ledge to fall.
		play("Bangy", "Wait up");
		run(0.02f);
		Host.Press(KeyCode.Space);
		run(1);
		GameObject up = Host.Objects.Single(o => o.name == "rocket(Clone)" && o.activeSelf && o != rocket.gameObject);
		Assert.InRange(up.transform.position.y, 3.3f, 4);
		Program.click(up);
		// After the up mine is clicked, no ledge collider remains at the cell 5, row 2 point.
		Assert.DoesNotContain(Physics.OverlapSphere(new Vector3(5 * Scenes.brick + 0.05f, 2 * Scenes.brick, Scenes.plane), 0.1f), c => c.name == "ledge");
		run(0.3f);
		Assert.True(coin(1).GetComponent<Animator>().GetBool("Fly"));
	}

	[Fact]
	public void A_click_on_a_mine_blows_its_brick_shakes_the_camera_and_throws_Bangy_away()
	{
		keyPress bangy = at_left_wall();
		Rocket rocket = fire_forward();
		run(0.3f);
		// At 0.3 s the scale lies between 0.5 and 0.9, so the mine is still growing when it is
		// clicked.
		Assert.InRange(rocket.transform.localScale.x, 0.5f, 0.9f);
		// Exactly one collider lies at cell 0, row 1: the wall brick the mine is stuck to.
		GameObject wall = Physics.OverlapSphere(new Vector3(0.05f, Scenes.brick, Scenes.plane), 0.1f).Single().gameObject;

		Program.click(rocket.gameObject);
		// Detonating leaves the count at 4, so a click neither spends nor returns a rocket.
		Assert.Equal(4, bangy.rockets_number);
		Assert.False(rocket.gameObject.activeSelf);
		Assert.False(rocket.mous);
		Assert.False(wall.activeSelf);
		Assert.True(CameraScript.bang);
		GameObject explosion = keyPress.explosion_list.Single(e => e.activeSelf);
		Assert.Equal(rocket.transform.position, explosion.transform.position);
		// The single active brick piece starts at the wall's position with no z tilt.
		GameObject piece = keyPress.bang_list.Single(b => b.activeSelf);
		Assert.Equal(wall.transform.position, piece.transform.position);
		Assert.Equal(0, piece.transform.eulerAngles.z);
		Assert.True(keyPress.trap_switch_off);

		run(0.1f);
		// After 0.1 s the piece has moved left past the wall, away from the mine on its right.
		Assert.True(piece.transform.position.x < wall.transform.position.x);
		// Self_remove deactivates the explosion object.
		explosion.SendMessage("Self_remove");
		Assert.False(explosion.activeSelf);
		run(1.5f);
		// Thrown right, away from the mine, two brick lengths, and handed back to gravity.
		Assert.Equal(3 * Scenes.brick, bangy.transform.position.x, 0);
		Assert.Equal(Scenes.brick, bangy.transform.position.y, 1);
		Assert.False(CameraScript.bang);
	}

	[Fact]
	public void A_mine_below_throws_Bangy_up_and_a_blown_coin_takes_the_next_HUD_slot()
	{
		keyPress bangy = enter_level();
		// With one coin already counted, the blown coin becomes the second, so gold_bang_count is
		// 2 and gold_icon2 shows GoldBang.
		keyPress.gold_count = 1;
		play("Bangy", "Wait down");
		run(0.02f);
		Host.Press(KeyCode.Space);
		run(0.3f);
		Rocket rocket = get<Rocket>("rocket(Clone)");
		// The down shot sticks on the floor under Bangy, between y 1.1 and 1.31.
		Assert.InRange(rocket.transform.position.y, 1.1f, 1.1f + 0.21f);
		// The blast reaches half a brick: a coin right beside the mine breaks, the one on the next cell stays.
		GameObject[] coins = Host.Objects.Where(o => o.name == "Gold").ToArray();
		// coins[2] is placed 1.2 right of the mine at y 1.5 to test the blast's reach.
		coins[2].transform.position = new Vector3(rocket.transform.position.x + 1.2f, 1.5f, Scenes.plane);
		Program.click(rocket.gameObject);
		run(0.3f);
		// After 0.3 s Bangy is more than half a brick above his standing height, so the mine below
		// threw him upward.
		Assert.True(bangy.transform.position.y > Scenes.brick + 0.5f);
		Assert.False(coins[2].activeSelf);
		Assert.True(coins[0].activeSelf);
		Assert.Equal(2, keyPress.gold_bang_count);
		Assert.Same(get<GoldScript>("gold_icon2").GoldBang, get<Image>("gold_icon2").sprite);
	}
}
