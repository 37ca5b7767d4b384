/*
 * Drives the level selection screen. Each frame it raycasts mouse clicks from the UI camera and
 * acts on the name of the hit object: it plays a click sound, switches the shown area, or stores a
 * scene number in PlayerPrefs and asks LoadingScreen to close, which then loads that scene. Level
 * data lives in the shared Save_score object and is read through reflection, building field names
 * from the current PlayArea. detect_level unlocks areas 3 and 4 from the total of unlocked levels
 * and refreshes all 25 level buttons, so it must run again after each PlayArea change.
 */
using UnityEngine;
using System.Collections;

public class Level_selection : MonoBehaviour {

	public Save_score saves;
	GameObject UI_target;
	public UISprite yourSprite;

	public GameObject W1;
	public GameObject W2;
	public GameObject W3;
	public GameObject W4;
	public GameObject LTU1;
	public GameObject LTU2;

	public GameObject BackgroundPicture;
	public Texture2D Picture_1;
	public Texture2D Picture_2;
	public Texture2D Picture_3;
	public Texture2D Picture_4;

	public Camera cc;

	public AudioClip ClickSound;
	public AudioClip TransitionSound;
	
	public AudioSource ClickSoundSource;
	
	/// <summary>
	/// Mirrors saves.PlayArea, and both are set together on each area click.
	/// </summary>
	private int AreaNum = 1;//Defaulted to Area 1

	
	/// <summary>
	/// Adds a new AudioSource to the camera's object on every call, so Start calls it once and
	/// keeps the result for all click sounds.
	/// </summary>
	private AudioSource SetUpAudioSource(AudioClip clip, float vol = 0.5F) {

		// create the new audio source component on the game object and set up its properties
		AudioSource source = cc.gameObject.AddComponent<AudioSource>();

		source.clip = clip;
		source.volume = vol;
		source.loop = false;
		source.minDistance = 5;
		source.dopplerLevel = 0;

		return source;
	}
	
	// Use this for initialization
	void Start () {
		// Reset to area 1 before detect_level, because detect_level builds field names such as
		// Area_1_Level_3_Score from PlayArea.
		saves.PlayArea = 1;
		ClickSoundSource = SetUpAudioSource(ClickSound, 0.5F);
		detect_level();
		
		// Expects an object named MoneyLabel with a UILabel in the scene.
		GameObject money = GameObject.Find("MoneyLabel");
		money.GetComponent<UILabel>().text = saves.Money.ToString();
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyDown(KeyCode.Escape)) {
			ClickSoundSource.PlayOneShot(ClickSound);
			// Escape stores scene number 1, which LoadingScreen reads after its closing animation
			// to load CustomizeMenu.
			PlayerPrefs.SetInt("LoadSceneNumber", 1);
			GameObject tmp = GameObject.Find("NGUI_LoadingUP");
			tmp.GetComponent<LoadingScreen>().OpenClose(2);
		}
		
		// The camera is looked up by name every frame. A click counts only when the left button
		// goes down on this frame and the ray from the mouse through this camera hits a collider.
		Camera uiCamera = GameObject.Find("UICamera").camera;
		RaycastHit hit;
		Ray ray = uiCamera.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit)) {
			
			if (hit.transform.name == "more_btn") {
				ClickSoundSource.PlayOneShot(ClickSound);
				saves.more_games_fun();
			}
			if (hit.transform.name == "Shop_btn") {
				ClickSoundSource.PlayOneShot(ClickSound);
				// Scene number 6 makes LoadingScreen load the Shop scene.
				PlayerPrefs.SetInt("LoadSceneNumber", 6);
				GameObject tmp = GameObject.Find("NGUI_LoadingUP");
				tmp.GetComponent<LoadingScreen>().OpenClose(2);
			}
			
			if (hit.transform.name == "BackButton") {
				ClickSoundSource.PlayOneShot(ClickSound);
				PlayerPrefs.SetInt("LoadSceneNumber", 1);
				GameObject tmp = GameObject.Find("NGUI_LoadingUP");
				tmp.GetComponent<LoadingScreen>().OpenClose(2);
			}
			
			if (hit.transform.name == "Window_1") {
				ClickSoundSource.PlayOneShot(ClickSound);
				BackgroundPicture.GetComponent<UITexture>().mainTexture = Picture_1;
				AreaNum = 1;
				saves.PlayArea = 1;
				detect_level();
			}
			if (hit.transform.name == "Window_2") {
				ClickSoundSource.PlayOneShot(ClickSound);
				BackgroundPicture.GetComponent<UITexture>().mainTexture = Picture_2;
				AreaNum = 2;
				saves.PlayArea = 2;
				detect_level();
			}
			if (hit.transform.name == "Window_3") {
				ClickSoundSource.PlayOneShot(ClickSound);
				// The chosen window's panel gets -1, the highest of the four depths, and the
				// others are pushed below it.
				W1.GetComponent<UIPanel>().depth = -3;
				W2.GetComponent<UIPanel>().depth = -2;
				W3.GetComponent<UIPanel>().depth = -1;
				W4.GetComponent<UIPanel>().depth = -4;
				BackgroundPicture.GetComponent<UITexture>().mainTexture = Picture_3;
				AreaNum = 3;
				saves.PlayArea = 3;
				detect_level();
			}
			if (hit.transform.name == "Window_4") {
				ClickSoundSource.PlayOneShot(ClickSound);
				W1.GetComponent<UIPanel>().depth = -4;
				W2.GetComponent<UIPanel>().depth = -3;
				W3.GetComponent<UIPanel>().depth = -2;
				W4.GetComponent<UIPanel>().depth = -1;
				BackgroundPicture.GetComponent<UITexture>().mainTexture = Picture_4;
				AreaNum = 4;
				saves.PlayArea = 4;
				detect_level();
			}
			
			// The name needs at least 11 characters before Substring(0, 11) can compare it with
			// LevelButton.
			if (hit.transform.name.Length > 10)
			{
				if (hit.transform.name.Substring(0, 11) == "LevelButton")
				{//Level Button's
				
					ClickSoundSource.PlayOneShot(ClickSound);
				
					int num;
					int numSecondTry;
					// The number is read from the end of the name. For LevelButton_12 the last two
					// characters parse to 12. For LevelButton_7 they are _7, which fails, so the
					// last character alone gives 7.
					if (int.TryParse(hit.transform.name.Substring(hit.transform.name.Length - 2), out numSecondTry))
						num = numSecondTry;
					else
						num = int.Parse(hit.transform.name.Substring(hit.transform.name.Length - 1));

					num = CheckNumber(num);
					Debug.Log("Level: "+num);

					// Reflection reads, for example, Area_2_LevelsUnlocked when PlayArea is 2. The
					// level loads only if its number is not above that count, so a locked button
					// plays the click sound and does nothing else.
					if (((int)saves.GetType().GetField("Area_"+saves.PlayArea+"_LevelsUnlocked").GetValue(saves)) >= num)
						level_selected(num);
				}
			}
			
			
			
		}
	}
	
	/// <summary>
	/// Returns its argument unchanged.
	/// </summary>
	private int CheckNumber(int number) {
		return number;
	}
	
	private void detect_level() {
		// The total of unlocked levels across all four areas decides which areas open: area 3 at
		// 32 and area 4 at 42.
		int saves_level_unlocked = saves.Area_1_LevelsUnlocked + saves.Area_2_LevelsUnlocked + saves.Area_3_LevelsUnlocked + saves.Area_4_LevelsUnlocked;
		
		// The labels show the remaining count, so a total of 25 gives 7levels to unlock and
		// 17levels to unlock. Later blocks may overwrite or clear these texts, so their order
		// matters.
		if (saves_level_unlocked < 32) {
			if (saves.Area_3_LevelsUnlocked == 0 && saves.Area_4_LevelsUnlocked == 0) {
				LTU1.GetComponent<UILabel>().text = (32-saves_level_unlocked)+ "levels  to unlock";
				LTU2.GetComponent<UILabel>().text = (42-saves_level_unlocked)+ "levels  to unlock";
			}
			
			if (saves.Area_3_LevelsUnlocked == 0) {
				LTU1.GetComponent<UILabel>().text = (32-saves_level_unlocked)+ "levels  to unlock";
			}
		}
		
		if (saves_level_unlocked < 42) {
			if (saves.Area_4_LevelsUnlocked == 0) {
				LTU2.GetComponent<UILabel>().text = (42-saves_level_unlocked)+ "levels  to unlock";
			}
		}
		
		// Opening an area sets its unlocked count to 1 and saves at once. The local total is not
		// recomputed, and on later calls the count above zero keeps the label cleared.
		if (saves_level_unlocked >= 32 || saves.Area_3_LevelsUnlocked > 0) {
			if (saves.Area_3_LevelsUnlocked == 0) {
				saves.Area_3_LevelsUnlocked = 1;
				saves.save_on_android();
			}
			LTU1.GetComponent<UILabel>().text = string.Empty;
		}
		
		if (saves_level_unlocked >= 42 || saves.Area_4_LevelsUnlocked > 0) {
			if (saves.Area_4_LevelsUnlocked == 0) {
				saves.Area_4_LevelsUnlocked = 1;
				saves.save_on_android();
			}
			LTU2.GetComponent<UILabel>().text = string.Empty;
		}
		
		
		// Expects objects LevelButton_1 to LevelButton_25, each with LVL, SCORE and Lock children.
		for (int i = 1; i <= 25; i++) {
			GameObject tmp = GameObject.Find("LevelButton_"+i);
			
			int num;
			int numSecondTry;
			// Same end-of-name parsing as the click handler, so button 12 reads 12 and button 7
			// reads 7.
			if (int.TryParse(tmp.transform.name.Substring(tmp.transform.name.Length - 2), out numSecondTry))
				num = numSecondTry;
			else
				num = int.Parse(tmp.transform.name.Substring(tmp.transform.name.Length - 1));
			tmp.transform.Find("LVL").GetComponent<UILabel>().text = num.ToString();
			
			
			num = CheckNumber(num);
			
			
			//Score
			string scoreInString = string.Empty;
			// Scores are zero padded to four digits: 7 gives 0007, 45 gives 0045, and 1234 stays
			// 1234.
			if (((int)saves.GetType().GetField("Area_"+saves.PlayArea+"_Level_"+num+"_Score").GetValue(saves)) < 10)
				scoreInString = "000"+((int)saves.GetType().GetField("Area_"+saves.PlayArea+"_Level_"+num+"_Score").GetValue(saves)).ToString();
			else if (((int)saves.GetType().GetField("Area_"+saves.PlayArea+"_Level_"+num+"_Score").GetValue(saves)) < 100)
				scoreInString = "00"+((int)saves.GetType().GetField("Area_"+saves.PlayArea+"_Level_"+num+"_Score").GetValue(saves)).ToString();
			else if (((int)saves.GetType().GetField("Area_"+saves.PlayArea+"_Level_"+num+"_Score").GetValue(saves)) < 1000)
				scoreInString = "0"+((int)saves.GetType().GetField("Area_"+saves.PlayArea+"_Level_"+num+"_Score").GetValue(saves)).ToString();
			else
				scoreInString = ((int)saves.GetType().GetField("Area_"+saves.PlayArea+"_Level_"+num+"_Score").GetValue(saves)).ToString();
			
			tmp.transform.Find("SCORE").GetComponent<UILabel>().text = scoreInString;
			
			
			//Lock
			if (((int)saves.GetType().GetField("Area_"+saves.PlayArea+"_LevelsUnlocked").GetValue(saves)) >= num) {
				tmp.transform.Find("Lock").gameObject.SetActive(false);
			} else {
				tmp.transform.Find("Lock").gameObject.SetActive(true);
			}
		}
		
	}
	
	/// <summary>
	/// Stores the level in both the save object and PlayerPrefs, then picks a scene number by area:
	/// 1 loads GameLevel, 2 GameLevel2, 3 GameLevel3 and 4 GameLevel4. Any other area starts no
	/// transition.
	/// </summary>
	private void level_selected(int num) {
		saves.Tutorial = false;
		saves.current_lvl = num;
		PlayerPrefs.SetInt("current_lvl", num);
		
		//Will load the lvl, with PlayArea to know what background to set to
		if (saves.PlayArea == 1) {
			if (num == 1) {
			}
			
			PlayerPrefs.SetInt("LoadSceneNumber", 3);
			GameObject tmp = GameObject.Find("NGUI_LoadingUP");
			tmp.GetComponent<LoadingScreen>().OpenClose(2);
		}
		if (saves.PlayArea == 2) {
			PlayerPrefs.SetInt("LoadSceneNumber", 7);
			GameObject tmp = GameObject.Find("NGUI_LoadingUP");
			tmp.GetComponent<LoadingScreen>().OpenClose(2);
		}
		if (saves.PlayArea == 3) {
			PlayerPrefs.SetInt("LoadSceneNumber", 8);
			GameObject tmp = GameObject.Find("NGUI_LoadingUP");
			tmp.GetComponent<LoadingScreen>().OpenClose(2);
		}
		if (saves.PlayArea == 4) {
			PlayerPrefs.SetInt("LoadSceneNumber", 9);
			GameObject tmp = GameObject.Find("NGUI_LoadingUP");
			tmp.GetComponent<LoadingScreen>().OpenClose(2);
		}
		
	}
	
	/// <summary>
	/// Loads the named scene additively and logs once the asynchronous load finishes.
	/// </summary>
	System.Collections.IEnumerator LoadingLevel(string Name) {
		AsyncOperation async = Application.LoadLevelAdditiveAsync(Name);
		yield return async;
		Debug.Log("Loading complete");
	}
	
}
