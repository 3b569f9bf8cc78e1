/*
 * Checks the garage screen through the host's commands: stepping through cars, buying one, the
 * options dialog, sound, links to other games and the banner. Each test starts in the garage with
 * prefs emptied, so money starts at 0 and car 0 is already owned.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GarageTests : GameTest
{
	[Fact]
	public void ArrowsStepThroughTheCarsAndStopAtBothEnds()
	{
		// At car 0 no back arrow is drawn.
		Assert.DoesNotContain(Engine.drawn, d => d.style == "map_Back");
		// Five steps from index 0 reach index 5, the last car, where the next arrow disappears.
		for (int i = 0; i < 5; i++)
		{
			Run("click map_Next");
		}
		garage script = Find<garage>();
		Assert.Equal(5, PlayerPrefs.GetInt("index_car"));
		Assert.Equal(new[] { false, false, false, false, false, true }, script.car.Select(c => c.activeSelf));
		Assert.DoesNotContain(Engine.drawn, d => d.style == "map_Next");
		Assert.Equal(3, Engine.drawn.Count(d => d.style == "icon_indicators_4"));
		Run("click map_Back");
		Assert.Equal(4, PlayerPrefs.GetInt("index_car"));
		Assert.True(script.car[4].activeSelf);
	}

	[Fact]
	public void BuyingACarSpendsItsPriceOnlyWhenTheMoneyIsThere()
	{
		PlayerPrefs.SetInt("money", 1000);
		// Car 1 costs 1500, so with 1000 the dialog's BUY leaves both money and buy_car_1
		// unchanged.
		Run("click map_Next", "click BUY");
		Assert.True(Shown("1500 $") && Shown("Unlock car for 1500 $"));
		ClickLast("BUY");
		Assert.Equal(1000, PlayerPrefs.GetInt("money"));
		Assert.Equal(0, PlayerPrefs.GetInt("buy_car_1"));
		Run("click Cancel");
		Assert.False(Shown("Unlock car for 1500 $"));

		PlayerPrefs.SetInt("money", 2000);
		Run("click BUY");
		ClickLast("BUY");
		// 2000 minus the 1500 price leaves 500.
		Assert.Equal(500, PlayerPrefs.GetInt("money"));
		Assert.Equal(1, PlayerPrefs.GetInt("buy_car_1"));
		Assert.True(Shown("Next") && !Shown("Unlock car for 1500 $"));
	}

	[Fact]
	public void NextOnAnOwnedCarLoadsTheTracks()
	{
		Assert.Equal(1, PlayerPrefs.GetInt("buy_car_0"));
		Run("click Next");
		Assert.Equal("select_map", Engine.scene);
	}

	[Fact]
	public void OptionsSetControlAndSoundInBothMenus()
	{
		Run("click clear_button");
		Assert.True(Shown("Options"));
		// The third clear_button in the dialog is tilt, and frame_box moves to its x to mark the
		// choice.
		Rect tilt = Engine.drawn.Where(d => d.style == "clear_button").ElementAt(2).rect;
		ClickAt(tilt);
		Assert.Equal(1, PlayerPrefs.GetInt("control"));
		Assert.Equal(tilt.x, Drawn("frame_box").rect.x);
		Run("click Close", "click Next", "click clear_button");
		Assert.True(Shown("Options"));
		// The same dialog, opened from the track screen, sets control back to 0 through its second
		// clear_button.
		Rect buttons = Engine.drawn.Where(d => d.style == "clear_button").ElementAt(1).rect;
		ClickAt(buttons);
		Run("click Close");
		Assert.Equal(0, PlayerPrefs.GetInt("control"));
		Assert.True(Shown("Select map"));
	}

	[Fact]
	public void SoundOffPausesTheListenerAndSilencesClicks()
	{
		Run("click clear_button");
		// The click that turns sound off still plays its own sound, because the listener is paused
		// only after it; later clicks print nothing.
		Rect off = Engine.drawn.Where(d => d.style == "clear_button").Last().rect;
		string point = System.FormattableString.Invariant($"click {off.center.x} {off.center.y}");
		Assert.Contains("sound: click", Printed(point));
		Assert.True(AudioListener.pause);
		Assert.DoesNotContain("sound:", Printed("click Close"));
	}

	[Fact]
	public void MoreGamesPayOnceAndOpenTheirPages()
	{
		// Each game button pays 1000 once and then is no longer drawn, so game_2 brings money to
		// 2000, and more_game on the track screen pays nothing.
		Assert.Contains("page opened: http://play.google.com/store/apps/details?id=com.BrameVio.RaceWithGate", Printed("click game_1"));
		Assert.Equal(1000, PlayerPrefs.GetInt("money"));
		Assert.DoesNotContain(Engine.drawn, d => d.style == "game_1");
		Assert.Contains("ExtremeRise", Printed("click game_2"));
		Assert.Equal(2000, PlayerPrefs.GetInt("money"));
		Assert.DoesNotContain(Engine.drawn, d => d.style == "game_2");
		Assert.Contains("com.JALDERA.driveRace", Printed("click rating"));
		Run("click Next");
		Assert.Contains("developer?id=", Printed("click more_game"));
		Assert.Equal(2000, PlayerPrefs.GetInt("money"));
	}

	[Fact]
	public void BannerShowsOnlyWhileAdsAreOn()
	{
		Assert.Contains("ad: banner", Printed("click Next", "click Garage"));
		// An ads pref of 1 stops the banner.
		PlayerPrefs.SetInt("ads", 1);
		Assert.DoesNotContain("ad:", Printed("click Next", "click Garage"));
	}
}
