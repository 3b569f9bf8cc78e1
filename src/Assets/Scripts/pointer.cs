/*
 * Fades the material from white to green over about a second, then snaps back to white. Lerp gives
 * white at time_color 1 and green at 0.
 */
using UnityEngine;

public class pointer : MonoBehaviour
{
	public float time_color;

	private Color colorStart = Color.green;

	private Color colorEnd = Color.white;


	void Start()
	{

	}

	void Update()
	{
		if(time_color > 0f)
		{
			time_color -= Time.deltaTime;
		}
		else
		{
			time_color = 1f;
		}
		GetComponent<Renderer>().material.color = Color.Lerp(colorStart, colorEnd, time_color);
	}
}
