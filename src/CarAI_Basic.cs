/*
 * Moves an AI car along numbered waypoints without wheel physics: each physics step it rotates its
 * yaw toward the target by a fixed turn rate and translates itself forward at a fixed speed. While
 * Crashed is set, it holds still until the wait time passes. Choosing a waypoint can shift the
 * target by the waypoint's avoider offset, depending on a per-level flag read by reflection from
 * the waypoint's component.
 */
using UnityEngine; 

public class CarAI_Basic : MonoBehaviour
{
	public Save_score saves;

	float h;
	float v;
	public Vector3 Target;
	public float dirNum;
	
	public float Speed = 5f;
	public float MaxSpeed = 10f;
	public float TurnSpeed = 45f;
	
	public int CarID = 1;
	public bool SearchForList = true;
	
	public GameObject WaypointList;
	
	public int WaypointNumber;
	private float RespawnTimer;
	public int WaitingTimeAfterCrash = 2;
	private float StopTimer;
	public bool Crashed;

	private void Start ()
    {

		if(SearchForList)
			GetWaypointList();

		GetNextWaypoint();
	}

	/// Fixed update is called in sync with physics
	private void FixedUpdate() 
	{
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

        // Target is a position copied when the waypoint was chosen, so a waypoint that moves
        // afterwards is not followed.
        Vector3 heading = Target - transform.position;

        dirNum = AngleDir(transform.forward, heading, transform.up);

        // In FixedUpdate, deltaTime is the fixed step; at 0.02 s this moves 5 × 0.02 = 0.1 units
        // and turns at most 45 × 0.02 = 0.9 degrees per step.
        float moveAmount = 1f * Speed * Time.deltaTime;
        float autoSteerAmount= dirNum * TurnSpeed * Time.deltaTime * 1;

        Vector3 angles = transform.rotation.eulerAngles;
            angles.y = transform.rotation.eulerAngles.y + autoSteerAmount;

        if (!Crashed)
        {
            transform.eulerAngles = angles;
            transform.Translate(Vector3.forward * moveAmount);
        }

        float distanceToTarget = Vector3.Distance(transform.position, Target);

        if ( distanceToTarget < 4 )
        {
            GetNextWaypoint();
        }
	}

	float AngleDir( Vector3 fwd, Vector3 targetDir, Vector3 up )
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

		if ( WaypointNumber > WaypointList.transform.childCount )
        {
			WaypointNumber = 1;
		}

		for ( int wpl = 0; wpl < WaypointList.transform.childCount; wpl ++)
        {
			if ( WaypointList.transform.GetChild(wpl).name == "AI_Waypoint_" + WaypointNumber )
            {
				// The flag is looked up as a field named "LVL_" plus saves.current_lvl on the
				// Waypoint component and cast to bool. A level number with no matching field makes
				// GetField return null, and GetValue then throws.
				if ( WaypointList.transform.GetChild(wpl).GetComponent<Waypoint>().ObstacleAvoider && (bool)WaypointList.transform.GetChild(wpl).GetComponent<Waypoint>().GetType().GetField("LVL_"+ saves.current_lvl).GetValue(WaypointList.transform.GetChild(wpl).GetComponent<Waypoint>()) )
                {
                    // The avoider vector is added to the world position, which moves the aim point
                    // away from the waypoint itself.
                    Target = WaypointList.transform.GetChild(wpl).transform.position + WaypointList.transform.GetChild(wpl).GetComponent<Waypoint>().avoider;
                }
                else
                {
                    Target = WaypointList.transform.GetChild(wpl).transform.position;
                }

			}
		}
	}

	public void GetWaypointList()
    {
		CarID = int.Parse(transform.name.Substring(transform.name.Length -1));
		WaypointList = GameObject.Find("AI_Waypoints_AI_" + CarID);
	}
}
