using UnityEngine;

/// <summary>
/// An AI waypoint. Where ObstacleAvoider is on and the LVL_ flag of the current level is set,
/// CarAI_Basic aims at the waypoint plus avoider.
/// </summary>
public class Waypoint : MonoBehaviour {
	public bool ObstacleAvoider;
	public Vector3 avoider;
	public bool
		LVL_1, LVL_2, LVL_3, LVL_4, LVL_5, LVL_6, LVL_7, LVL_8, LVL_9, LVL_10, LVL_11, LVL_12, LVL_13, LVL_14, LVL_15, LVL_16, LVL_17, LVL_18, LVL_19, LVL_20, LVL_21, LVL_22, LVL_23, LVL_24, LVL_25;
}
