/*
 * Turns touch or tilt input into gas, brake and steering on four wheel colliders every frame.
 * Speed and half_speed are static, so every reader sees whatever the last instance to run Update
 * wrote. Until canControl is set, brake stays at 1 and gas at 0, which holds the car at full brake
 * torque.
 */
using UnityEngine;

public class CarControllerV2 : MonoBehaviour
{
	public static float Speed;

	public static float half_speed;

	public bool canControl;

	public JWheelDrive wheel_drive;

	// front left, front right, back left, back right
	public WheelCollider[] wheels;

	public float top_speed = 200f;

	public float motor_torque = 1500f;

	public float brake_torque = 3000f;

	public float max_steer_angle = 30f;

	private Rigidbody body;

	void Start()
	{
		body = GetComponent<Rigidbody>();
	}

	void Update()
	{
		// Metres per second times 3.6 gives km/h, so 50 m/s reads as 180.
		Speed = body.velocity.magnitude * 3.6f;

		half_speed = top_speed / 2f;

		float gas = 0f;

		float brake = 1f;

		float steer = 0f;

		if (canControl)
		{
			brake = 0f;

			int control = PlayerPrefs.GetInt("control");

			// the controls that GUI_element draws
			Rect gas_rect = new Rect(Screen.width / 1.14f, Screen.height / 1.44f, (Screen.width / 15), (Screen.height / 4.6f));

			Rect brake_rect = new Rect(Screen.width / 1.34f, Screen.height / 1.23f, (Screen.width / 15), (Screen.height / 10));

			Rect left_right_rect = new Rect(Screen.width * 0.05f, Screen.height / 1.30f, (Screen.width / 5), (Screen.height / 8));

			// With control 1 the tilt steers, and the brake button moves to where the steering pad
			// would be; a tilt x of -0.5 gives -15 degrees.
			if (control == 1)
			{
				brake_rect.x = Screen.width * 0.05f;

				steer = Mathf.Clamp(Input.acceleration.x, -1f, 1f);
			}

			foreach (Touch touch in Input.touches)
			{
				// touches count from the bottom, GUI rects from the top
				Vector2 point = new Vector2(touch.position.x, Screen.height - touch.position.y);

				if (gas_rect.Contains(point) && Speed < top_speed)
				{
					gas = 1f;
				}

				if (brake_rect.Contains(point))
				{
					brake = 1f;
				}

				if (control == 0 && left_right_rect.Contains(point))
				{
					steer = point.x < left_right_rect.center.x ? -1f : 1f;
				}
			}
		}

		for (int i = 0; i < wheels.Length; i++)
		{
			bool front = i < 2;

			// The chain reads as (wheel_drive == Front) == front, so Front drives wheels 0 and 1,
			// All drives all four, and any other value drives the back pair.
			bool driven = wheel_drive == JWheelDrive.All || wheel_drive == JWheelDrive.Front == front;

			wheels[i].motorTorque = driven ? gas * motor_torque : 0f;

			wheels[i].brakeTorque = brake * brake_torque;

			if (front)
			{
				wheels[i].steerAngle = steer * max_steer_angle;
			}
		}
	}
}
