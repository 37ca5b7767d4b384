/*
 * Drives an AI car through numbered waypoints with wheel physics: front-wheel motor torque pushes
 * it and front steering snaps to left, straight or right toward the current target. Start
 * optionally finds the waypoint parent object from the car's own name, then picks the first
 * target. Each physics step the car respawns onto the target if it has been nearly still for over
 * three seconds, and it stops driving while Crashed is set. It moves to the next waypoint once
 * within four units.
 */
using UnityEngine; 

public class CarAI_Advanced : MonoBehaviour
{
	public Transform Target;
	public float dirNum;
	private float BrakePower;
	private float EngineRPM;
	public float steeringSharpness = 24f;
	public float EngineTorque = 30f;
	private float MaxEngineRPM = 30f;
	private float MinEngineRPM = 10f;
	public int CarID = 1;
    public bool SearchForList = true;
	
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;
	public GameObject WaypointList;
	
	public int WaypointNumber;
	private float RespawnTimer;
	public int WaitingTimeAfterCrash = 2;
	private float StopTimer;
	public bool Crashed;

	private void Start ()
    {
		Debug.LogError("CarAI_Advanced is OUTDATED, please use CarAI_Basic or update this script.");

        // FixedUpdate reads velocity through GetComponent<Rigidbody>, so the body added here is
        // what that check depends on.
        gameObject.AddComponent<Rigidbody>();

		FrontLeftWheel.enabled = true;
		FrontRightWheel.enabled = true;
		RearLeftWheel.enabled = true;
		RearRightWheel.enabled = true;

		if(SearchForList)
			GetWaypointList();

		// WaypointNumber starts at 0 unless set in the Inspector, so this first call targets
		// "AI_Waypoint_1".
		GetNextWaypoint();
	}

	/// Fixed update is called in sync with physics
	private void FixedUpdate() 
	{
        // Only continuous slowness counts: any step above 0.5 resets the timer, so the car must
        // stay below that speed for more than 3 seconds before it is placed on the target.
        if ( GetComponent<Rigidbody>().velocity.magnitude < 0.5f )
        {

            RespawnTimer += 1 * Time.deltaTime;

            if ( RespawnTimer > 3f )
            {
                RespawnTimer = 0;

                transform.position = Target.position;
                // Only the yaw is kept, offset by -90 degrees from the waypoint's own yaw, so
                // pitch and roll are cleared.
                transform.rotation = Quaternion.Euler(0, Target.rotation.eulerAngles.y - 90, 0);
            }
        }
        else
        {
            RespawnTimer = 0;
        }

        if ( Crashed )
        {
            StopTimer += 1 * Time.deltaTime;

            if ( StopTimer > WaitingTimeAfterCrash )
            {
                StopTimer = 0;
                Crashed = false;
            }
        }

        Vector3 forward = transform.TransformDirection(Vector3.forward) * 10;

        Debug.DrawRay(transform.position, forward, Color.green);

        Vector3 heading = Target.position - transform.position;

        dirNum = AngleDir(transform.forward, heading, transform.up);

        if (!Crashed)
        {
            FrontLeftWheel.motorTorque = EngineTorque * 1;
            FrontRightWheel.motorTorque = EngineTorque * 1;

            RearLeftWheel.brakeTorque = BrakePower;
            RearRightWheel.brakeTorque = BrakePower;
 
            // With the default sharpness both front wheels snap to -24, 0 or 24 degrees; there are
            // no values in between.
            FrontLeftWheel.steerAngle = steeringSharpness * dirNum;
            FrontRightWheel.steerAngle = steeringSharpness * dirNum;
        }

        float distanceToTarget = Vector3.Distance(transform.position, Target.position);

        if ( distanceToTarget < 4 )
        {
            GetNextWaypoint();
        }
	}

	/// <summary>
	/// Because fwd and up are unit vectors but targetDir is not normalized, dir is the target's
	/// sideways offset in world units, positive to the right. Example: a target 10 ahead and 1 to
	/// the right gives a cross product of (0,1,0), so dir is 1, which exceeds 0.8 and returns 1.
	/// </summary>
	private float AngleDir( Vector3 fwd, Vector3 targetDir, Vector3 up )
    {
		Vector3 perp = Vector3.Cross(fwd, targetDir);
		float dir = Vector3.Dot(perp, up);
		float deadZone = 0.8f;

		if ( dir > deadZone)
			return 1;
		else if ( dir < -deadZone )
			return -1;
		else
			return 0;
	}

	public void GetNextWaypoint()
    {
		WaypointNumber += 1;

		// With 5 children, number 5 becomes 6, which wraps to 1, so the route loops. If no child
		// has the matching name, Target stays unchanged.
		if ( WaypointNumber > WaypointList.transform.childCount )
        {
			WaypointNumber = 1;
		}

		for ( int wpl = 0; wpl < WaypointList.transform.childCount; wpl ++)
        {
			if ( WaypointList.transform.GetChild(wpl).name == "AI_Waypoint_" + WaypointNumber )
            {
				Target = WaypointList.transform.GetChild(wpl).transform;
			}
		}
	}

	public void GetWaypointList()
    {
		// Only the name's last character is read, so "Car3" gives 3. A name that ends in a
		// non-digit makes int.Parse throw.
		CarID = int.Parse(transform.name.Substring(transform.name.Length -1));
		WaypointList = GameObject.Find("AI_Waypoints_AI_" + CarID);
	}
}
