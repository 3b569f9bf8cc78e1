/*
 * Plays races from the countdown to the result screen and checks wheel torques, bots, checkpoints,
 * drift scoring, prizes, pause and the pulsing pointer. Most tests reach the track through the
 * menus with Race; Load sets the mode and car in prefs and loads the map scene directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	/// <summary>
	/// The 3.6 second wait runs past the countdown.
	/// </summary>
	private static void Load(int mode, int car)
	{
		PlayerPrefs.SetInt("mode_race", mode);
		PlayerPrefs.SetInt("index_car", car);
		Engine.LoadScene("map");
		Run("wait 3.6");
	}

	[Fact]
	public void SetupOpensTheTrackTheCarAndTheBotsThatTheModeHas()
	{
		Load(0, 2);
		GUI_element gui = Find<GUI_element>();
		// Time trial shows its 1:16 goal and no bot; drift mode hides the first track element and
		// shows a 1000 point goal.
		Assert.True(gui.map_element[0].activeSelf && !gui.car_bot.activeSelf && Shown("1:16 m."));
		Assert.Equal(new[] { false, false, true, false, false, false }, gui.script_player.Select(c => c.gameObject.activeSelf));
		Load(1, 0);
		Assert.True(Find<GUI_element>().car_bot.activeSelf);
		Load(2, 0);
		gui = Find<GUI_element>();
		Assert.True(!gui.map_element[0].activeSelf && !gui.car_bot.activeSelf && Shown("1000"));
	}

	[Fact]
	public void CountdownHoldsThePlayerAndTheBots()
	{
		Run("click Next", "click Next", "click 637 366", "click Play");
		CarControllerV2 car = Find<CarControllerV2>();
		Assert.True(Shown("3") && !car.canControl && !Find<CarAIControl>().driving);
		// Before the countdown ends, canControl is false, so brake stays at 1: no motor torque and
		// full brake torque on every wheel.
		Assert.All(car.wheels, w => Assert.True(w.motorTorque == 0f && w.brakeTorque > 0f));
		// At 1280x720 the gas rect spans x 1122.8 to 1208.1 and y 500 to 656.5, so this touch
		// holds the gas until control starts.
		Run("touch 1165 572", "wait 3.5");
		Assert.True(car.canControl && Find<CarAIControl>().driving);
		Assert.Equal(1500f, car.wheels[0].motorTorque);
	}

	[Fact]
	public void ButtonControlsGiveGasBrakeAndSteering()
	{
		Race(0);
		WheelCollider[] wheels = Find<CarControllerV2>().wheels;
		ClickTouch("gas_texture", 0.5f);
		// Car 0 drives only its front pair.
		Assert.Equal(new[] { 1500f, 1500f, 0f, 0f }, wheels.Select(w => w.motorTorque));
		Assert.Equal(0f, wheels[0].brakeTorque);
		// Gas is cut at 160 because Speed is no longer below this car's top_speed.
		Run("speed 160");
		Assert.Equal(0f, wheels[0].motorTorque);
		ClickTouch("break_texture", 0.5f);
		Assert.Equal(3000f, wheels[3].brakeTorque);
		// A quarter of the way across lands on the pad's left half, giving steer -1, which times
		// 30 is -30.
		ClickTouch("left_right_texture", 0.25f);
		Assert.Equal(-30f, wheels[0].steerAngle);
		ClickTouch("left_right_texture", 0.75f);
		Assert.Equal(30f, wheels[1].steerAngle);
	}

	[Fact]
	public void TiltSteersWithControlOne()
	{
		PlayerPrefs.SetInt("control", 1);
		Race(0);
		WheelCollider[] wheels = Find<CarControllerV2>().wheels;
		Run("tilt -0.5");
		Assert.Equal(-15f, wheels[0].steerAngle);
		ClickTouch("break_texture", 0.5f);
		Assert.True(Drawn("break_texture").rect.x < Screen.width / 2 && wheels[0].brakeTorque > 0f);
	}

	[Fact]
	public void MotorTorqueGoesToTheWheelsJWheelDriveNames()
	{
		// The touch stays held through both loads, so gas applies as soon as the countdown ends:
		// car 2 drives its back pair and car 4 drives all four wheels.
		Run("touch 1165 572");
		Load(0, 2);
		Assert.Equal(new[] { 0f, 0f, 1500f, 1500f }, Find<CarControllerV2>().wheels.Select(w => w.motorTorque));
		Load(0, 4);
		Assert.Equal(new[] { 1500f, 1500f, 1500f, 1500f }, Find<CarControllerV2>().wheels.Select(w => w.motorTorque));
	}

	[Fact]
	public void BotsSteerToTheirWaypointsAndPassThroughACrashAfterThreeSeconds()
	{
		Race(1);
		CarAIControl bot = Find<CarAIControl>();
		Assert.Equal(0f, bot.wheels[0].steerAngle);
		Assert.True(bot.wheels[2].motorTorque > 0f && bot.wheels[2].brakeTorque == 0f);
		bot.transform.position = new Vector3(0f, 0f, 98f);
		Run("wait 0.1");
		Assert.Equal(30f, bot.wheels[0].steerAngle);

		Collider body = bot.GetComponent<Collider>();
		// 2.9 seconds of crash leaves the bot solid; 0.2 more passes three seconds and makes it a
		// trigger, and it turns solid again within 4 seconds.
		Run("crash bot_1 2.9");
		Assert.False(body.isTrigger);
		Run("crash bot_1 0.2");
		Assert.True(body.isTrigger);
		Run("wait 4");
		Assert.False(body.isTrigger);
	}

	[Fact]
	public void CheckpointsCountOnceInARowAndShowTheGapToTheBots()
	{
		Race(1);
		// The same checkpoint passed twice in a row counts once, so the count stays at 1/9.
		Run("pass 4 Player", "pass 4 Player");
		Assert.True(Shown("1/9"));
		// The gap is signed: the player crossing 1 second after the bot shows +1, and crossing 1
		// second before shows -1.
		Run("pass 1 bot_1", "wait 1", "pass 1 Player");
		Assert.Contains(Engine.drawn, d => d.text.StartsWith("+1.") && d.text.EndsWith(" sec."));
		Run("pass 2 Player", "wait 1", "pass 2 bot_2");
		Assert.Contains(Engine.drawn, d => d.text.StartsWith("-1.") && d.text.EndsWith(" sec."));
		Assert.True(Shown("3/9"));
		Assert.Equal(7, GUI_element.chec_point_bot_1);
		// No gap is drawn while bots lead on checkpoint 3; once the player passes, the gap is 2
		// seconds, measured to bot_1, which crossed first.
		Run("wait 2", "pass 3 bot_1", "wait 1", "pass 3 bot_2");
		Assert.DoesNotContain(Engine.drawn, d => d.text.EndsWith(" sec."));
		Run("wait 1", "pass 3 Player");
		Assert.Contains(Engine.drawn, d => d.text.StartsWith("+2.") && d.text.EndsWith(" sec."));
	}

	[Fact]
	public void DriftAboveHalfTopSpeedScoresAndBanksASecondAfterItEnds()
	{
		Race(0);
		// Neither a slip of 4 at 150 nor a slip of 6 at 70 starts a drift, while a slip of 6 at
		// 150 does, showing both a speed and a slip floor.
		Run("speed 150", "slip 4", "wait 1");
		Assert.False(Shown("Drift"));
		Run("speed 70", "slip 6", "wait 1");
		Assert.False(Shown("Drift"));
		Run("speed 150", "wait 1", "slip 0");
		string score = Engine.drawn.Find(d => d.text.StartsWith("+ ")).text.Substring(2);
		// About one second of drifting scores between 75 and 80 points.
		Assert.InRange(int.Parse(score), 75, 80);
		// The score is banked about a second after the slip ends: at 0.9 seconds Drift still
		// shows, and at 1.1 the number shows instead.
		Run("wait 0.9");
		Assert.True(Shown("Drift") && !Shown(score));
		Run("wait 0.2");
		Assert.True(Shown(score) && !Shown("Drift"));
	}

	[Fact]
	public void TimeTrialInTimePaysAndSavesTheTime()
	{
		Race(0);
		// Both laps pass in well under a second, which beats the goal and pays the 500 prize.
		Run(two_laps);
		Run("wait 2");
		Assert.True(Shown("Prize: 500 $"));
		Assert.True(PlayerPrefs.GetInt("money") > 1200);
		Assert.True(PlayerPrefs.GetFloat("your_time_race_0") < 1f);
		Assert.Contains("ad: interstitial", Printed("click Replay"));
		Assert.True(Engine.scene == "map" && Shown("3") && !Shown("Prize: 500 $"));
	}

	[Fact]
	public void TimeTrialTooSlowPaysNoPrize()
	{
		Race(0);
		// After 76 seconds the time already exceeds the 1:16 goal, so no prize is paid and money
		// stays 0.
		Run("wait 76");
		Assert.Contains("ad: interstitial", Printed(two_laps));
		Run("wait 2");
		Assert.True(Shown("Prize: - - - $"));
		Assert.Equal(0, PlayerPrefs.GetInt("money"));
		Assert.True(PlayerPrefs.GetFloat("your_time_race_0") > 76f);
		Run("click Garage");
		Assert.Equal("garage", Engine.scene);
	}

	[Fact]
	public void RaceWonPaysAndSavesFirstPlace()
	{
		Race(1);
		Run(two_laps);
		Run("wait 2");
		Assert.True(Shown("Your position: 1 st place") && Shown("Prize: 500 $"));
		Assert.Equal(500, PlayerPrefs.GetInt("money"));
		Assert.Equal(1, PlayerPrefs.GetInt("your_position_0"));
	}

	[Fact]
	public void RaceBehindABotPaysNoPrize()
	{
		Race(1);
		// bot_1 crosses every checkpoint first, skipping the start crossing, so the player
		// finishes second.
		Run(two_laps.Skip(1).Select(pass => pass.Replace("Player", "bot_1")).ToArray());
		Run(two_laps);
		Run("wait 2");
		Assert.True(Shown("Your position: 2 st place") && Shown("Prize: - - - $"));
		Assert.Equal(0, PlayerPrefs.GetInt("money"));
		Assert.Equal(2, PlayerPrefs.GetInt("your_position_0"));
	}

	[Fact]
	public void DriftModeScoresDoubleAndPaysWhenTheGoalIsBeaten()
	{
		Race(2);
		// Ten seconds of drifting in this mode scores about 1500, roughly twice the time trial
		// rate.
		Run("speed 150", "slip 10", "wait 10", "slip 0", "wait 50.5");
		float points = PlayerPrefs.GetFloat("your_point_drift_0");
		Assert.InRange(points, 1500f, 1510f);
		Run("wait 2");
		Assert.True(Shown("Prize: 500 $"));
		// For 1500 points: 500 plus 1500/20 = 75 plus (1500 - 1000)/4 = 125 gives 700.
		int money = 500 + Mathf.RoundToInt(points / 20) + Mathf.RoundToInt((points - 1000) / 4);
		Assert.InRange(PlayerPrefs.GetInt("money"), money - 1, money + 1);
	}

	[Fact]
	public void DriftGoalMissedPaysNoPrize()
	{
		Race(2);
		// Without drifting, 62.5 seconds ends the run below the goal, with no prize and an
		// interstitial.
		Assert.Contains("ad: interstitial", Printed("wait 62.5"));
		Assert.True(Shown("Prize: - - - $"));
		Assert.Equal(0, PlayerPrefs.GetInt("money"));
	}

	[Fact]
	public void PauseStopsTimeUntilResumeRestartOrMenu()
	{
		Race(0);
		Run("click clear_button");
		// With timeScale at 0, Frame sets deltaTime to 0, so the clock drawn second stays the same
		// through a one second wait.
		Assert.True(Shown("Paused") && Time.timeScale == 0f);
		string clock = Engine.drawn[1].text;
		Run("wait 1");
		Assert.Equal(clock, Engine.drawn[1].text);
		Run("click Resume");
		Assert.Equal(1f, Time.timeScale);
		Run("click clear_button", "click Restart");
		// Restart and Menu both put timeScale back to 1 before leaving.
		Assert.True(Engine.scene == "map" && Time.timeScale == 1f);
		Run("click clear_button", "click Menu");
		Assert.True(Engine.scene == "select_map" && Time.timeScale == 1f);
	}

	[Fact]
	public void PointerPulsesFromGreenToWhiteEverySecond()
	{
		Race(0);
		Material material = Find<Renderer>().material;
		Color start = material.color;
		Run("wait 0.5");
		// Red falls by about 0.5 at half a second and is back at its start after a full second,
		// while green stays at 1.
		Assert.InRange(material.color.r, start.r - 0.6f, start.r - 0.4f);
		Run("wait 0.5");
		Assert.InRange(material.color.r, start.r - 0.06f, start.r + 0.06f);
		Assert.Equal(1f, material.color.g);
	}

	// touches the middle of a control that GUI_element draws, at a fraction of its width
	private static void ClickTouch(string style, float across)
	{
		// Touches at a fraction of the control's width, halfway down its height.
		Rect rect = Drawn(style).rect;
		Run(System.FormattableString.Invariant($"touch {rect.x + rect.width * across} {rect.center.y}"));
	}
}
