using UnityEngine;

/// <summary>
/// On "UI Root"; HUD_CameraScript enables it while the game is paused, when HUD_CameraScript takes
/// no touches. A touch on PauseButton lets HUD_CameraScript take touches again, so that its
/// PauseButton branch resumes the game when the touch ends.
/// </summary>
public class PauseMenuScript : MonoBehaviour {

	void OnEnable () {
		EasyTouch.On_TouchStart += On_TouchStart;
	}

	void OnDisable () {
		EasyTouch.On_TouchStart -= On_TouchStart;
	}

	public void On_TouchStart (Gesture gesture) {
		Camera Layer = GameObject.Find("UICamera").camera;
		RaycastHit hit;
		if (Physics.Raycast(Layer.ScreenPointToRay(gesture.position), out hit) && hit.transform.name == "PauseButton") {
			PlayerPrefs.SetInt("PopOpen", 0);
		}
	}
}
