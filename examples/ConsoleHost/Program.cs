// The console host: plays Unity's part for Drive Race. It loads the scenes, runs the player loop on the
// stand-in engine and turns the commands it reads into the engine's input and physics.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Each simulated frame is 0.02 seconds, so fifty frames make one second, and wait 1.5 runs 75
	/// frames.
	/// </summary>
	public const float frame_time = 1f / 50f;

	private const string usage = "usage: click TEXT | click X Y | wait SECONDS | touch X Y [X Y] | release | tilt X | speed KMH | slip VALUE | pass N TAG | crash BOT SECONDS | quit";

	public static void Main()
	{
		Start();
		Print();
		string line;
		// Reading stops at the end of input or at a line that is just quit; the scene is printed
		// again only after a command that ran.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			if (Run(line))
			{
				Print();
			}
		}
	}

	public static void Start()
	{
		Screen.width = 1280;
		Screen.height = 720;
		Scenes.Register();
		Engine.LoadScene("garage");
		// Two frames run so that the garage's Start and OnGUI have filled Engine.drawn before the
		// first Print.
		Frames(2);
	}

	// runs one command and the frames after it; false when nothing was done
	public static bool Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Every word after the command is parsed as a number, with NaN for a word that is not one;
		// counted then needs at least one number and no NaN.
		float[] numbers = words.Skip(1).Select(Number).ToArray();
		bool counted = numbers.Length > 0 && !numbers.Any(float.IsNaN);
		string command = words.Length > 0 ? words[0] : string.Empty;
		if (command == "click" && numbers.Length == 2 && counted)
		{
			Engine.QueueClick(numbers[0], numbers[1]);
		}
		else if (command == "click" && words.Length > 1)
		{
			string text = string.Join(" ", words.Skip(1));
			// A button with empty text is matched by its style name instead, such as map_2 from
			// Scenes.Styles.
			Drawn button = Engine.drawn.FirstOrDefault(d => d.kind == "button" && (d.text == string.Empty ? d.style : d.text) == text);
			if (button == null)
			{
				Console.WriteLine("no button " + text);
				return false;
			}
			Engine.QueueClick(button.rect.center.x, button.rect.center.y);
		}
		else if (command == "wait" && numbers.Length == 1 && counted)
		{
			// Returns without the two extra frames the other commands get; a negative wait rounds
			// to a count that runs no frame.
			Frames(Mathf.RoundToInt(numbers[0] / frame_time));
			return true;
		}
		else if (command == "touch" && (numbers.Length == 2 || numbers.Length == 4) && counted)
		{
			// the host's points count from the top, as the printed rects do; Unity's touches from the bottom
			Input.touches = Enumerable.Range(0, numbers.Length / 2).Select(i => new Touch { position = new Vector2(numbers[2 * i], Screen.height - numbers[2 * i + 1]) }).ToArray();
		}
		else if (command == "release" && words.Length == 1)
		{
			Input.touches = new Touch[0];
		}
		else if (command == "tilt" && numbers.Length == 1 && counted)
		{
			Input.acceleration = new Vector3(numbers[0], 0f, 0f);
		}
		else if ((command == "speed" || command == "slip") && numbers.Length == 1 && counted)
		{
			GameObject car = GameObject.FindWithTag("Player");
			if (car == null)
			{
				Console.WriteLine("no car here");
				return false;
			}
			if (command == "speed")
			{
				// Converts kilometres per hour to metres per second along z: speed 90 gives 25.
				car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, numbers[0] / 3.6f);
			}
			foreach (WheelCollider wheel in command == "slip" ? car.GetComponent<CarControllerV2>().wheels : new WheelCollider[0])
			{
				wheel.groundHit = new WheelHit { sidewaysSlip = numbers[0] };
			}
		}
		else if (command == "pass" && words.Length == 3 && !float.IsNaN(numbers[0]))
		{
			GameObject driver = GameObject.FindWithTag(words[2]);
			// Only checkpoints on active objects are found, so only the open track's; the id is
			// compared as a float, so pass 2.5 matches none.
			finish_chekPoint point = UnityEngine.Object.FindObjectsOfType<finish_chekPoint>().FirstOrDefault(p => p.id_chec_point == numbers[0]);
			if (driver == null || point == null)
			{
				Console.WriteLine("no checkpoint " + words[1] + " or no car " + words[2] + " on the track");
				return false;
			}
			point.gameObject.SendMessage("OnTriggerEnter", driver.GetComponent<Collider>());
		}
		else if (command == "crash" && words.Length == 3 && !float.IsNaN(numbers[1]))
		{
			GameObject bot = GameObject.FindWithTag(words[1]);
			if (bot == null)
			{
				Console.WriteLine("no car " + words[1] + " on the track");
				return false;
			}
			Collider barrier = GameObject.FindWithTag("crash").GetComponent<Collider>();
			// Sends one OnTriggerStay per frame for the given seconds, so crash bot_1 2 sends 100;
			// the early return skips the two trailing frames.
			for (int i = Mathf.RoundToInt(numbers[1] / frame_time); i > 0; i--)
			{
				bot.SendMessage("OnTriggerStay", barrier);
				Frames(1);
			}
			return true;
		}
		else
		{
			Console.WriteLine(usage);
			return false;
		}
		// Two frames: the first hands a queued click to OnGUI and loads any scene it asked for at
		// its end, and the second starts and draws that scene for Print.
		Frames(2);
		return true;
	}

	private static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Frame(frame_time);
		}
	}

	private static float Number(string word)
	{
		float value;
		// Parses with the invariant culture, so 0.5 reads with a dot whatever the machine's
		// locale.
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : float.NaN;
	}

	private static void Print()
	{
		Console.WriteLine("== " + Engine.scene);
		foreach (Drawn d in Engine.drawn)
		{
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} \"{1}\" {2} ({3:0.#}, {4:0.#}, {5:0.#}, {6:0.#})", d.kind, d.text, d.style, d.rect.x, d.rect.y, d.rect.width, d.rect.height));
		}
	}
}
