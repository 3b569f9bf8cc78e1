/*
 * Checkpoint trigger that decrements the remaining-checkpoint counters for the player and each bot
 * in GUI_element. In race mode it also shows the time gap between the player and a bot arriving.
 * On the finish point it counts the bots that finish.
 */
using UnityEngine;

public class finish_chekPoint : MonoBehaviour
{
	public int id_chec_point;

	public static int finish_position;

	public bool finish_point;

	private float time_active_point;

	private float time_show;

	private float time_gap;

	/// <summary>
	/// 0 means no one has arrived yet, 1 means the player arrived first, and 2 means a bot did.
	/// </summary>
	private int lider;

	public GUIStyle text;

	void Start()
	{
		text.fontSize = Screen.width / 35;

		finish_position = 1;

		time_active_point = 0f;
	}

	void Update()
	{
		// The gap grows from the first arrival until the second arrival starts the two-second
		// display.
		if (time_show <= 0f && lider != 0)
		{
			time_gap += Time.deltaTime;
		}

		if (time_show > 0f)
		{
			time_show -= Time.deltaTime;
		}

		if(time_active_point > 0)
		{
			time_active_point -= Time.deltaTime;

			// Twelve seconds after a comparison the gap and leader reset, so a new comparison can
			// start.
			if(time_active_point < 0)
			{
				time_gap = 0;

				lider = 0;
			}
		}

	}

	void OnGUI()
	{
		if (time_show > 0f && finish_point == false && PlayerPrefs.GetInt("mode_race") == 1)
		{
			if (lider == 1)
			{
				text.normal.textColor = Color.green;

				GUI.Label(new Rect(0f, Screen.height / 4, Screen.width, Screen.height / 2), "-" + Mathf.Round(time_gap * 100f) / 100f + " sec.", text);
			}
			else
			{
				text.normal.textColor = Color.red;

				GUI.Label(new Rect(0f, Screen.height / 4, Screen.width, Screen.height / 2), "+" + Mathf.Round(time_gap * 100f) / 100f + " sec.", text);
			}
		}
	}

	void OnTriggerEnter(Collider col)
	{
		// A repeated entry at the checkpoint id last recorded is ignored, so each new checkpoint
		// decrements chec_point once.
		if (col.tag == "Player" && GUI_element.id_chec != id_chec_point)
		{
			GUI_element.id_chec = id_chec_point;

			GUI_element.chec_point--;

			if (lider == 0)
			{
				lider = 1;
			}
			else
            {
				time_show = 2f;

				time_active_point = 12f;
			}
		}

		// && binds tighter than ||, so any bot tag counts, but only while no comparison is
		// running.
		if (col.tag == "bot_1" && time_active_point <= 0f || col.tag == "bot_2" && time_active_point <= 0f || col.tag == "bot_3" && time_active_point <= 0f)
		{
			if (lider == 0)
			{
				lider = 2;
			}
			else if (lider == 1)
			{
				time_show = 2f;

				time_active_point = 12f;
			}
		}

		if (col.tag == "bot_1")
		{
			GUI_element.chec_point_bot_1--;
		}

		if (col.tag == "bot_2")
		{
			GUI_element.chec_point_bot_2--;
		}

		if (col.tag == "bot_3")
		{
			GUI_element.chec_point_bot_3--;
		}

		// finish_position starts at 1 and rises by one for each bot that reaches this point with
		// its counter at zero or below.
		if (finish_point == true)
		{
			if (col.tag == "bot_1" && GUI_element.chec_point_bot_1 <= 0)
			{
				finish_position++;
			}

			if (col.tag == "bot_2" && GUI_element.chec_point_bot_2 <= 0)
			{
				finish_position++;
			}

			if (col.tag == "bot_3" && GUI_element.chec_point_bot_3 <= 0)
			{
				finish_position++;
			}
		}
	}
}
