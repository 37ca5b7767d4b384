using UnityEngine;

/// <summary>
/// On "UI Root". Once HUD_CameraScript has turned the camera to the finish view, the end-of-level
/// screen shows the result and the score; its buttons go to the next level (after a completed
/// level, up to 25), restart the level or return to level selection.
/// </summary>
public class level_complete : MonoBehaviour {
	public Save_score saves;
	public GameObject GameOverScreen;
	public GameObject ResultLabel;
	public GameObject ScoreLabel;
	public GameObject NextLevelButton;
	private bool Shown;

	public void ShowGameOverScreen () {
		if (Shown) {
			return;
		}
		Shown = true;
		GameOverScreen.SetActive(true);
		ResultLabel.GetComponent<UILabel>().text = saves.level_comp ? "Level Complete" : "Level Failed";
		ScoreLabel.GetComponent<UILabel>().text = saves.current_score.ToString();
		NextLevelButton.SetActive(saves.level_comp && saves.current_lvl < 25);
	}

	void Update () {
		if (!Shown) {
			return;
		}
		Camera uiCamera = GameObject.Find("UICamera").camera;
		RaycastHit hit;
		Ray ray = uiCamera.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit)) {
			if (hit.transform.name == "NextLevelButton" && saves.level_comp && saves.current_lvl < 25) {
				saves.current_lvl++;
				PlayerPrefs.SetInt("current_lvl", saves.current_lvl);
				LoadScene(AreaScene());
			}
			if (hit.transform.name == "RestartButton") {
				LoadScene(AreaScene());
			}
			if (hit.transform.name == "LevelSelectButton") {
				LoadScene(2);
			}
		}
	}

	int AreaScene () {
		int[] scenes = { 3, 7, 8, 9 };
		return scenes[saves.PlayArea - 1];
	}

	void LoadScene (int num) {
		saves.level_comp = false;
		saves.level_failed = false;
		saves.Pause = false;
		PlayerPrefs.SetInt("LoadSceneNumber", num);
		GameObject.Find("NGUI_LoadingUP").GetComponent<LoadingScreen>().OpenClose(2);
	}
}
