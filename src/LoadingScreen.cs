/*
 * Animates a two-panel curtain, with a line between the panels, and performs scene changes behind
 * it. OpenClose sets flags that FixedUpdate steps through. Opening fades the line out, then slides
 * the panels apart. Closing slides them together, fades the line in, then loads the scene whose
 * number another script stored under LoadSceneNumber in PlayerPrefs. Start opens the curtain
 * automatically, so every scene with this component begins with the opening animation.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour {
	
	public AudioClip TransitionSound;
	public AudioSource TransitionSoundSource;
	
	public GameObject UpperScreen;
	public GameObject LowerScreen;
	
	private bool Closing;
	private bool Opening;
	
	private bool PlayOneSound;
	
	private bool FadeLine;
	private bool LineDone;
	
	private bool set0;
	
	private bool setlightout;
	private bool setlighton;
	
	private GameObject flareshow;
	
	/// <summary>
	/// Distance each panel moves per FixedUpdate step, in local units.
	/// </summary>
	private float Speed = 16f;
	
	
	/// <summary>
	/// Starts the clip at volume 0, so the source stays silent until FixedUpdate sets 0.5 before
	/// each PlayOneShot.
	/// </summary>
	private AudioSource SetUpAudioSource(AudioClip clip, float vol = 0.5F) {

		// create the new audio source component on the game object and set up its properties
		AudioSource source = Camera.main.gameObject.AddComponent<AudioSource>();

		source.clip = clip;
		source.volume = 0;
		source.loop = false;
		source.Play();
		source.minDistance = 5;
		source.dopplerLevel = 0;

		return source;
	}
	
	void Start () {
		
		// An optional FlareCamera is turned off while the curtain is closed and turned on once it
		// has opened.
		if(GameObject.Find("FlareCamera")){
			flareshow = GameObject.Find("FlareCamera");
			flareshow.camera.enabled = false;
		}
		
		TransitionSoundSource = SetUpAudioSource(TransitionSound, 0.5F);
		
		OpenClose(1);
	}
	
	/// <summary>
	/// 1 opens and 2 closes, while any other value clears all flags and stops the animation.
	/// Resetting PlayOneSound lets each transition play its sound once.
	/// </summary>
	public void OpenClose(int num) {
		
		Closing = false; 
		Opening = false;
		FadeLine = false;
		LineDone = false;//Line Done
		
		PlayOneSound = true;
		
		if (num == 1) {
			Opening = true;
			FadeLine = true;
		}
		
		if (num == 2)
			Closing = true;
	}
	
	private void FixedUpdate() {
		
		
		if (LineDone && Opening) {
			
			if(PlayOneSound)
			{
				PlayOneSound = false;
				TransitionSoundSource.volume = 0.5F;
				TransitionSoundSource.PlayOneShot(TransitionSound);
			}
			
			UpperScreen.transform.localPosition = new Vector3(0f, UpperScreen.transform.localPosition.y + Speed, -1);
			LowerScreen.transform.localPosition = new Vector3(0f, LowerScreen.transform.localPosition.y - Speed, -1);
		
			// Only the upper panel is clamped, and setting Opening to false here also stops the
			// lower one.
			if (UpperScreen.transform.localPosition.y > 920f) {
				UpperScreen.transform.localPosition = new Vector3(0f,920f,-1);
				
				// setlighton is never reset, so the flare camera is enabled at most once per
				// component.
				if(!setlighton)
				{
					if(flareshow != null){
						flareshow.camera.enabled = true;
					}
				
					setlighton = true;
				}
		
				Opening = false;
			}
		}
		
		
		// Runs only while FadeLine is false, so once the panels meet, the line fade takes over.
		if(Closing && !FadeLine)
		{
			
			if(!setlightout)
			{
				
				if(flareshow != null){
					flareshow.camera.enabled = false;
				}
				
				setlightout = true;
			}
			
			
		
			if(PlayOneSound)
			{
				PlayOneSound = false;
				TransitionSoundSource.volume = 0.5F;
				TransitionSoundSource.PlayOneShot(TransitionSound);
			}
			
			UpperScreen.transform.localPosition = new Vector3(0f, UpperScreen.transform.localPosition.y - Speed, -1);
			LowerScreen.transform.localPosition = new Vector3(0f, LowerScreen.transform.localPosition.y + Speed, -1);
			
			// At 230 the panels count as closed and the line starts fading in.
			if (UpperScreen.transform.localPosition.y < 230f)
			{
				UpperScreen.transform.localPosition = new Vector3(0f,230f,-1);
				
				FadeLine = true;
			}
		}
		
		
		if(FadeLine)
		{
			GameObject lineclass = transform.Find("Line").gameObject;
			
			Color col = lineclass.GetComponent<UITexture>().color;
			
			if(Opening)
			{
				// At 0.04 per step, a full fade from 1 to 0 takes 25 fixed steps.
				col.a = col.a - 0.04f;
				
				lineclass.GetComponent<UITexture>().color = col;
				if(lineclass.GetComponent<UITexture>().color.a <= 0)
				{
					LineDone = true;
					FadeLine = false;
				}
			}
			else if(Closing)
			{
				col.a = col.a + 0.04f;
				
				lineclass.GetComponent<UITexture>().color = col;
				
				if(lineclass.GetComponent<UITexture>().color.a >= 1)
				{
					LineDone = true;
					FadeLine = false;
					
					// Runs once alpha reaches 1, so the new scene loads only after the curtain is
					// fully closed.
					LoadSceneFunction();
				}
			}
		}
	}
	
	void LoadSceneFunction(){
		// Numbers map to the scenes listed. 4 loads the scene named by the PreviousScene string,
		// and a value with no match loads nothing.
		if(PlayerPrefs.GetInt("LoadSceneNumber") == 1)
		{
			Application.LoadLevel("CustomizeMenu");
		}
		else if(PlayerPrefs.GetInt("LoadSceneNumber") == 2)
		{
			Application.LoadLevel("level_selection");
		}
		else if(PlayerPrefs.GetInt("LoadSceneNumber") == 3)
		{
			Application.LoadLevel("GameLevel");
		}
		else if(PlayerPrefs.GetInt("LoadSceneNumber") == 4)
		{
			Application.LoadLevel(PlayerPrefs.GetString("PreviousScene"));
		}
		else if(PlayerPrefs.GetInt("LoadSceneNumber") == 5)
		{
			Application.LoadLevel("menu");
		}
		else if(PlayerPrefs.GetInt("LoadSceneNumber") == 6)
		{
			Application.LoadLevel("Shop");
		}
		else if(PlayerPrefs.GetInt("LoadSceneNumber") == 7)
		{
			Application.LoadLevel("GameLevel2");
		}
		else if(PlayerPrefs.GetInt("LoadSceneNumber") == 8)
		{
			Application.LoadLevel("GameLevel3");
		}
		else if(PlayerPrefs.GetInt("LoadSceneNumber") == 9)
		{
			Application.LoadLevel("GameLevel4");
		}
	}
	
}
