using UnityEngine;

/// <summary>
/// Drives the player's car through its four WheelColliders: wheels 1 and 2 steer, wheels 3 and 4
/// drive. GearMode 0 is park, 1 drive and 2 reverse, as the gear box textures show.
/// </summary>
public class CarController : MonoBehaviour
{
	public WheelCollider[] WheelColliders = new WheelCollider[4];
	public int GearMode;
	public float MaxMotorTorque = 400f;
	public float MaxBrakeTorque = 1000f;
	public float MaxSteerAngle = 30f;
	public float TopSpeed = 20f;

	[HideInInspector]
	public float AccelInput;

	public bool GoReverse
	{
		get { return GearMode == 2; }
	}

	/// <summary>Signed speed along the car's forward.</summary>
	public float CurrentSpeed
	{
		get { return Vector3.Dot(rigidbody.velocity, transform.forward); }
	}

	public float SpeedFactor
	{
		get { return Mathf.Clamp01(Mathf.Abs(CurrentSpeed) / TopSpeed); }
	}

	public float RevsFactor
	{
		get { return SpeedFactor; }
	}

	/// <summary>Average slip of the wheels that touch the ground.</summary>
	public float AvgSkid
	{
		get
		{
			float skid = 0f;
			int grounded = 0;
			foreach (WheelCollider wheel in WheelColliders)
			{
				WheelHit hit;
				if (wheel.GetGroundHit(out hit))
				{
					skid += Mathf.Abs(hit.forwardSlip) + Mathf.Abs(hit.sidewaysSlip);
					grounded++;
				}
			}
			return grounded == 0 ? 0f : skid / grounded;
		}
	}

	public void Move(float h, float v)
	{
		WheelColliders[0].steerAngle = h * MaxSteerAngle;
		WheelColliders[1].steerAngle = h * MaxSteerAngle;
		ProcessWheels(v);
	}

	/// <summary>
	/// Positive input drives forward in drive and backward in reverse, negative input brakes, and
	/// park gives no torque. Zero releases the motor and the brakes.
	/// </summary>
	public void ProcessWheels(float accel)
	{
		AccelInput = accel;
		float motor = 0f;
		if (accel > 0f && GearMode == 1)
		{
			motor = accel * MaxMotorTorque;
		}
		else if (accel > 0f && GearMode == 2)
		{
			motor = -accel * MaxMotorTorque;
		}
		float brake = accel < 0f ? -accel * MaxBrakeTorque : 0f;
		for (int i = 0; i < WheelColliders.Length; i++)
		{
			WheelColliders[i].motorTorque = i >= 2 ? motor : 0f;
			WheelColliders[i].brakeTorque = brake;
		}
	}
}
