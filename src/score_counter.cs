/*
 * Counts the score down by 2 per second while play is neither paused, completed nor failed, and
 * shows it on a label. The fractional value in tim1 starts from the inspector score. Each frame it
 * is rounded up, clamped at zero and written into saves.
 */
using UnityEngine;

public class score_counter : MonoBehaviour {
	#region REFERENCES
	public Save_score saves;
	public GameObject NGUIlabel;
	public int current_score;
	#endregion /REFERENCES
	
	[HideInInspector] public float tim1;
	private bool score_submited;
	private GameObject car;
	private float DTSM;

	private GameObject GameSettings;
	
	void Start () {
		GameSettings = GameObject.Find("GAME_SETTINGS");
		car = GameObject.Find("Car").GetComponent<MainCarScript>().TempCar;
		tim1 = current_score;
		if(GameSettings!= null){
			DTSM = GameSettings.GetComponent<Main>().DamageToScoreMultiplier;
		}
	}
	
	void Update () {

		if(PlayerPrefs.GetInt("PopOpen") == 0 || PlayerPrefs.GetInt("ActivateFlashBack") == 1){
			if(!saves.Pause && !saves.level_comp && !saves.level_failed){
				current_score = saves.current_score;
				// For example, tim1 of 10 after 0.6 s becomes 8.8, which rounds up to 9.
				tim1 -= 2f * Time.deltaTime;
				current_score = Mathf.CeilToInt(tim1);
				if(current_score <=0){
					current_score = 0;
				}
				saves.current_score = current_score;
			}
			current_score = saves.current_score;
			NGUIlabel.GetComponent<UILabel>().text=current_score.ToString("0");
		}
	}
}
