using UnityEngine;

/// <summary>
/// On NGUI_Tutorial. The steps Tut_1 (gear to drive), Tut_2 (gas) and Tut_3 (camera) show one at a
/// time; only the first shows at start, and only in a tutorial level.
/// </summary>
public class TutorialScript : MonoBehaviour {
	public Save_score saves;
	public GameObject Tut_1;
	public GameObject Tut_2;
	public GameObject Tut_3;
	[HideInInspector]
	public bool Once;

	void Start () {
		Tut_1.SetActive(saves.Tutorial);
		Tut_2.SetActive(false);
		Tut_3.SetActive(false);
	}

	/// <summary>Hides the step that is shown and shows the one after it.</summary>
	public void NextTutorial () {
		GameObject[] steps = { Tut_1, Tut_2, Tut_3 };
		for (int i = 0; i < steps.Length; i++) {
			if (steps[i].activeSelf) {
				steps[i].SetActive(false);
				if (i + 1 < steps.Length) {
					steps[i + 1].SetActive(true);
				}
				return;
			}
		}
	}
}
