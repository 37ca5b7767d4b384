// Stand-in for the EasyTouch plug-in: the component turns the pointer into touch events every
// frame (press -> On_TouchStart, held -> On_TouchDown, release -> On_SwipeEnd when the pointer
// moved far enough, then On_TouchUp).
using UnityEngine;

public class Gesture
{
	public Vector2 position;
	public EasyTouch.SwipeType swipe;
}

public class EasyTouch : MonoBehaviour
{
	public enum SwipeType
	{
		None,
		Left,
		Right,
		Up,
		Down
	}

	public delegate void TouchHandler(Gesture gesture);

	public static event TouchHandler On_TouchStart;
	public static event TouchHandler On_TouchDown;
	public static event TouchHandler On_TouchUp;
	public static event TouchHandler On_SwipeEnd;

	/// <summary>Pixels the pointer must move between press and release to count as a swipe.</summary>
	public float swipeLength = 30f;
	Vector2 startPosition;

	public static void ClearEvents()
	{
		On_TouchStart = null;
		On_TouchDown = null;
		On_TouchUp = null;
		On_SwipeEnd = null;
	}

	void Update()
	{
		Gesture gesture = new Gesture { position = Input.mousePosition };
		if (Input.GetMouseButtonDown(0))
		{
			startPosition = gesture.position;
			if (On_TouchStart != null)
			{
				On_TouchStart(gesture);
			}
		}
		else if (Input.GetMouseButton(0))
		{
			if (On_TouchDown != null)
			{
				On_TouchDown(gesture);
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			Vector2 move = new Vector2(gesture.position.x - startPosition.x, gesture.position.y - startPosition.y);
			if (move.magnitude >= swipeLength)
			{
				if (Mathf.Abs(move.x) > Mathf.Abs(move.y))
				{
					gesture.swipe = move.x > 0 ? SwipeType.Right : SwipeType.Left;
				}
				else
				{
					gesture.swipe = move.y > 0 ? SwipeType.Up : SwipeType.Down;
				}
				if (On_SwipeEnd != null)
				{
					On_SwipeEnd(gesture);
				}
			}
			if (On_TouchUp != null)
			{
				On_TouchUp(gesture);
			}
		}
	}
}
