using UnityEngine;

/// <summary>On "UI Root"; HUD_CameraScript enables it while the game is paused.</summary>
public class PauseMenuScript : MonoBehaviour {
}
