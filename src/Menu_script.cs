/*
 * Runs the main menu. On start it makes sure save data exists and loads it, resets the mute
 * settings, refreshes the settings indicators and the money label, and hides both popup panels.
 * Each frame, Escape and left clicks drive the menu. A click is a ray cast from the UI camera, and
 * the name of the object it hits picks the action. Play and shop store a scene number under
 * LoadSceneNumber and then open the loading screen. Progress, money and tutorial flags live on the
 * shared saves object.
 */
using UnityEngine;
using System.Collections;

public class menu_script : MonoBehaviour {
	#region REFERENCES
	public Save_score saves;
	#endregion /REFERENCES

	private GameObject UI_target;
	public GameObject SettingsMenu;
	public GameObject QuitMenu;
	public UISprite yourSprite;
	public GameObject S1;
	public GameObject S2;
	public GameObject S3;

	public AudioClip ClickSound;
	public AudioClip TransitionSound;
	public AudioSource ClickSoundSource;

	/// <summary>
	/// Adds a new AudioSource to the main camera. Only a looping source starts playing here; a
	/// one-shot source is returned idle, to be fired later with PlayOneShot. A doppler level of 0
	/// stops pitch shifts from movement.
	/// </summary>
	AudioSource SetUpAudioSource (AudioClip clip, float vol = 0.5f, bool loop = false ) {
		AudioSource source;
		
		source = Camera.main.gameObject.AddComponent<AudioSource>();

		source.clip         = clip;
		source.volume       = vol;
		source.loop         = loop;
		if(loop){
			source.Play();
		}

		source.minDistance  = 5;
		source.dopplerLevel = 0;
		return source;
	}

	void Start () {

		PlayerPrefs.SetInt("currentdayofyear" , System.DateTime.Now.DayOfYear);

		ClickSoundSource = SetUpAudioSource(ClickSound, 0.5f, false);
		
		// This must run before the money label is filled, because it loads the saved values into
		// saves.
		SetSAVES();
		
		// Refreshes the quality, sound and music indicators in turn while the settings panel is
		// still active.
		SetSettingsButtons(1);
		SetSettingsButtons(2);
		SetSettingsButtons(3);
		SettingsMenu.SetActive(false);
		QuitMenu.SetActive(false);

		GameObject SetMoney = GameObject.Find("MoneyLabel");
		SetMoney.GetComponent<UILabel>().text = saves.Money.ToString();

		// GameObject.Find only returns active objects, so FirstLogin must be active when the menu
		// starts.
		if(PlayerPrefs.GetInt("LoginGooglePlus") == 1){
			GameObject SetoFF = GameObject.Find("FirstLogin");
			SetoFF.SetActive(false);
		}

		// Only whether the key exists matters; its stored value is never read.
		if(!PlayerPrefs.HasKey("FirstPlayTutorial")){
			PlayerPrefs.SetInt("FirstPlayTutorial" , 1);
			saves.FirstTimePlaying = true;
		}else{
			saves.FirstTimePlaying = false;
		}

	}

	void SetSAVES(){
		// A value of 5 marks data that has already been set up. Any other value, including 0 for a
		// missing key, runs assign_vars once before loading.
		if(PlayerPrefs.GetInt("SAVEHERE") != 5){
			PlayerPrefs.SetInt("SAVEHERE" , 5);
			Debug.Log("New save!");
			saves.assign_vars();
		}
		// Sound and music start unmuted every time the menu starts, whatever was chosen before.
		PlayerPrefs.SetInt("MuteSound", 0);
		PlayerPrefs.SetInt("MuteMusic", 0);
		AudioListener.volume = 1.0f;
		
		saves.load_game();
		saves.save_on_android();
	}

	void Update () {
		// Escape closes settings first, then the quit panel, and otherwise opens the quit panel,
		// in the same order as BackButton.
		if(Input.GetKeyDown(KeyCode.Escape)){
			ClickSoundSource.PlayOneShot(ClickSound);
			if(SettingsMenu.activeSelf){
				SettingsMenu.SetActive(false);
			}else if(QuitMenu.activeSelf){
				QuitMenu.SetActive(false);
			}else{
				QuitMenu.SetActive(true);
			}
		}
		Camera camera = GameObject.Find("UICamera").camera;
		RaycastHit hit;
		Ray ray = camera.ScreenPointToRay(Input.mousePosition);
		
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit)) {
			if(hit.transform.name == "sound_btn")  { 
				ClickSoundSource.PlayOneShot(ClickSound);
				saves.sound_fun(); } 
			
			
			
			if(hit.transform.name == "play_btn")   { 
				ClickSoundSource.PlayOneShot(ClickSound);
				if(SettingsMenu.activeSelf){
					SettingsMenu.SetActive(false);
				}
				// On first run, play starts area 1, level 1 with the tutorial on, in scene 3;
				// otherwise it uses scene 1.
				if(saves.FirstTimePlaying){
					saves.PlayArea = 1;
					saves.current_lvl = 1;
					saves.Tutorial = true;
					PlayerPrefs.SetInt("LoadSceneNumber" , 3);
				}else{
					PlayerPrefs.SetInt("LoadSceneNumber", 1);
				}
				GameObject sets = GameObject.Find("NGUI_LoadingUP");
				sets.GetComponent<LoadingScreen>().OpenClose(2);
				
            }
			
			
			
			if(hit.transform.name == "more_btn")   { 
				ClickSoundSource.PlayOneShot(ClickSound);
				saves.more_games_fun();
			}
			
            if(hit.transform.name == "Settings_Btn"){
				ClickSoundSource.PlayOneShot(ClickSound);
				if(!SettingsMenu.activeSelf){
					SettingsMenu.SetActive(true);
					GameObject SetMoney = GameObject.Find("MoneyLabel");
					SetMoney.GetComponent<UILabel>().text = saves.Money.ToString();
				}else{
					SettingsMenu.SetActive(false);
				}
			}

			if(hit.transform.name == "Like_btn"){
				ClickSoundSource.PlayOneShot(ClickSound);
				Application.OpenURL ("https://www.facebook.com/SampleStudio");
				// A missing key reads as 0, so the 100 money is given once and the flag blocks any
				// repeat.
				if(PlayerPrefs.GetInt("LikedOnFacebook") == 0){
					PlayerPrefs.SetInt("LikedOnFacebook" , 1);
					saves.AddMoney(100);
				}
			}

			if(hit.transform.name == "BackButton"){
				ClickSoundSource.PlayOneShot(ClickSound);
				if(SettingsMenu.activeSelf){
					SettingsMenu.SetActive(false);
				}else if(QuitMenu.activeSelf){
					QuitMenu.SetActive(false);
				}else{
					QuitMenu.SetActive(true);
				}
			}
			
			if(hit.transform.name == "Shop_btn"){ 
				ClickSoundSource.PlayOneShot(ClickSound);
				SettingsMenu.SetActive(false);
				PlayerPrefs.SetInt("LoadSceneNumber",6);
				GameObject sets = GameObject.Find("NGUI_LoadingUP");
				sets.GetComponent<LoadingScreen>().OpenClose(2);
			}

			// The quit buttons only respond while the quit panel is open.
			if(QuitMenu.activeSelf){
				if(hit.transform.name == "QuitNo"){
					ClickSoundSource.PlayOneShot(ClickSound);
					QuitMenu.SetActive(false);
				}
				if(hit.transform.name == "QuitYes"){
					Application.Quit();
				}
			}

			if(SettingsMenu.activeSelf){
				if(hit.transform.name == "QualityButton"){
					ClickSoundSource.PlayOneShot(ClickSound);
					if(PlayerPrefs.GetInt("HighQualityCars")==1){
						PlayerPrefs.SetInt("HighQualityCars" , 0);
					}else{
						PlayerPrefs.SetInt("HighQualityCars" , 1);
					}
					SetSettingsButtons(1);
				}
				
				if(hit.transform.name == "MuteSound"){
					// Muting sets the global listener volume to 0. The click plays only when
					// unmuting, after the volume is back, so it can be heard.
					if(PlayerPrefs.GetInt("MuteSound") == 1){
						PlayerPrefs.SetInt("MuteSound", 0);
						AudioListener.volume = 1.0f;
						ClickSoundSource.PlayOneShot(ClickSound);
					}else{
						PlayerPrefs.SetInt("MuteSound", 1);
						AudioListener.volume = 0.0f;
					}
					SetSettingsButtons(2);
				}
				
				if(hit.transform.name == "MuteMusic"){
					if(PlayerPrefs.GetInt("MuteMusic") == 1){
						PlayerPrefs.SetInt("MuteMusic",0);
					}else{
						PlayerPrefs.SetInt("MuteMusic",1);
					}
					ClickSoundSource.PlayOneShot(ClickSound);
					SetSettingsButtons(3);
				}
			}

		}	
	}
	
	/// <summary>
	/// num picks the indicator: 1 for quality (S1), 2 for sound (S2), 3 for music (S3). Alpha is 1
	/// when the setting is 1 and 0 when it is 0. Any other stored value leaves the alpha unchanged.
	/// </summary>
	private void SetSettingsButtons(int num){
		Color alpha;
		if(PlayerPrefs.GetInt("HighQualityCars") == 1 && num == 1){
			alpha = S1.GetComponent<UITexture>().color;
			alpha.a = 1;
			S1.GetComponent<UITexture>().color = alpha;
		}else if(PlayerPrefs.GetInt("HighQualityCars") == 0 && num == 1){
			alpha = S1.GetComponent<UITexture>().color;
			alpha.a = 0;
			S1.GetComponent<UITexture>().color = alpha;
		}
		
		if(PlayerPrefs.GetInt("MuteSound") == 1 && num == 2){
			alpha = S2.GetComponent<UITexture>().color;
			alpha.a = 1;
			S2.GetComponent<UITexture>().color = alpha;
		}else if(PlayerPrefs.GetInt("MuteSound") == 0 && num == 2){
			alpha = S2.GetComponent<UITexture>().color;
			alpha.a = 0;
			S2.GetComponent<UITexture>().color = alpha;
		}
		
		if(PlayerPrefs.GetInt("MuteMusic") == 1 && num == 3){
			alpha = S3.GetComponent<UITexture>().color;
			alpha.a = 1;
			S3.GetComponent<UITexture>().color = alpha;
		}else if(PlayerPrefs.GetInt("MuteMusic") == 0 && num == 3){
			alpha = S3.GetComponent<UITexture>().color;
			alpha.a = 0;
			S3.GetComponent<UITexture>().color = alpha;
		}
	}
	
	
	/// <summary>
	/// Loads the named scene on top of the current one and logs once the operation finishes; it
	/// must be started as a coroutine.
	/// </summary>
	IEnumerator LoadingLevel (string Name)  	 
	{ 
		AsyncOperation async = Application.LoadLevelAdditiveAsync(Name);
		
		yield return async;		
		Debug.Log("Loading complete");
	}
}
