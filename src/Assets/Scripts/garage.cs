/*
 * Car-selection garage screen built on PlayerPrefs. Update rereads the selected index, ownership
 * and money every frame, maps the index to stat tiers and shows only that car's model. OnGUI draws
 * the menu and writes choices back to PlayerPrefs, so a switch or purchase shows up on the next
 * frame. The options panel and the purchase overlay act as modal flags that block most other
 * buttons, as does Billing.billingB. Buying takes two steps: BUY opens a confirmation, and the
 * second BUY charges the price and marks the car owned.
 */
using UnityEngine;

public class garage : MonoBehaviour
{
	public GameObject[] car;

	public AudioSource click;

	/// <summary>
	/// Price shown and charged for each car, indexed in step with car.
	/// </summary>
	public int[] price_car;

	/// <summary>
	/// True while the purchase overlay is open; it hides the arrows and blocks the options button.
	/// </summary>
	private bool buy_car_info;

	private bool options;

	private int ads;

	private int acceleration;

	private int control;

	private int speed;

	private int click_more_games_1;

	private int click_more_games_2;

	private int buy_car;

	private int money;

	private int index_car;

	public GUIStyle[] icon_indicators;

	public GUIStyle blackout;

	public GUIStyle locking;

	public GUIStyle rating;

	public GUIStyle game_1;

	public GUIStyle game_2;

	public GUIStyle frame;

	public GUIStyle frame_box;

	public GUIStyle options_mode;

	public GUIStyle button;

	public GUIStyle map_Back;

	public GUIStyle map_Next;

	public GUIStyle fon;

	public GUIStyle clear_button;

	public GUIStyle text;

	void Start()
	{
		// A stored value of 0, which is also the default for an unset key, shows the banner ad.
		ads = PlayerPrefs.GetInt("ads");

		if (ads == 0)
		{
			AdmobAd.Instance().ShowBannerAd();
		}

		// Font sizes scale with screen width: 1920 px wide gives a button font of 54 (integer
		// 1920/35).
		button.fontSize = Screen.width / 35;

		locking.fontSize = Screen.width / 30;

		blackout.fontSize = Screen.width / 30;

		buy_car_info = false;

		options = false;
	}

	void Update()
	{
		// All of these are reread every frame, so values that OnGUI writes take effect here one
		// frame later.
		index_car = PlayerPrefs.GetInt("index_car");

		buy_car = PlayerPrefs.GetInt("buy_car_" + index_car);

		money = PlayerPrefs.GetInt("money");

		click_more_games_1 = PlayerPrefs.GetInt("click_more_games_1");

		click_more_games_2 = PlayerPrefs.GetInt("click_more_games_2");

		// The first car counts as owned: its buy flag is set to 1 the first time car 0 is
		// selected.
		if (index_car == 0 && PlayerPrefs.GetInt("buy_car_" + index_car) == 0)
		{
			PlayerPrefs.SetInt("buy_car_" + index_car, 1);
		}

		// индикаторы каждой машины
		if (index_car == 0)
		{
			// Tiers 0 to 4 pick entries of icon_indicators, so that array needs at least five
			// styles. An index above 5 keeps the previous car's tiers.
			acceleration = 0;
			control = 0;
			speed = 0;
		}

		if (index_car == 1)
		{
			acceleration = 1;
			control = 0;
			speed = 0;
		}

		if (index_car == 2)
		{
			acceleration = 1;
			control = 1;
			speed = 1;
		}

		if (index_car == 3)
		{
			acceleration = 2;
			control = 3;
			speed = 2;
		}

		if (index_car == 4)
		{
			acceleration = 3;
			control = 2;
			speed = 3;
		}

		if (index_car == 5)
		{
			acceleration = 4;
			control = 4;
			speed = 4;
		}


		// All models are hidden and then only the selected one is shown, so index_car must stay
		// within car's range.
		for(int i = 0; i < car.Length; i++)
		{
			car[i].SetActive(false);
		}

		car[index_car].SetActive(true);
	}

	void OnGUI()
	{
		// Resets the shared button style, which the BUY and Cancel branches below leave green or
		// red from the previous frame.
		button.normal.textColor = Color.white;

		// основной фон
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, fon);

		// информация о деньгах
		text.fontSize = Screen.width/25;

		text.normal.textColor = Color.white;

		text.alignment = TextAnchor.UpperLeft;

		GUI.Label(new Rect(Screen.width * 0.12f, Screen.height*0.04f, Screen.width / 5, Screen.height / 10),  money + " $",text);




		//надпись
		if (options == false)
		{
			text.fontSize = Screen.width/20;

			text.normal.textColor = Color.grey;

			text.alignment = TextAnchor.UpperCenter;

			GUI.Label(new Rect(0f, Screen.height * 0.03f, Screen.width, Screen.height / 5), "Cars", text);


			// переход в игру 1
			if (click_more_games_1 == 0 && !Billing.billingB)
			{
				// Each promo button pays 1000 once: saving its click flag as 1 hides the button
				// from the next frame on.
				if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height / 1.3f, Screen.width / 10, Screen.height / 4.5f), string.Empty, game_1))
				{
					PlayerPrefs.SetInt("click_more_games_1", 1);

					money = money + 1000;

					PlayerPrefs.SetInt("money", money);

					Application.OpenURL("http://play.google.com/store/apps/details?id=com.BrameVio.RaceWithGate");
				}
			}

			// переход в игру 2
			if (click_more_games_2 == 0 && !Billing.billingB)
			{
				if (GUI.Button(new Rect(Screen.width / 7, Screen.height / 1.3f, Screen.width / 10, Screen.height / 4.5f), string.Empty, game_2))
				{
					PlayerPrefs.SetInt("click_more_games_2", 1);

					money = money + 1000;

					PlayerPrefs.SetInt("money", money);

					Application.OpenURL("http://play.google.com/store/apps/details?id=com.BrameVio.ExtremeRise");
				}
			}


			// кнопка "Rate"
			if (GUI.Button(new Rect(Screen.width / 2.4f, Screen.height / 1.15f, Screen.width / 6, Screen.height / 9), string.Empty, rating))
			{
				Application.OpenURL("http://play.google.com/store/apps/details?id=com.JALDERA.driveRace");
			}
		}


		// кнопка для открытия параметров
		if (GUI.Button(new Rect(Screen.width / 1.1f, 0f, Screen.width / 11.2f, Screen.height / 7), string.Empty, clear_button) && buy_car_info == false && !Billing.billingB)
		{
			click.Play();

			options = true;
		}



		//параметры
		if (options == true)
		{
			text.fontSize = Screen.width / 20;

			text.normal.textColor = Color.grey;

			text.alignment = TextAnchor.UpperCenter;

			GUI.Label(new Rect(0f, Screen.height * 0.03f, Screen.width, Screen.height / 5), "Options", text);

			GUI.Box(new Rect(Screen.width / 4, Screen.height / 4.8f, Screen.width / 2, Screen.height / 1.7f), string.Empty, options_mode);

			// A frame marks the saved control choice (0 left, 1 right). The clear buttons below
			// share these rectangles and save the new value, and the sound section works the same
			// way.
			if (PlayerPrefs.GetInt("control") == 0)
			{
				GUI.Box(new Rect(Screen.width / 4.12f, Screen.height / 5.16f, Screen.width / 4.93f, Screen.height / 4.14f), string.Empty, frame_box);
			}
			else
			{
				GUI.Box(new Rect(Screen.width / 1.81f, Screen.height / 5.16f, Screen.width / 4.93f, Screen.height / 4.14f), string.Empty, frame_box);
			}

			if (PlayerPrefs.GetInt("sound") == 0)
			{
				GUI.Box(new Rect(Screen.width / 4.08f, Screen.height / 2.12f, Screen.width / 5.2f, Screen.height / 3.08f), string.Empty, frame);
			}
			else
			{
				GUI.Box(new Rect(Screen.width / 1.8f, Screen.height / 2.12f, Screen.width / 5.2f, Screen.height / 3.08f), string.Empty, frame);
			}

			if (GUI.Button(new Rect(Screen.width / 4.12f, Screen.height / 5.16f, Screen.width / 4.93f, Screen.height / 4.14f), string.Empty, clear_button))
			{
				click.Play();

				PlayerPrefs.SetInt("control", 0);
			}

			if (GUI.Button(new Rect(Screen.width / 1.81f, Screen.height / 5.16f, Screen.width / 4.93f, Screen.height / 4.14f), string.Empty, clear_button))
			{
				click.Play();

				PlayerPrefs.SetInt("control", 1);
			}

			if (GUI.Button(new Rect(Screen.width / 4.08f, Screen.height / 2.12f, Screen.width / 5.2f, Screen.height / 3.08f), string.Empty, clear_button))
			{
				click.Play();

				PlayerPrefs.SetInt("sound", 0);
			}

			if (GUI.Button(new Rect(Screen.width / 1.8f, Screen.height / 2.12f, Screen.width / 5.2f, Screen.height / 3.08f), string.Empty, clear_button))
			{
				click.Play();

				PlayerPrefs.SetInt("sound", 1);
			}

			if (GUI.Button(new Rect(Screen.width * 0.02f, Screen.height / 1.15f, Screen.width / 5, Screen.height / 10), "Close", button))
			{
				click.Play();

				options = false;
			}
		}


		// переключения
		if (index_car < car.Length - 1 && buy_car_info == false)
		{
			if (GUI.Button(new Rect(Screen.width / 1.145f, Screen.height / 2.3f, Screen.width / 10, Screen.height / 6), string.Empty, map_Next))
			{
				if (index_car < car.Length && options == false && !Billing.billingB)
				{
					click.Play();

					index_car++;

					PlayerPrefs.SetInt("index_car", index_car);
				}
			}
		}

		if (index_car > 0 && buy_car_info == false)
		{
			if (GUI.Button(new Rect(Screen.width * 0.025f, Screen.height / 2.3f, Screen.width / 10, Screen.height / 6), string.Empty, map_Back))
			{
				if (index_car > 0 && options == false && !Billing.billingB)
				{
					click.Play();

					index_car--;

					PlayerPrefs.SetInt("index_car", index_car);
				}
			}
		}


		// название характеристик
		text.fontSize = Screen.width / 65;

		text.normal.textColor = Color.white;

		text.alignment = TextAnchor.UpperLeft;

		// Each stat label is paired with a bar whose style is the tier that Update set.
		GUI.Label(new Rect(Screen.width / 1.43f, Screen.height * 0.173f, Screen.width / 6, Screen.height / 60), "SPEED", text);

		GUI.Box(new Rect(Screen.width / 1.21f, Screen.height * 0.18f, Screen.width / 6, Screen.height / 60), string.Empty, icon_indicators[speed]);


		GUI.Label(new Rect(Screen.width / 1.43f, Screen.height / 4.62f, Screen.width / 6, Screen.height / 60), "CONTROL", text);

		GUI.Box(new Rect(Screen.width / 1.21f, Screen.height / 4.50f, Screen.width / 6, Screen.height / 60), string.Empty, icon_indicators[control]);


		GUI.Label(new Rect(Screen.width / 1.43f, Screen.height / 3.85f, Screen.width / 6, Screen.height / 60), "ACCELERATION", text);

		GUI.Box(new Rect(Screen.width / 1.21f, Screen.height / 3.775f, Screen.width / 6, Screen.height / 60), string.Empty, icon_indicators[acceleration]);



		// цена закрытой машины
		if (buy_car == 0)
		{
			GUI.Box(new Rect(Screen.width / 2.4f, Screen.height / 1.35f, Screen.width / 18, Screen.height / 10), price_car[index_car] + " $", locking);
		}

		// кнопка купить и (next)
		if (buy_car == 0)
		{
			button.normal.textColor = Color.green;

			// This first BUY only opens the confirmation overlay; no money changes here.
			if (GUI.Button(new Rect(Screen.width / 1.285f, Screen.height / 1.15f, Screen.width / 5, Screen.height / 10), "BUY", button))
			{
				if (options == false && buy_car_info == false)
				{
					click.Play();

					buy_car_info = true;
				}
			}
		}
		else
		{
			if (GUI.Button(new Rect(Screen.width / 1.285f, Screen.height / 1.15f, Screen.width / 5, Screen.height / 10), "Next", button))
			{
				if (options == false && !Billing.billingB)
				{
					click.Play();

					Application.LoadLevel("select_map");
				}
			}
		}

		// информация о покупке
		if (buy_car_info == true)
		{
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "Unlock car for " + price_car[index_car] + " $", blackout);

			if (GUI.Button(new Rect(Screen.width / 1.9f, Screen.height / 1.7f, Screen.width / 7, Screen.height / 13), "BUY", button))
			{
				// With too little money nothing happens and the overlay stays open. Otherwise the
				// price is deducted, money and ownership are saved, and the overlay closes: 1500 $
				// with a 1000 $ car leaves 500 $.
				if (money >= price_car[index_car])
				{
					money -= price_car[index_car];

					click.Play();

					PlayerPrefs.SetInt("money", money);

					PlayerPrefs.SetInt("buy_car_" + index_car, 1);

					buy_car_info = false;
				}
			}

			// Red applies only to Cancel, because BUY has already been drawn this frame; the reset
			// at the top of OnGUI restores white.
			button.normal.textColor = Color.red;

			if (GUI.Button(new Rect(Screen.width / 3, Screen.height / 1.7f, Screen.width / 7, Screen.height / 13), "Cancel", button))
			{
				click.Play();

				buy_car_info = false;
			}
		}
	}
}
