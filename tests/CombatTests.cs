/*
 * Checks the helicopter levels 8 and 10: missiles fired with the Fire button, what they do on
 * hitting a wall, an enemy or the president, the crosshair colour, and the win or loss that
 * follows. Each test opens a level through Play.Level, dismisses the objective with ObjectiveOk,
 * then drives clicks, collisions and waits through the host. It reads back visibility, tags,
 * animator states and panels. A check just before and just after each delay shows when a panel
 * appears.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests : Play
{
	/// <summary>
	/// Fires a missile and makes the spawned clone hit the named object, the shortest way to land a
	/// shot.
	/// </summary>
	static void Kill(string enemy) => Do("click Fire", "collide Missile(Clone) " + enemy);

	[Fact]
	public void LevelEightTurnsOnTheHeliAndWinsWhenNoEnemyIsLeft()
	{
		Level(8);
		Assert.True(Shown("HeliFire"));
		Assert.True(Shown("HeliGunner") && Shown("HeliHud"));
		Assert.False(Shown("Arrow"));
		Do("click ObjectiveOk");
		Kill("Enemy1");
		Kill("Enemy2");
		Do("wait 1.1");
		Assert.Equal(0, Get("Enemies").transform.childCount);
		// Both enemies are gone from Enemies by 1.1 s after the kills, yet the win panel comes
		// only after 3.1 s.
		Assert.False(Shown("LevelCompletePanel"));
		Do("wait 2");
		Assert.True(Shown("LevelCompletePanel"));
		// The call's fallback is true, so false proves the level9 key was stored as false, which
		// is how Play.Level unlocks a level.
		Assert.False(PlayerPrefsXY.GetBool("level9", true));
	}

	[Fact]
	public void LevelTenFreesThePresidentThenWins()
	{
		Level(10);
		Do("click ObjectiveOk");
		Kill("Enemy1");
		Kill("Enemy2");
		Do("wait 1.1");
		Assert.Equal("IdleCheer", Get<Animator>("President").state);
		Assert.True(Shown("Freed"));
		Assert.False(Get<Canvas>("HeliControlsCanvas").enabled);
		Do("wait 4.8");
		// The win panel comes between 5.9 and 6.2 seconds after the kills.
		Assert.False(Shown("LevelCompletePanel"));
		Do("wait 0.3");
		Assert.True(Shown("LevelCompletePanel"));
	}

	[Fact]
	public void CrosshairTurnsRedOverEnemiesAndFireLaunchesAtTheLastHit()
	{
		Level(8);
		Do("click ObjectiveOk", "wait 0.1");
		Assert.Equal(new Color(1, 0, 0, 1), Get<Image>("Crosshair").color);
		Do("click Fire");
		var missile = Get("Missile(Clone)");
		Assert.Equal(new Vector3(0, 5, -18), missile.transform.position);
		Assert.True(Vector3.Distance(Vector3.forward, missile.transform.forward) < 0.001f);
		// A z velocity above 9999 means the missile leaves straight along the camera's forward at
		// once.
		Assert.True(missile.GetComponent<Rigidbody>().velocity.z > 9999);
		// Fired 0.1 s after Ok, the missile is still there 2.9 s later and gone 0.2 s after that,
		// so it lives about three seconds.
		Do("wait 2.9");
		Assert.NotNull(GameObject.Find("Missile(Clone)"));
		Do("wait 0.2");
		Assert.Null(GameObject.Find("Missile(Clone)"));
		Kill("Enemy1");
		Do("wait 0.1");
		Assert.Equal(Color.white, Get<Image>("Crosshair").color);
	}

	[Fact]
	public void ProjectileOnAnUntaggedObjectLeavesAnImpact()
	{
		Level(8);
		Do("click ObjectiveOk", "click Fire", "collide Missile(Clone) Wall");
		Assert.True(Shown("Impact(Clone)"));
		Assert.Null(GameObject.Find("Missile(Clone)"));
		Assert.True(Shown("Wall"));
	}

	[Fact]
	public void ProjectileOnAnEnemyLeavesItsRagdoll()
	{
		Level(8);
		Do("click ObjectiveOk");
		Kill("Enemy1");
		Assert.True(Shown("Impact(Clone)"));
		Assert.Null(GameObject.Find("Missile(Clone)"));
		Assert.Equal("Untagged", Get("Enemy1").tag);
		Assert.False(Shown("Enemy1"));
		Assert.Null(Get("Ragdoll1").transform.parent);
		Assert.True(Shown("Ragdoll1"));
		Do("wait 1.1");
		// Ragdoll1 was detached, so the one child left under Enemies is Enemy2.
		Assert.Equal(1, Get("Enemies").transform.childCount);
	}

	[Fact]
	public void ProjectileOnThePresidentLosesTwoSecondsLater()
	{
		Level(10);
		Do("click ObjectiveOk");
		Kill("President");
		Assert.Equal("IdleDieStayDown", Get<Animator>("President").state);
		Assert.Equal("Untagged", Get("President").tag);
		Do("collide Missile(Clone) Wall", "wait 1.9");
		// The fail panel appears between 1.9 and 2.1 seconds after the president is hit.
		Assert.False(Shown("LevelFaillPanel"));
		Do("wait 0.2");
		Assert.True(Shown("LevelFaillPanel"));
	}
}
