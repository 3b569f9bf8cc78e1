/*
 * Runs one race session and its on-screen interface. Start reads the map, car, race mode and
 * control layout from PlayerPrefs, places the cars and sets laps, time limit, drift target and
 * prize. Update runs the start countdown, ticks the race clock (or the mode 2 time limit),
 * accumulates drift points, and on finishing pays money and writes records back to PlayerPrefs,
 * guarded by the finish flag. OnGUI only reads that state to draw the panels, pause menu and, two
 * seconds after finishing, the results screen with scene-change buttons.
 */
using UnityEngine;

/// <summary>
/// Start indexes map_element by map number, script_player by car number and script_bot at 0, 1 and
/// 2, so these arrays must be set and long enough before the scene starts.
/// </summary>
public class GUI_element : MonoBehaviour {
	
	public GameObject[] map_element;
	public GameObject car_player;
	public GameObject car_bot;
	
	/// <summary>
	/// Read once in Start; a value of 0 makes each loss, restart and replay call
	/// LoadInterstitialAd.
	/// </summary>
	private int ads;
	/// <summary>
	/// 0 draws the steering pad plus gas and brake images; any other value draws only gas and
	/// brake, with brake moved to the left.
	/// </summary>
	private int control;
	private int index_car;
	private int money;
	
	/// <summary>
	/// Best placing stored for this map; a stored 5 is shown as no record.
	/// </summary>
	private int your_position;
	
	public GUIStyle completed_box;
	public GUIStyle finish_box_rez;
	public GUIStyle finish_box;
	public GUIStyle left_right_texture;
	public GUIStyle gas_texture;
	public GUIStyle break_texture;
	public GUIStyle button;
	public GUIStyle blackout;
	public GUIStyle clear_button;
	public GUIStyle top_panel_drift;
	public GUIStyle top_panel;
	public GUIStyle text;
	
	public CarControllerV2[] script_player;
	public CarAIControl[] script_bot;
	
	/// <summary>
	/// Money parts computed once at finish and shown on the results panel; prize_for_time is only
	/// ever set in mode 0.
	/// </summary>
	private int prize_for_time;
	private int prize_for_drift;
	private int prize_for_drift_bonus;
	/// <summary>
	/// Sum of the time or bonus part and the drift part, without the base prize.
	/// </summary>
	private int summa_prize;
	private int prize;
	private int laps;
	/// <summary>
	/// Drift score to beat in mode 2; the top panel colours the live score against it.
	/// </summary>
	private int point_drift;
	private int indexMap;
	/// <summary>
	/// 1 means a win; modes 0 and 2 otherwise use 2, mode 1 copies
	/// finish_chekPoint.finish_position.
	/// </summary>
	private int positions;
	
	private float your_point_drift;
	/// <summary>
	/// Counts down from 2 after finishing; while positive the finish banner shows, after that the
	/// results panel.
	/// </summary>
	private float timer_finish;
	private float timer_start = 3f;
	/// <summary>
	/// Mode 0 time limit in seconds, mode 2 remaining seconds counting down; stays 0 in mode 1.
	/// </summary>
	private float time_to_race;
	private float time_to_race_ss;
	private float time_to_race_mm;
	/// <summary>
	/// Total checkpoint count captured at Start, used as the fixed reference for the lap counter
	/// text.
	/// </summary>
	private float current_lap;
		
	/// <summary>
	/// Reset to 1 second on every drifting frame; pending points are banked only after it runs out,
	/// so drifts less than a second apart chain into one popup.
	/// </summary>
	private float timer_drift;
	private float drift_point;
	/// <summary>
	/// Points of the current drift chain, shown as "+ n" while timer_drift is positive.
	/// </summary>
	private float drift_point_temporarily;
	
	private float mm;
	private float ss;
	/// <summary>
	/// Elapsed race seconds in modes 0 and 1; mm and ss are its minute and second split, recomputed
	/// every Update.
	/// </summary>
	private float time_race;
	
	private float your_time_race;
	private float your_time_race_ss;
	private float your_time_race_mm;
	
	/// <summary>
	/// Public statics let other scripts read and change them without a reference; statics also keep
	/// their values across scene loads, which is why Start resets them.
	/// </summary>
	public static int chec_point_bot_1;
	public static int chec_point_bot_2;
	public static int chec_point_bot_3;
	
	/// <summary>
	/// Checkpoints left for the player; Update ends a lap race once this drops below zero.
	/// </summary>
	public static int chec_point = 4;
	
	public static int id_chec;
	
	private bool finish;
	private bool paused;
	
	void Start () 
	{
		ads = PlayerPrefs.GetInt("ads");
		// Integer division: a 1920-pixel-wide screen gives a font size of 54.
		button.fontSize=Screen.width/35;
		
		money = PlayerPrefs.GetInt("money");
		
		indexMap = PlayerPrefs.GetInt("indexMap");
		
		// Per-map keys append the map index, so map 3 reads your_time_race_3.
		your_time_race = PlayerPrefs.GetFloat("your_time_race_" + indexMap);
		your_position = PlayerPrefs.GetInt("your_position_" + indexMap);
		your_point_drift = PlayerPrefs.GetFloat("your_point_drift_" + indexMap);
		
		index_car = PlayerPrefs.GetInt("index_car");
		control = PlayerPrefs.GetInt("control");
		
		// Splits the stored best time into minutes and seconds to tenths: 76.04 gives mm 1 and ss
		// round(760.4)/10 - 60 = 16, displayed as 1:16.
		your_time_race_mm = Mathf.Floor(your_time_race / 60f);
		if(your_time_race_mm < 1)
		{
			your_time_race_ss = Mathf.Round(your_time_race * 10f)/10f;
		}
		else
		{
			your_time_race_ss = Mathf.Round(your_time_race * 10f)/10f - 60f * your_time_race_mm;
		}
		
		// Each map block sets mode parameters and start poses: mode 0 hides the bot car and sets a
		// time limit, mode 1 keeps the bot and sets only laps, mode 2 hides map_element and the
		// bot and sets 60 seconds with a drift target. An indexMap outside 0 to 7 matches no
		// block, leaving laps, prize and limit at 0.
		if(indexMap == 0)
		{
			if(PlayerPrefs.GetInt("mode_race") == 0)
			{
				map_element[indexMap].SetActive(true);
				car_bot.SetActive(false);
				laps = 2;
				time_to_race = 76;
			}
			if(PlayerPrefs.GetInt("mode_race") == 1)
			{
				map_element[indexMap].SetActive(true);
				laps = 2;
			}
			if(PlayerPrefs.GetInt("mode_race") == 2)
			{
				map_element[indexMap].SetActive(false);
				car_bot.SetActive(false);
				time_to_race = 60;
				point_drift = 1000;
			}
			
			// Base prize paid on a win; it grows by 250 per map, from 500 on map 0 to 2250 on map
			// 7.
			prize = 500;
			
			// Fixed world poses per map; the bot car is still placed in modes where it was
			// deactivated above.
			car_player.transform.position = new Vector3(-118, 0, -53);
			car_player.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
			
			car_bot.transform.position = new Vector3(-120.35f, 0f, -59f);
			car_bot.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		}
		
		if(indexMap == 1)
		{
			if(PlayerPrefs.GetInt("mode_race") == 0)
			{
				map_element[indexMap].SetActive(true);
				car_bot.SetActive(false);
				laps = 2;
				time_to_race = 100;
			}
			if(PlayerPrefs.GetInt("mode_race") == 1)
			{
				map_element[indexMap].SetActive(true);
				laps = 2;
			}
			if(PlayerPrefs.GetInt("mode_race") == 2)
			{
				map_element[indexMap].SetActive(false);
				car_bot.SetActive(false);
				time_to_race = 60;
				point_drift = 1500;
			}
			
			prize = 750;
			
			car_player.transform.position = new Vector3(32.45f, 0f, -43.2f);
			car_player.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		
			car_bot.transform.position = new Vector3(34.6f, 0f, -37.5f);
			car_bot.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		}
		
		if(indexMap == 2)
		{
			if(PlayerPrefs.GetInt("mode_race") == 0)
			{
				map_element[indexMap].SetActive(true);
				car_bot.SetActive(false);
				laps = 2;
				time_to_race = 103;
			}
			if(PlayerPrefs.GetInt("mode_race") == 1)
			{
				map_element[indexMap].SetActive(true);
				laps = 2;
			}
			if(PlayerPrefs.GetInt("mode_race") == 2)
			{
				map_element[indexMap].SetActive(false);
				car_bot.SetActive(false);
				time_to_race = 60;
				point_drift = 1750;
			}
			
			prize = 1000;
			
			car_player.transform.position = new Vector3(-408.3f, 0f, 115.57f);
			car_player.transform.rotation = Quaternion.Euler(0, 0f, 0f);
		
			car_bot.transform.position = new Vector3(-410.62f, 0f, 110.06f);
			car_bot.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		}
		
		if(indexMap == 3)
		{
			if(PlayerPrefs.GetInt("mode_race") == 0)
			{
				map_element[indexMap].SetActive(true);
				car_bot.SetActive(false);
				laps = 2;
				time_to_race = 112;
			}
			if(PlayerPrefs.GetInt("mode_race") == 1)
			{
				map_element[indexMap].SetActive(true);
				laps = 2;
			}
			if(PlayerPrefs.GetInt("mode_race") == 2)
			{
				map_element[indexMap].SetActive(false);
				car_bot.SetActive(false);
				time_to_race = 60;
				point_drift = 2000;
			}
			
			prize = 1250;
			
			car_player.transform.position = new Vector3(-284.95f, 0f, 316.02f);
			car_player.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
		
			car_bot.transform.position = new Vector3(-279.45f, 0f, 313.62f);
			car_bot.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
		}
		
		if(indexMap == 4)
		{
			if(PlayerPrefs.GetInt("mode_race") == 0)
			{
				map_element[indexMap].SetActive(true);
				car_bot.SetActive(false);
				laps = 3;
				time_to_race = 150;
			}
			if(PlayerPrefs.GetInt("mode_race") == 1)
			{
				map_element[indexMap].SetActive(true);
				laps = 3;
			}
			if(PlayerPrefs.GetInt("mode_race") == 2)
			{
				map_element[indexMap].SetActive(false);
				car_bot.SetActive(false);
				time_to_race = 60;
				point_drift = 2150;
			}
			
			prize = 1500;
			
			car_player.transform.position = new Vector3(-224.48f, 0f, 208.89f);
			car_player.transform.rotation = Quaternion.Euler(0, 90f, 0f);
		
			car_bot.transform.position = new Vector3(-229.98f, 0f, 211.29f);
			car_bot.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		}
		
		if(indexMap == 5)
		{
			if(PlayerPrefs.GetInt("mode_race") == 0)
			{
				map_element[indexMap].SetActive(true);
				car_bot.SetActive(false);
				laps = 3;
				time_to_race = 190;
			}
			if(PlayerPrefs.GetInt("mode_race") == 1)
			{
				map_element[indexMap].SetActive(true);
				laps = 3;
			}
			if(PlayerPrefs.GetInt("mode_race") == 2)
			{
				map_element[indexMap].SetActive(false);
				car_bot.SetActive(false);
				time_to_race = 60;
				point_drift = 2300;
			}
			
			prize = 1750;
			
			car_player.transform.position = new Vector3(-183.84f, 0f, -146.47f);
			car_player.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		
			car_bot.transform.position = new Vector3(-181.44f, 0f, -140.97f);
			car_bot.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		}
		
		if(indexMap == 6)
		{
			if(PlayerPrefs.GetInt("mode_race") == 0)
			{
				map_element[indexMap].SetActive(true);
				car_bot.SetActive(false);
				laps = 2;
				time_to_race = 158;
			}
			if(PlayerPrefs.GetInt("mode_race") == 1)
			{
				map_element[indexMap].SetActive(true);
				laps = 2;
			}
			if(PlayerPrefs.GetInt("mode_race") == 2)
			{
				map_element[indexMap].SetActive(false);
				car_bot.SetActive(false);
				time_to_race = 60;
				point_drift = 2400;
			}
			
			prize = 2000;
			
			car_player.transform.position = new Vector3(-442.09f, 0f, 137.24f);
			car_player.transform.rotation = Quaternion.Euler(0, 0f, 0f);
		
			car_bot.transform.position = new Vector3(-444.49f, 0f, 131.74f);
			car_bot.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		}
		
		if(indexMap == 7)
		{
			if(PlayerPrefs.GetInt("mode_race") == 0)
			{
				map_element[indexMap].SetActive(true);
				car_bot.SetActive(false);
				laps = 3;
				time_to_race = 125;
			}
			if(PlayerPrefs.GetInt("mode_race") == 1)
			{
				map_element[indexMap].SetActive(true);
				laps = 3;
			}
			if(PlayerPrefs.GetInt("mode_race") == 2)
			{
				map_element[indexMap].SetActive(false);
				car_bot.SetActive(false);
				time_to_race = 60;
				point_drift = 2500;
			}
			
			prize = 2250;
			
			car_player.transform.position = new Vector3(-356.84f, 0f, 147.19f);
			car_player.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		
			car_bot.transform.position = new Vector3(-362.34f, 0f, 149.59f);
			car_bot.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		}
		
		// Same split for the time limit: map 4 in mode 0 has 150 s, giving mm 2 and ss 30, drawn
		// in yellow as 2:30.
		time_to_race_mm = Mathf.Floor(time_to_race / 60f);
		
		if(time_to_race_mm < 1)
		{
			time_to_race_ss = Mathf.Round(time_to_race * 10f)/10f;
		}
		else
		{
			time_to_race_ss = Mathf.Round(time_to_race * 10f)/10f - 60f * time_to_race_mm;
		}
		
		timer_finish = 2f;
		id_chec = 0;
		// Replaces the 3-second field initializer, so the countdown shows 3 for half a second
		// before stepping down.
		timer_start = 3.5f;
		// Four checkpoints per lap, so 2 laps start at 8; in mode 2 laps stays 0, making this 0,
		// and that mode ends on its timer instead.
		chec_point = 4 * laps;
		
		chec_point_bot_1 = 4 * laps;
		chec_point_bot_2 = 4 * laps;
		chec_point_bot_3 = 4 * laps;
		
		// Kept at the starting total so OnGUI can show checkpoints passed as the difference from
		// it.
		current_lap = chec_point;
		
		finish = false;
		
		// Only the chosen car's object stays active; its controller and the three bots stay locked
		// until the countdown ends in Update.
		for(int i = 0; i < script_player.Length; i++)
		{
			script_player[i].gameObject.SetActive(i == index_car);
		}
		
		script_player[index_car].canControl = false;
		
		script_bot[0].driving = false;
		script_bot[1].driving = false;
		script_bot[2].driving = false;
		
		paused = false;
	}
	
	void Update () 
	{
		// Lap races end here once chec_point goes negative; setting finish first keeps the payout
		// and record writes to a single frame.
		if(chec_point < 0 && !finish)
		{
			finish = true;
			script_player[index_car].canControl = false;
			
			if(PlayerPrefs.GetInt("mode_race") == 0)
			{
				if(time_to_race > time_race)
				{
					// Win when finishing under the limit: limit 76, time 70.4 and drift 1234 give
					// 6 * 10 = 60 plus 123 plus base prize 500, so money rises by 683.
					prize_for_time = (Mathf.RoundToInt(time_to_race - time_race)) * 10;
					prize_for_drift = Mathf.RoundToInt(drift_point / 10);
					
					money += prize_for_time + prize_for_drift + prize;
					PlayerPrefs.SetInt("money", money);
					positions = 1;
					
					// The stored best time is replaced only when it is greater than this run's
					// time, saved rounded to tenths.
					if(PlayerPrefs.GetFloat("your_time_race_" + indexMap) > time_race)
					{
						PlayerPrefs.SetFloat("your_time_race_" + indexMap, Mathf.Round(time_race * 10f)/10f);
					}
				}
				else  
				{
					if(ads == 0)
					{
						AdmobAd.Instance().LoadInterstitialAd();
					}
					
					// A loss pays a quarter of the win drift rate: 1234 drift points give
					// RoundToInt(30.85) = 31.
					prize_for_drift = Mathf.RoundToInt(drift_point / 40);
					
					money += prize_for_drift;
					PlayerPrefs.SetInt("money", money);
					positions = 2;
					
					if(PlayerPrefs.GetFloat("your_time_race_" + indexMap) > time_race)
					{
						PlayerPrefs.SetFloat("your_time_race_" + indexMap, Mathf.Round(time_race * 10f)/10f);
					}
					
					script_player[index_car].canControl = false;
				}
			}
			
			if(PlayerPrefs.GetInt("mode_race") == 1)
			{
				// Mode 1 placing comes from finish_chekPoint rather than from the clock; only
				// first place earns the base prize.
				positions = finish_chekPoint.finish_position;
				
				if(positions == 1)
				{
					prize_for_drift = Mathf.RoundToInt(drift_point / 10);
					money += prize_for_drift + prize;
					PlayerPrefs.SetInt("money", money);
				}
				else
				{
					if(ads == 0)
					{
						AdmobAd.Instance().LoadInterstitialAd();
					}
					
					prize_for_drift = Mathf.RoundToInt(drift_point / 40);
					
					money += prize_for_drift;
					PlayerPrefs.SetInt("money", money);
				}
				
				// Lower placing is better, so the stored value is replaced only when it is greater
				// than the new one.
				if(PlayerPrefs.GetInt("your_position_" + indexMap) > positions)
				{
					PlayerPrefs.SetInt("your_position_" + indexMap, positions);
				}
			}
			
			// In mode 1 prize_for_time stays 0, so the bonus shown equals the drift part.
			summa_prize = prize_for_time + prize_for_drift;
		}
		
		// Mode 2 ends when its countdown reaches zero instead of on checkpoints.
		if(PlayerPrefs.GetInt("mode_race") == 2 && time_to_race <= 0 && !finish)
		{
			finish = true;
			script_player[index_car].canControl = false;
			
			// Beating the target pays drift / 20 plus a quarter of the excess: target 1000 and
			// 1600 points give 80 + 150 + base prize 500 = 730; a loss at 900 points pays only 18.
			if(point_drift < drift_point)
			{
				prize_for_drift = Mathf.RoundToInt(drift_point / 20);
				prize_for_drift_bonus = Mathf.RoundToInt((drift_point - point_drift) / 4);
				
				money += prize_for_drift_bonus + prize_for_drift + prize;
				PlayerPrefs.SetInt("money", money);
				positions = 1;
			}
			else
			{
				if(ads == 0)
				{
					AdmobAd.Instance().LoadInterstitialAd();
				}
				
				prize_for_drift = Mathf.RoundToInt(drift_point / 50);
				
				money += prize_for_drift;
				PlayerPrefs.SetInt("money", money);
				positions = 2;
			}
			
			// Higher drift scores are better; the record is saved rounded to whole points.
			if(drift_point > PlayerPrefs.GetFloat("your_point_drift_" + indexMap))
			{
				PlayerPrefs.SetFloat("your_point_drift_" + indexMap, Mathf.Round(drift_point));
			}
			
			summa_prize = prize_for_drift_bonus + prize_for_drift;
		}
		
		// Counts 3.5 seconds down; the frame it crosses zero hands control to the player car and
		// all three bots.
		if(timer_start > 0)
		{
			timer_start -= Time.deltaTime;
			
			if(timer_start <= 0)
			{
				script_player[index_car].canControl = true;
				
				script_bot[0].driving = true;
				script_bot[1].driving = true;
				script_bot[2].driving = true;
			}
		}
		
		// Drives the two-second finish banner before the results panel appears.
		if(finish)
		{
			if(timer_finish > 0)
			{
				timer_finish -= Time.deltaTime;
			}
		}
		
		// Points accrue only while drift.drift_go is set and CarControllerV2.Speed exceeds
		// half_speed; mode 2 earns Speed per second, other modes half. At speed 40 for 0.5 s that
		// is 20 points in mode 2 and 10 otherwise.
		if(drift.drift_go && CarControllerV2.half_speed < CarControllerV2.Speed)
		{
			if(PlayerPrefs.GetInt("mode_race") == 2)
			{
				drift_point_temporarily += Time.deltaTime * CarControllerV2.Speed;
			}
			else
			{
				drift_point_temporarily += Time.deltaTime * CarControllerV2.Speed / 2;
			}
			
			timer_drift = 1f;
		}
		else
		{
			// After a full second without drifting the chain is added to drift_point and cleared;
			// this runs every such frame, adding 0 when nothing is pending.
			if(timer_drift > 0)
			{
				timer_drift -= Time.deltaTime;
			}
			else
			{
				drift_point += drift_point_temporarily;
				drift_point_temporarily = 0;
			}
		}
		
		// The clock runs only between the end of the countdown and the finish, so the frozen
		// time_race is what the results show.
		if(timer_start <= 0 && !finish)
		{
			if(PlayerPrefs.GetInt("mode_race") == 2)
			{
				time_to_race -= Time.deltaTime;
			}
			else
			{
				time_race += Time.deltaTime;
			}
		}
		
		// Example: 83.27 s gives mm 1 and ss round(832.7)/10 - 60 = 23.3, shown as 1:23.3.
		mm = Mathf.Floor(time_race / 60f);
		
		if(mm < 1)
		{
			ss = Mathf.Round(time_race * 10f)/10f;
		}
		else
		{
			ss = Mathf.Round(time_race * 10f)/10f - 60f * mm;
		}
	}
	
	void OnGUI()
	{
		// The shared text style is changed by almost every label below, so its size and alignment
		// are reset at the start of each OnGUI pass.
		text.fontSize = Screen.width/45;
		text.alignment = TextAnchor.UpperLeft;
		
		if(PlayerPrefs.GetInt("mode_race") == 0)
		{
			GUI.Box(new Rect(Screen.width * 0.01f, Screen.height *0.01f , (Screen.width/1.3f), (Screen.height/12)), "", top_panel);
			
			text.normal.textColor = Color.yellow;
			// Time limit in yellow to the right, elapsed time in white to its left.
			GUI.Label(new Rect((Screen.width/1.44f), Screen.height *0.03f, (Screen.width/5), (Screen.height/10)), time_to_race_mm + ":" + time_to_race_ss + " m.", text);
			
			text.normal.textColor = Color.white;
			GUI.Label(new Rect((Screen.width/1.95f), Screen.height * 0.03f, (Screen.width/5), (Screen.height/10)), mm + ":" + ss + " m.", text);
			
			text.fontSize = Screen.width/25;
			text.normal.textColor = Color.white;
			// Checkpoint counter: with a total of 8 and chec_point at 5 this reads 3/9.
			GUI.Label(new Rect((Screen.width/6.5f), Screen.height *0.01f, (Screen.width/5), (Screen.height/10)), (((chec_point - current_lap) * -1) + "/" + (current_lap + 1)), text);
			
			text.fontSize = Screen.width/30;
			text.normal.textColor = Color.green;
			text.alignment = TextAnchor.UpperCenter;
			GUI.Label(new Rect((Screen.width/3.75f), Screen.height * 0.018f, (Screen.width/5), (Screen.height/10)), "" + Mathf.Round(drift_point), text);
		}
		
		if(PlayerPrefs.GetInt("mode_race") == 1)
		{
			GUI.Box(new Rect(Screen.width * 0.01f, Screen.height *0.01f , (Screen.width/1.3f), (Screen.height/12)), "", top_panel);
			
			text.normal.textColor = Color.white;
			GUI.Label(new Rect((Screen.width/1.95f), Screen.height * 0.03f, (Screen.width/5), (Screen.height/10)), mm + ":" + ss + " m.", text);
			// Mode 1 has no time limit, so dashes fill the limit slot.
			GUI.Label(new Rect((Screen.width/1.44f), Screen.height *0.03f, (Screen.width/5), (Screen.height/10)), "- - : - -", text);
			
			text.fontSize = Screen.width/25;
			text.normal.textColor = Color.white;
			GUI.Label(new Rect((Screen.width/6), Screen.height *0.01f, (Screen.width/5), (Screen.height/10)), (((chec_point - current_lap) * -1) + "/" + (current_lap + 1)), text);
			
			text.fontSize = Screen.width/30;
			text.normal.textColor = Color.green;
			text.alignment = TextAnchor.UpperCenter;
			GUI.Label(new Rect((Screen.width/3.75f), Screen.height * 0.018f, (Screen.width/5), (Screen.height/10)), "" + Mathf.Round(drift_point), text);
		}
			
		if(PlayerPrefs.GetInt("mode_race") == 2)
		{
			GUI.Box(new Rect(Screen.width * 0.01f, Screen.height *0.01f , (Screen.width/1.3f), (Screen.height/12)), "", top_panel_drift);
			
			text.normal.textColor = Color.white;
			// Remaining seconds rounded to tenths.
			GUI.Label(new Rect((Screen.width/1.93f), Screen.height * 0.03f, (Screen.width/5), (Screen.height/10)), Mathf.Round(time_to_race * 10f)/10f + " s.", text);
			GUI.Label(new Rect((Screen.width/1.44f), Screen.height *0.03f, (Screen.width/5), (Screen.height/10)), "- - : - -", text);
			
			text.fontSize = Screen.width/30;
			text.alignment = TextAnchor.UpperCenter;
			// Live score stays red until it reaches the target shown in yellow beside it.
			if(drift_point < point_drift)
			{
				text.normal.textColor = Color.red;
			}
			else
			{
				text.normal.textColor = Color.green;
			}
			GUI.Label(new Rect((Screen.width/3.85f), Screen.height * 0.018f, (Screen.width/5), (Screen.height/10)), "" + Mathf.Round(drift_point), text);
			
			text.normal.textColor = Color.yellow;
			GUI.Label(new Rect((Screen.width/11.5f), Screen.height * 0.018f, (Screen.width/5), (Screen.height/10)), "" + point_drift, text);
		}
		
		if(timer_start > 0)
		{
			text.fontSize = Screen.width/15;
			text.normal.textColor = Color.green;
			text.alignment = TextAnchor.UpperCenter;
			// Floor of the remaining countdown, so it shows 3, 2, 1 and then 0 during the last
			// second.
			GUI.Label(new Rect(0, Screen.height/5, Screen.width, (Screen.height/3)), "" + Mathf.Floor(timer_start), text);
		}
		
		// The drift popup stays up through the one-second grace period while the chain is pending.
		if(timer_drift > 0)
		{
			text.fontSize = Screen.width/20;
			text.normal.textColor = Color.white;
			text.alignment = TextAnchor.UpperCenter;
			GUI.Label(new Rect(0, Screen.height * 0.1f, Screen.width, (Screen.height/3)), "Drift", text);
			GUI.Label(new Rect(0, Screen.height * 0.18f, Screen.width, (Screen.height/3)), "+ " + Mathf.Round(drift_point_temporarily), text);
		}
		
		// These are image boxes only; nothing here reacts to touches on them.
		if(control == 0)
		{
			GUI.Box(new Rect(Screen.width * 0.05f, Screen.height / 1.30f, (Screen.width/5), (Screen.height/8)), "", left_right_texture);
			
			GUI.Box(new Rect(Screen.width / 1.14f, Screen.height / 1.44f, (Screen.width/15), (Screen.height/4.6f)), "", gas_texture);
			
			GUI.Box(new Rect(Screen.width / 1.34f, Screen.height / 1.23f, (Screen.width/15), (Screen.height/10)), "", break_texture);
		}
		else
		{
			GUI.Box(new Rect(Screen.width / 1.14f, Screen.height / 1.44f, (Screen.width/15), (Screen.height/4.6f)), "", gas_texture);
			
			GUI.Box(new Rect(Screen.width * 0.05f, Screen.height / 1.23f, (Screen.width/15), (Screen.height/10)), "", break_texture);
		}
		
		// The pause button sits over the top-left corner of the panel and does nothing after the
		// finish.
		if(GUI.Button(new Rect(Screen.width * 0.01f, Screen.height *0.01f , (Screen.width/15), (Screen.height/12)), "", clear_button))
		{
			if(!finish)
			{
				paused = true;
				// A time scale of 0 makes Time.deltaTime 0, so every timer and clock in Update
				// freezes while paused.
				Time.timeScale = 0;
			}
		}
		
		if(paused)
		{
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "", blackout);
			
			text.fontSize = Screen.width/15;
			text.normal.textColor = Color.white;
			text.alignment = TextAnchor.UpperCenter;
			GUI.Label(new Rect(0, Screen.height *0.05f, Screen.width, (Screen.height/3)), "Paused", text);
			
			if(GUI.Button(new Rect(Screen.width / 2.8f, Screen.height / 4, Screen.width / 3.5f, Screen.height / 8), "Resume", button))
			{
				paused = false;
				Time.timeScale = 1;
			}
			
			// Time.timeScale is global and survives a scene load, so Restart and Menu set it back
			// to 1.
			if (GUI.Button(new Rect(Screen.width / 2.8f, Screen.height / 2.4f, Screen.width / 3.5f, Screen.height / 8), "Restart", button))
			{
				Application.LoadLevel("map");
				
				if(ads == 0)
				{
					AdmobAd.Instance().LoadInterstitialAd();
				}
				
				Time.timeScale = 1;
			}
			
			if (GUI.Button(new Rect(Screen.width / 2.8f, Screen.height / 1.715f, Screen.width / 3.5f, Screen.height / 8), "Menu", button))
			{
				Application.LoadLevel("select_map");
				Time.timeScale = 1;
			}
		}
		
		if(finish)
		{
			if(timer_finish > 0)
			{
				GUI.Box(new Rect(Screen.width * 0.05f, Screen.height / 2.50f, Screen.width / 1.1f, Screen.height / 6), "", finish_box);
			}
		}
		
		// timer_finish only decreases after finishing, so the results panel cannot appear earlier.
		if(timer_finish <= 0)
		{
			GUI.Box(new Rect(Screen.width / 4, Screen.height / 5, Screen.width / 2f, Screen.height / 1.7f), "", finish_box_rez);
			
			if(PlayerPrefs.GetInt("mode_race") == 0)
			{
				text.fontSize = Screen.width/45;
				text.normal.textColor = Color.white;
				text.alignment = TextAnchor.UpperLeft;
				GUI.Label(new Rect((Screen.width/3.85f), Screen.height /3.2f, (Screen.width), (Screen.height/3)), "Time to race: " + time_to_race_mm + ":" + time_to_race_ss + " min.", text);
				
				text.normal.textColor = Color.green;
				// A stored best time of 1000 is shown as no record.
				if(your_time_race == 1000)
				{
					GUI.Label(new Rect((Screen.width/1.9f), Screen.height/3.2f, (Screen.width/4.95f), (Screen.height/10)), "Record:    - - : - -", text);
				}
				else
				{
					GUI.Label(new Rect((Screen.width/1.9f), Screen.height/3.2f, (Screen.width/4.95f), (Screen.height/10)), "Record: " + your_time_race_mm + ":" + your_time_race_ss + " min." , text);
				}
				text.normal.textColor = Color.yellow;
				GUI.Label(new Rect((Screen.width/3.85f), Screen.height /2.8f, (Screen.width/5), (Screen.height/10)), "Your time: " + mm + ":" + ss + " min.", text);
				
				text.normal.textColor = Color.green;
				GUI.Label(new Rect((Screen.width/1.8f), Screen.height/2.8f, (Screen.width/5), (Screen.height/10)), "+ " + prize_for_time + " $", text);
				
				text.normal.textColor = Color.white;
				GUI.Label(new Rect((Screen.width/3.85f), Screen.height /2.4f, (Screen.width/5), (Screen.height/10)), "Drift: " + Mathf.Round(drift_point), text);
				
				text.normal.textColor = Color.green;
				GUI.Label(new Rect((Screen.width/1.8f), Screen.height/2.4f, (Screen.width/5), (Screen.height/10)), "+ " + prize_for_drift + " $", text);
				
				// The base prize, bonus and completed box appear only on a win.
				if(positions == 1)
				{
					GUI.Label(new Rect((Screen.width/3.85f), Screen.height/2.11f, (Screen.width/5), (Screen.height/10)), "Prize: " + prize + " $", text);
					GUI.Label(new Rect((Screen.width/3.85f), Screen.height/1.93f, (Screen.width/5), (Screen.height/10)), "Bonus: " + summa_prize + " $", text);
					GUI.Box(new Rect(Screen.width / 1.85f, Screen.height/2.1f, Screen.width / 6f, Screen.height / 7), "", completed_box);
				}
				else 
				{
					GUI.Label(new Rect((Screen.width/3.85f), Screen.height/2.11f, (Screen.width/5), (Screen.height/10)), "Prize: - - - $", text);
				}
			}
			
			if(PlayerPrefs.GetInt("mode_race") == 1)
			{
				text.fontSize = Screen.width/45;
				text.normal.textColor = Color.white;
				text.alignment = TextAnchor.UpperLeft;
				GUI.Label(new Rect((Screen.width/3.85f), Screen.height /3.2f, (Screen.width), (Screen.height/3)), "Position: 1 st place", text);
				
				text.normal.textColor = Color.green;
				// A stored position of 5 is shown as no record.
				if(your_position == 5)
				{
					GUI.Label(new Rect((Screen.width/1.9f), Screen.height/3.2f, (Screen.width/4.95f), (Screen.height/10)), "Record:    - - : - -", text);
				}
				else
				{
					GUI.Label(new Rect((Screen.width/1.9f), Screen.height/3.2f, (Screen.width/4.95f), (Screen.height/10)), "Record: " + your_position + " st place" , text);
				}
				
				text.normal.textColor = Color.yellow;
				GUI.Label(new Rect((Screen.width/3.85f), Screen.height /2.8f, (Screen.width/5), (Screen.height/10)), "Your position: " + positions + " st place", text);
				
				text.normal.textColor = Color.white;
				GUI.Label(new Rect((Screen.width/3.85f), Screen.height /2.4f, (Screen.width/5), (Screen.height/10)), "Drift: " + Mathf.Round(drift_point), text);
				
				text.normal.textColor = Color.green;
				GUI.Label(new Rect((Screen.width/1.8f), Screen.height/2.4f, (Screen.width/5), (Screen.height/10)), "+ " + prize_for_drift + " $", text);
				
				if(positions == 1)
				{
					GUI.Label(new Rect((Screen.width/3.85f), Screen.height/2.11f, (Screen.width/5), (Screen.height/10)), "Prize: " + prize + " $", text);
					GUI.Label(new Rect((Screen.width/3.85f), Screen.height/1.93f, (Screen.width/5), (Screen.height/10)), "Bonus: " + summa_prize + " $", text);
					GUI.Box(new Rect(Screen.width / 1.85f, Screen.height/2.1f, Screen.width / 6f, Screen.height / 7), "", completed_box);
				}
				else 
				{
					GUI.Label(new Rect((Screen.width/3.85f), Screen.height/2.11f, (Screen.width/5), (Screen.height/10)), "Prize: - - - $", text);
				}
			}
			
			if(PlayerPrefs.GetInt("mode_race") == 2)
			{
				text.fontSize = Screen.width/45;
				text.normal.textColor = Color.white;
				text.alignment = TextAnchor.UpperLeft;
				GUI.Label(new Rect((Screen.width/3.85f), Screen.height /3.2f, (Screen.width), (Screen.height/3)), "Point drift: " + point_drift, text);
				
				text.normal.textColor = Color.green;
				// A stored drift record of 0 is shown as no record.
				if(your_point_drift == 0)
				{
					GUI.Label(new Rect((Screen.width/1.9f), Screen.height/3.2f, (Screen.width/4.95f), (Screen.height/10)), "Record:    - - : - -", text);
				}
				else
				{
					GUI.Label(new Rect((Screen.width/1.9f), Screen.height/3.2f, (Screen.width/4.95f), (Screen.height/10)), "Record: " + your_point_drift , text);
				}
				
				text.normal.textColor = Color.green;
				// Bonus for the points above the target, 0 on a loss.
				GUI.Label(new Rect((Screen.width/1.8f), Screen.height/2.8f, (Screen.width/5), (Screen.height/10)), "+ " + prize_for_drift_bonus + " $", text);
				
				text.normal.textColor = Color.yellow;
				GUI.Label(new Rect((Screen.width/3.85f), Screen.height /2.8f, (Screen.width/5), (Screen.height/10)), "Your point drift: " + Mathf.Round(drift_point), text);
				
				text.normal.textColor = Color.white;
				GUI.Label(new Rect((Screen.width/3.85f), Screen.height /2.4f, (Screen.width/5), (Screen.height/10)), "Drift: " + Mathf.Round(drift_point), text);
				
				text.normal.textColor = Color.green;
				GUI.Label(new Rect((Screen.width/1.8f), Screen.height/2.4f, (Screen.width/5), (Screen.height/10)), "+ " + prize_for_drift + " $", text);
				
				if(positions == 1)
				{
					GUI.Label(new Rect((Screen.width/3.85f), Screen.height/2.11f, (Screen.width/5), (Screen.height/10)), "Prize: " + prize + " $", text);
					GUI.Label(new Rect((Screen.width/3.85f), Screen.height/1.93f, (Screen.width/5), (Screen.height/10)), "Bonus: " + summa_prize + " $", text);
					GUI.Box(new Rect(Screen.width / 1.85f, Screen.height/2.1f, Screen.width / 6f, Screen.height / 7), "", completed_box);
				}
				else 
				{
					GUI.Label(new Rect((Screen.width/3.85f), Screen.height/2.11f, (Screen.width/5), (Screen.height/10)), "Prize: - - - $", text);
				}
			}
			
			// Replay reloads the race scene with the same PlayerPrefs, so Start sets up the same
			// map and mode again.
			if (GUI.Button(new Rect(Screen.width / 3.6f, Screen.height / 1.55f, (Screen.width/5), (Screen.height/12)), "Replay", button))
			{
				if(ads == 0)
				{
					AdmobAd.Instance().LoadInterstitialAd();
				}
				
				Application.LoadLevel("map");
			}
			
			if (GUI.Button(new Rect(Screen.width / 1.915f, Screen.height / 1.55f, (Screen.width/5), (Screen.height/12)), "Garage", button))
			{
				Application.LoadLevel("garage");
			}
		}	
	}
}
