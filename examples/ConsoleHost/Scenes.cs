// The game's three scenes, built in code as the Unity editor would hold them: every public field
// that a script reads is filled; art is left blank (styles carry only their names).
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The price of each of the six cars by index, the first free; garage is given this array
	/// itself, not a copy.
	/// </summary>
	public static readonly int[] price_car = { 0, 1500, 3000, 6000, 12000, 25000 };

	// top speed of each car in km/h, after the SPEED indicator the garage shows
	public static readonly float[] top_speed = { 160f, 160f, 180f, 200f, 220f, 240f };

	/// <summary>
	/// One entry per car, index-matched with price_car and top_speed.
	/// </summary>
	public static readonly JWheelDrive[] wheel_drive = { JWheelDrive.Front, JWheelDrive.Front, JWheelDrive.Back, JWheelDrive.Back, JWheelDrive.All, JWheelDrive.All };

	public static void Register()
	{
		// Each name is what LoadScene and LoadLevel expect; Engine.LoadScene empties the object
		// list and then calls the builder, so every load makes fresh objects.
		Engine.RegisterScene("garage", Garage);
		Engine.RegisterScene("select_map", SelectMap);
		Engine.RegisterScene("map", Map);
	}

	private static void Garage()
	{
		// Every scene makes its own audio object, since loading a scene drops all earlier ones.
		new GameObject("audio").AddComponent<audio>();
		garage script = new GameObject("garage").AddComponent<garage>();
		script.click = new GameObject("click").AddComponent<AudioSource>();
		script.price_car = price_car;
		script.car = new GameObject[6];
		for (int i = 0; i < script.car.Length; i++)
		{
			script.car[i] = new GameObject("car_" + i);
		}
		script.icon_indicators = Styles("icon_indicators", 5);
	}

	private static void SelectMap()
	{
		new GameObject("audio").AddComponent<audio>();
		select_map script = new GameObject("select_map").AddComponent<select_map>();
		script.click = new GameObject("click").AddComponent<AudioSource>();
		script.map = Styles("map", 8);
	}

	private static void Map()
	{
		new GameObject("audio").AddComponent<audio>();
		GUI_element gui = new GameObject("GUI_element").AddComponent<GUI_element>();

		// the tracks, inactive until GUI_element opens one; checkpoints 1 to 4, the 4th the finish
		gui.map_element = new GameObject[8];
		for (int m = 0; m < gui.map_element.Length; m++)
		{
			gui.map_element[m] = new GameObject("map_" + m);
			// An inactive track makes its checkpoints inactive in the hierarchy too, so
			// FindObjectsOfType and FindWithTag skip them until the track is opened.
			gui.map_element[m].SetActive(false);
			for (int n = 1; n <= 4; n++)
			{
				finish_chekPoint point = Child("chekPoint_" + n, gui.map_element[m]).AddComponent<finish_chekPoint>();
				point.id_chec_point = n;
				point.finish_point = n == 4;
			}
		}

		gui.car_player = new GameObject("car_player");
		gui.script_player = new CarControllerV2[6];
		for (int i = 0; i < gui.script_player.Length; i++)
		{
			GameObject car = Child("car_" + i, gui.car_player);
			// All six cars share the Player tag; FindWithTag returns the first active one in
			// creation order, so the host's speed and slip commands reach whichever car is active
			// first.
			car.tag = "Player";
			car.AddComponent<Rigidbody>();
			car.AddComponent<Collider>();
			CarControllerV2 controller = car.AddComponent<CarControllerV2>();
			controller.top_speed = top_speed[i];
			controller.wheel_drive = wheel_drive[i];
			controller.wheels = Wheels(car, true);
			gui.script_player[i] = controller;
		}

		Transform[] waypoints = new Transform[4];
		for (int w = 0; w < waypoints.Length; w++)
		{
			waypoints[w] = new GameObject("waypoint_" + w).transform;
		}
		// waypoint_3 keeps the default origin, so the four points are the corners of a 100 by 100
		// square, driven in a loop.
		waypoints[0].position = new Vector3(0f, 0f, 100f);
		waypoints[1].position = new Vector3(100f, 0f, 100f);
		waypoints[2].position = new Vector3(100f, 0f, 0f);

		gui.car_bot = new GameObject("car_bot");
		gui.script_bot = new CarAIControl[3];
		for (int i = 0; i < gui.script_bot.Length; i++)
		{
			GameObject bot = Child("bot_" + (i + 1), gui.car_bot);
			// The tags bot_1 to bot_3 are the names the host's pass and crash commands take.
			bot.tag = "bot_" + (i + 1);
			// Bots start side by side at x 0, 3 and 6, six units behind the origin.
			bot.transform.position = new Vector3(3f * i, 0f, -6f);
			// The bot's own collider is handed to ignoreCollider_bot.
			bot.AddComponent<ignoreCollider_bot>().coll = bot.AddComponent<Collider>();
			gui.script_bot[i] = bot.AddComponent<CarAIControl>();
			gui.script_bot[i].waypoints = waypoints;
			gui.script_bot[i].wheels = Wheels(bot, false);
		}

		GameObject arrow = new GameObject("pointer");
		arrow.AddComponent<Renderer>();
		arrow.AddComponent<pointer>();

		GameObject barrier = new GameObject("barrier");
		// The host's crash command finds this barrier by its tag.
		barrier.tag = "crash";
		barrier.AddComponent<Collider>();
	}

	private static GameObject Child(string name, GameObject parent)
	{
		GameObject child = new GameObject(name);
		// The parent link makes the child follow the parent's active state.
		child.transform.parent = parent.transform;
		return child;
	}

	// front left, front right, back left, back right; the player's carry drift
	private static WheelCollider[] Wheels(GameObject car, bool drifts)
	{
		WheelCollider[] wheels = new WheelCollider[4];
		for (int i = 0; i < wheels.Length; i++)
		{
			// Wheel objects are named like car_0_wheel_2 and are children of their car.
			GameObject wheel = Child(car.name + "_wheel_" + i, car);
			wheels[i] = wheel.AddComponent<WheelCollider>();
			if (drifts)
			{
				wheel.AddComponent<drift>();
			}
		}
		return wheels;
	}

	private static GUIStyle[] Styles(string name, int count)
	{
		GUIStyle[] styles = new GUIStyle[count];
		for (int i = 0; i < count; i++)
		{
			// Styles are named after the given name and their index, such as map_3.
			styles[i] = new GUIStyle { name = name + "_" + i };
		}
		return styles;
	}
}
