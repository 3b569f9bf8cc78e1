/*
 * After about three seconds of staying inside a "crash" trigger, the collider becomes a trigger so
 * it passes through. Four seconds later it turns solid again.
 */
using UnityEngine;

public class ignoreCollider_bot : MonoBehaviour
{
	private float timer_clash = 3f;

	private float timer_trigger_off;

	public Collider coll;

	void Start()
	{


	}

	void Update()
	{
		if(timer_clash <= 0f)
		{
			coll.isTrigger = true;

			timer_clash = 3f;

			timer_trigger_off = 4f;
		}

		// The countdown runs only while the collider is a trigger, and it restarts at 4 on each
		// switch.
		if(coll.isTrigger == true)
		{
			timer_trigger_off -= Time.deltaTime;

			if(timer_trigger_off <= 0)
			{
				coll.isTrigger = false;
			}
		}
	}

	void OnTriggerStay(Collider col)
	{
		if(timer_clash > 0f && col.tag == "crash")
		{
			timer_clash -= Time.deltaTime;
		}
	}
}
