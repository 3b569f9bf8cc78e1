/*
 * Checks the track screen: browsing tracks, unlocking them, completion and mode choice. The
 * constructor clicks Next from the garage, so each test starts on select_map with prefs empty.
 */
using UnityEngine;
using Xunit;

public class SelectMapTests : GameTest
{
	public SelectMapTests()
	{
		Run("click Next");
	}

	[Fact]
	public void ArrowsShowEachTrackAndGarageGoesBack()
	{
		Assert.True(Shown("Track 1") && Shown("1700 m."));
		Run("click map_Next");
		Assert.True(Shown("Track 2") && Shown("2300 m."));
		Run("click Garage");
		Assert.Equal("garage", Engine.scene);
	}

	[Fact]
	public void UnlockingATrackCostsAThousandTimesItsIndexWhenTheMoneyIsThere()
	{
		// Track 2 costs 2000, so 1500 fails; track 1 costs 1000 and leaves 500.
		PlayerPrefs.SetInt("money", 1500);
		Run("click map_Next", "click map_Next", "click Unlock");
		Assert.True(Shown("2000 $") && Shown("Unlock map for 2000 $"));
		ClickLast("Unlock");
		Assert.Equal(1500, PlayerPrefs.GetInt("money"));
		Assert.Equal(0, PlayerPrefs.GetInt("open_map_2"));
		Run("click Cancel", "click map_Back", "click Unlock");
		ClickLast("Unlock");
		Assert.Equal(500, PlayerPrefs.GetInt("money"));
		Assert.Equal(1, PlayerPrefs.GetInt("open_map_1"));
		Assert.True(Shown("Next") && !Shown("Unlock map for 1000 $"));
	}

	[Fact]
	public void ATrackIsCompletedOnlyWhenAllThreeRecordsBeatItsGoals()
	{
		// A time of 70 and first place meet their goals, but 900 drift points fall short, so the
		// track is not completed; 1001 completes it and opens track 1. Each short wait runs a
		// frame that reads the prefs again.
		PlayerPrefs.SetFloat("your_time_race_0", 70f);
		PlayerPrefs.SetInt("your_position_0", 1);
		PlayerPrefs.SetFloat("your_point_drift_0", 900f);
		Run("wait 0.1");
		Assert.DoesNotContain(Engine.drawn, d => d.style == "completed");
		Assert.Equal(0, PlayerPrefs.GetInt("open_map_1"));
		PlayerPrefs.SetFloat("your_point_drift_0", 1001f);
		Run("wait 0.1");
		Assert.Contains(Engine.drawn, d => d.style == "completed");
		Assert.Equal(1, PlayerPrefs.GetInt("open_map_1"));
	}

	[Fact]
	public void RaceModeIsPickedThenPlayLoadsTheTrack()
	{
		Run("click Next", "click 966 366");
		Assert.True(Shown("Race mode"));
		// The third mode button selects mode 2 and moves the active marker to the right half.
		Assert.Equal(2, PlayerPrefs.GetInt("mode_race"));
		Assert.True(Drawn("active").rect.x > Screen.width / 2);
		Run("click Back");
		Assert.True(Shown("Select map"));
		Run("click Next");
		Rect play = Engine.drawn.Find(d => d.text == "Play").rect;
		// One manual Frame keeps the drawn list of the frame with the click: LoadLevel only sets
		// pending_scene, the map loads at the end of that frame, and a further frame would clear
		// what was drawn.
		Engine.QueueClick(play.center.x, play.center.y);
		Engine.Frame(Host.frame_time);
		Assert.True(Shown("Loading..."));
		Assert.Equal("map", Engine.scene);
	}
}
