/*
 * Checks a mission's flow in the Gameplay scene: spawn and objective with time stopped, per-level
 * time limits, start and finish points guided by the arrow, pickups, the bomb, traffic, and the
 * win and loss panels with their ads and unlocks. Tests open a level with Play.Level, which leaves
 * time frozen until ObjectiveOk is clicked. Host commands then trigger or collide the Drone with
 * scene objects and advance time. Paired waits place each delayed event in a short window, such as
 * a panel absent at 0.9 s and shown at 1.1 s.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : Play
{
	/// <summary>
	/// Compares the looker's forward with the unit vector toward the target, height included; a
	/// distance under 0.01 between two unit vectors allows about half a degree.
	/// </summary>
	static void AssertFaces(string looker, string target)
	{
		var from = Get(looker).transform;
		Assert.True(Vector3.Distance(from.forward, (Get(target).transform.position - from.position).normalized) < 0.01f, looker + " does not face " + target);
	}

	[Fact]
	public void LevelStartsAtItsSpawnWithItsObjectiveAndTimeStopped()
	{
		Level(4);
		Assert.True(Shown("Level4"));
		Assert.False(Shown("Level3"));
		Assert.Equal(new Vector3(400, 10, 0), Get("Drone").transform.position);
		Assert.Equal(40, Get("Drone").transform.rotation.eulerAngles.y, 3);
		Assert.True(Shown("DroneBomb"));
		Assert.True(Shown("LevelObjectivePanel"));
		Assert.Equal("Place the bomb to kill the thugs", Get<Text>("ObjectiveText").text);
		// Time stays stopped until ObjectiveOk is clicked.
		Assert.Equal(0, Time.timeScale);
	}

	[Theory]
	[InlineData(1, 500)]
	[InlineData(2, 500)]
	[InlineData(3, 440)]
	[InlineData(5, 500)]
	[InlineData(6, 320)]
	[InlineData(7, 620)]
	[InlineData(8, 500)]
	[InlineData(9, 440)]
	[InlineData(10, 380)]
	public void EachLevelHasItsTimeLimit(int level, float limit)
	{
		Level(level);
		// Level 1 plays a twelve-second cutscene before Gameplay loads, so it needs the extra
		// wait.
		if (level == 1)
		{
			Do("wait 12.1");
		}
		// Read before ObjectiveOk, so this is the starting value, not a countdown.
		Assert.Equal(limit, Get<timerscript>("Timer").time);
		// Of the listed levels, only level 7 starts with the bomb on the drone.
		Assert.Equal(level == 7, Shown("DroneBomb"));
	}

	[Fact]
	public void ObjectiveOkStartsTheMissionAndPauseStopsIt()
	{
		Level(3);
		Do("click ObjectiveOk");
		Assert.False(Shown("LevelObjectivePanel"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Gameplay.instance.timerIsOn);
		Do("click pause");
		Assert.True(Shown("LevelPausePanel"));
		Assert.Equal(0, Time.timeScale);
		Do("click resume");
		Assert.False(Shown("LevelPausePanel"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void StartPointLeadsToTheFinishWithTheInformationPanel()
	{
		Level(3);
		Do("click ObjectiveOk", "wait 0.1");
		AssertFaces("Arrow", "InitialPoint");
		Assert.False(Shown("FinalPoint"));
		// Reaching the start point removes it, reveals the finish and the Information text, and
		// turns the arrow toward the finish; the text hides again within 3 s.
		Do("trigger Drone InitialPoint", "wait 0.1");
		Assert.Null(GameObject.Find("InitialPoint"));
		Assert.True(Shown("FinalPoint"));
		Assert.True(Shown("Information"));
		AssertFaces("Arrow", "FinalPoint");
		Do("wait 3");
		Assert.False(Shown("Information"));
	}

	[Theory]
	[InlineData(2, "Briefcase", "DroneBriefcase")]
	[InlineData(3, "Guncase", "DroneGun")]
	[InlineData(5, "CD", "DroneCD")]
	public void PickupsAreCollectedOntoTheDrone(int level, string pickup, string carried)
	{
		Level(level);
		Do("click ObjectiveOk", "trigger Drone " + pickup, "wait 0.1");
		Assert.Null(GameObject.Find(pickup));
		Assert.True(Shown(carried));
		Assert.True(Shown("FinalPoint"));
	}

	[Fact]
	public void BombFallsAndIsDetachedASecondLater()
	{
		Level(4);
		Do("click ObjectiveOk", "trigger Drone BombToPlace", "wait 0.1");
		// Dropping the bomb gives it a Rigidbody so it falls; a second later it loses its parent
		// and the placement marker is gone.
		Assert.NotNull(Get<Rigidbody>("DroneBomb"));
		Assert.True(Shown("FinalPoint"));
		Do("wait 1");
		Assert.Null(Get("DroneBomb").transform.parent);
		Assert.Null(GameObject.Find("BombToPlace"));
	}

	[Fact]
	public void ReachingTheFinishWinsAndUnlocksTheNextLevel()
	{
		Level(3);
		Do("click ObjectiveOk", "trigger Drone Guncase", "wait 0.1", "trigger Drone FinalPoint", "wait 0.9");
		Assert.False(Shown("LevelCompletePanel"));
		Do("wait 0.2");
		Assert.True(Shown("LevelCompletePanel"));
		Assert.Equal(0, Time.timeScale);
		// The call's fallback is true, so false shows the next level was unlocked.
		Assert.False(PlayerPrefsXY.GetBool("level4", true));
		Do("click next", "wait 0.1");
		// Printed matches substrings in order, so the ad line must come before the scene load.
		Printed("AdMob: interstitial shown", "scene LevelSelection");
		Assert.True(Get<Button>("4").interactable);
		Assert.False(Shown("Lock4"));
	}

	[Fact]
	public void EnemyRangeLosesASecondLater()
	{
		Level(9);
		Do("click ObjectiveOk", "trigger Drone EnemyRange", "wait 0.9");
		Assert.False(Shown("LevelFaillPanel"));
		Do("wait 0.2");
		Assert.True(Get<AudioSource>("GameLoseSound").isPlaying);
		Assert.True(Shown("LevelFaillPanel"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void HittingAnEnemyLoses()
	{
		Level(3);
		Do("click ObjectiveOk", "collide Drone Enemy1", "wait 1.1");
		Assert.True(Shown("LevelFaillPanel"));
	}

	[Theory]
	[InlineData("restart", "LevelSelection")]
	[InlineData("home", "MainMenu")]
	public void FailPanelButtonsShowAnAdThenLeave(string button, string scene)
	{
		Level(3);
		Do("click ObjectiveOk", "collide Drone Enemy1", "wait 1.1", "click " + button, "wait 0.02");
		Printed("AdMob: interstitial shown", "scene " + scene);
	}

	[Fact]
	public void TimerCountsDownOnlyAfterObjectiveOk()
	{
		Level(2);
		Do("wait 1");
		// Before ObjectiveOk the text stays empty; one second after it, level 2's 500 s has become
		// 499 s, shown as 08:19.
		Assert.Equal("", Get<Text>("Timer").text);
		Do("click ObjectiveOk", "wait 1");
		Assert.Equal("08:19", Get<Text>("Timer").text);
	}

	[Fact]
	public void TimerAtZeroLosesTwoSecondsLater()
	{
		Level(6);
		// Level 6 has 320 s, so at 321.5 s the text reads 00:00, but the fail panel waits until
		// about 322 s and is shown by 322.5 s.
		Do("click ObjectiveOk", "wait 321.5");
		Assert.Equal("00:00", Get<Text>("Timer").text);
		Assert.False(Shown("LevelFaillPanel"));
		Do("wait 1");
		Assert.True(Shown("LevelFaillPanel"));
		// Pause and resume after a loss still bring timeScale back to 1.
		Do("click pause", "click resume", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void InformationIsTypedLetterByLetter()
	{
		Level(3);
		Do("click ObjectiveOk", "trigger Drone InitialPoint", "wait 0.5");
		var typed = Get<Text>("Information").text;
		Assert.InRange(typed.Length, 5, 12);
		// xUnit's StartsWith takes the expected start first, so this asserts the full message
		// begins with what has been typed so far.
		Assert.StartsWith(typed, "Follow the arrow to the finish");
		Do("wait 2");
		Assert.Equal("Follow the arrow to the finish", Get<Text>("Information").text);
	}

	[Fact]
	public void TrafficDrivesItsWaypointsInOrderAndStartsOver()
	{
		Level(3);
		Do("click ObjectiveOk", "wait 1");
		var car = Get("Car").transform;
		// Checks at 1, 3.5, 5.5 and 7.5 s after Ok follow the car along successive waypoint legs
		// and back toward its start.
		Assert.True(car.position.z > -55 && car.position.x < 1);
		Assert.NotEqual(0, Get("Wheel1").transform.rotation.eulerAngles.x);
		Do("wait 2.5");
		Assert.True(car.position.x > 5 && car.position.z > -45);
		Do("wait 2");
		Assert.True(car.position.z < -45);
		Do("wait 2");
		Assert.True(car.position.x < 15);
	}

	[Fact]
	public void TimedObjectIsRemoved()
	{
		Level(3);
		Do("click ObjectiveOk", "wait 4.9");
		// Smoke is removed between 4.9 and 5.1 s after Ok.
		Assert.NotNull(GameObject.Find("Smoke"));
		Do("wait 0.2");
		Assert.Null(GameObject.Find("Smoke"));
	}
}
