/*
 * Copies the current score from the shared save object when the component starts and splits it
 * into four decimal digits.
 */
using UnityEngine;

public class Highscore : MonoBehaviour {
	
	public Save_score saves;
	GameObject UI_target;
	public UISprite yourSprite;
	public int num1, num2, num3, num4;
	public int current_score;
	
	void Start() {
		get_scores();
	}
	
	private void get_scores() {
		current_score = saves.current_score;
		// For example, 1234 gives 1, 2, 3, 4, and 12345 gives 2, 3, 4, 5.
		num1 = current_score / 1000 % 10;
		num2 = current_score / 100 % 10;
		num3 = current_score / 10 % 10;
		num4 = current_score % 10;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
