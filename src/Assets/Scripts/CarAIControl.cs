/*
 * Each frame, while driving, heads the bot for the current waypoint, moves on to the next
 * (wrapping to the first) once nearer than waypoint_distance, steers the two front wheels toward
 * it and gives full motor torque; otherwise every wheel brakes fully with no motor torque and no
 * steering.
 */
using UnityEngine;

public class CarAIControl : MonoBehaviour
{
	public bool driving;

	public Transform[] waypoints;

	// front left, front right, back left, back right
	public WheelCollider[] wheels;

	public float motor_torque = 1200f;

	public float brake_torque = 3000f;

	public float max_steer_angle = 30f;

	public float waypoint_distance = 5f;

	private int current_waypoint;

	void Update()
	{
		float gas = 0f;

		float brake = 1f;

		float steer = 0f;

		if (driving)
		{
			Vector3 direction = waypoints[current_waypoint].position - transform.position;

			if (direction.magnitude < waypoint_distance)
			{
				current_waypoint = (current_waypoint + 1) % waypoints.Length;

				direction = waypoints[current_waypoint].position - transform.position;
			}

			// The bearing from Atan2(x, z) is in degrees from +z: a waypoint due +x with yaw 0
			// gives 90, which is clamped to 30.
			float angle = Mathf.DeltaAngle(transform.eulerAngles.y, Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg);

			steer = Mathf.Clamp(angle, -max_steer_angle, max_steer_angle);

			gas = 1f;

			brake = 0f;
		}

		for (int i = 0; i < wheels.Length; i++)
		{
			wheels[i].motorTorque = gas * motor_torque;

			wheels[i].brakeTorque = brake * brake_torque;

			if (i < 2)
			{
				wheels[i].steerAngle = steer;
			}
		}
	}
}
