/*
 * Runs the driving HUD: it turns EasyTouch touches and swipes into car input and camera moves.
 * Each handler raycasts through the UI camera and tells widgets apart only by transform name, then
 * sets flags. Update reads those flags every frame. It eases the camera pivot's local Euler angles
 * toward a preset view, animates the pedal and camera-button textures, sets CarThrottle and works
 * out the steering wheel angle, then clears the per-frame gas, brake and steering flags. Pause
 * state is held both in saves.Pause and in the PlayerPrefs key "PopOpen", and every touch handler
 * acts only while that key reads 0.
 */
using UnityEngine;

public class HUD_CameraScript : MonoBehaviour
{
	/// <summary>
	/// Shared game state read and written here: Pause, CarVel, level_comp, level_failed and
	/// Tutorial.
	/// </summary>
	public Save_score saves;
	/// <summary>
	/// Start replaces any Inspector value with the inner "Pivot" under the car's camera rig, and
	/// every camera move rotates this object's localEulerAngles.
	/// </summary>
	public GameObject Cam;
	/// <summary>
	/// Fraction of the remaining angle that LerpAngle closes each frame; 0.15 leaves 85% of the
	/// gap, so a 90 degree gap falls under 1.5 degrees after 26 frames (90 * 0.85^26 ≈ 1.3).
	/// </summary>
	private float CamSpeed = 0.15f;
	private GameObject GAMESETTINGS;
	/// <summary>
	/// Each Goto flag makes Update ease Cam toward the matching Pos vector until all three axes are
	/// within 1.5 degrees; then Update clears the flag and re-enables the TouchCameraOrbit script.
	/// </summary>
	public bool GotoTop;
	public bool GotoTopSide;
	public bool GotoLeft;
	public bool GotoRight;
	public bool GotoBack;
	public bool GotoFront;
	public bool GotoPosFinish;
	private GameObject TempCar;
	public GameObject PauseMenu;
	public GameObject GearBoxO;
	public Texture2D GearBoxParking;
	public Texture2D GearBoxGo;
	public Texture2D GearBoxBack;
	/// <summary>
	/// CamTouch and GearTouch are set in On_TouchStart when the touch lands on CamTop or GearBox,
	/// choose the branch in On_SwipeEnd, and On_TouchUp clears them.
	/// </summary>
	private bool CamTouch;
	private bool GearTouch;
	/// <summary>
	/// 1 while gas is held, -1 while brake is held, 0 otherwise; Update writes it and On_TouchUp
	/// zeroes it.
	/// </summary>
	public int CarThrottle;
	/// <summary>
	/// Screen-pixel point of the last touch in the lower-left steering zone; the steering maths
	/// measure its angle around wheelCenter.
	/// </summary>
	public Vector3 Tend;
	
	public GameObject NGUIwheel;
	public Camera UIcam;
	public GameObject GarageMiddleLayer;
	public GameObject GarageTopLayer;
	
	/// <summary>
	/// Clamp for wheelAngle in both directions, and the divisor for wheelAngleScaledToOne, so 500
	/// allows about 1.39 turns each way.
	/// </summary>
	public float wheelAngleMax = 500;     // deggree  
	/// <summary>
	/// Degrees per second at which the wheel turns back toward zero when it is not touched.
	/// </summary>
	public float speedRotateBack = 1000;
	/// <summary>
	/// -wheelAngle / wheelAngleMax, so it stays within -1..1 with the opposite sign of wheelAngle;
	/// a wheelAngle of 250 gives -0.5.
	/// </summary>
	public float wheelAngleScaledToOne;

	/// <summary>
	/// Computed once in Start from the widget's world center, in the same screen pixels as
	/// gesture.position.
	/// </summary>
	private Vector3 wheelCenter;             // wheel position on the screen    
	private float wheelAngle;                // wheel Angle 
	/// <summary>
	/// Unsigned angle of Tend from screen-up on the last steering frame; the next frame's change is
	/// measured against it.
	/// </summary>
	private float wheelOldAngle;             // wheel previous angle from center    
	private bool isReset;
	
	private GameObject GasButton;
	/// <summary>
	/// Heights read in Start; a pressed pedal shrinks to three quarters of its height, for example
	/// 120 to 90.
	/// </summary>
	private int GasPaddleHeight;
	private GameObject BrakeButton;
	private int BrakePaddleHeight;
	
	private GameObject CamObject;
	/// <summary>
	/// Size of the CamTop background read in Start; a camera switch shrinks it to four fifths and
	/// then grows it back.
	/// </summary>
	private int CamHeight;
	private int CamWidth;
	/// <summary>
	/// While true, Update shrinks the camera button by 6 px per frame; it turns false once either
	/// side reaches its floor.
	/// </summary>
	private bool CamMovingCenter;
	
	private bool NotOnWheel;
	
	private bool IsBraking;
	private bool IsGas;
	private bool IsSteering;
	
	/// <summary>
	/// Set when a swipe or gear change has been handled, so the tap branches in On_TouchUp skip
	/// that touch.
	/// </summary>
	private bool isSwiping;
	
	/// <summary>
	/// Target local Euler angles in degrees for Cam; negative values such as -50 work because
	/// LerpAngle and DeltaAngle wrap, so -50 is treated as 310.
	/// </summary>
	private Vector3 PosTop = new Vector3(54.5f,0f,0f);
	private Vector3 PosTop2 = new Vector3(54.5f,0f,180f);
	private Vector3 PosLeft = new Vector3(30f,65f,320f);
	private Vector3 PosRight = new Vector3(30f,290f,40f);
	private Vector3 PosBack = new Vector3(0f, 0f, 0f);
	private Vector3 PosFront = new Vector3(60f, 180f, 0f);
	private Vector3 PosFinish = new Vector3(58f,92f,-50f);

	public AudioClip PoliceSirenes;
	public AudioClip StarSound;
	public AudioClip POPSound;
	public AudioClip ClickSound;
	public AudioClip SwitchGear;
	public AudioClip SwitchGearCrack;
	public AudioClip CarCrash;
	public AudioClip BuySound;
	public AudioClip TransitionSound;
	public AudioClip FinishSound1;
	public AudioClip FinishSound2;
	public AudioClip FinishSound3;

	/// <summary>
	/// Public, but Start overwrites each of these with a newly created source.
	/// </summary>
	public AudioSource PoliceSirenesSource;
	public AudioSource StarSoundSource;
	public AudioSource POPSoundSource;
	public AudioSource ClickSoundSource;
	public AudioSource CarCrashSource;
	public AudioSource BuySoundSource;
	public AudioSource FinishSoundSource1;
	public AudioSource FinishSoundSource2;
	public AudioSource FinishSoundSource3;
	private AudioSource SwitchGearSource;
	private AudioSource SwitchGearCrackSource;
	
	// sound
	private AudioSource SetUpAudioSource( AudioClip clip, float vol = 0.5f, bool loop = false) 
	{
		// create the new audio source component on the game object and set up its properties
		AudioSource source = Camera.main.gameObject.AddComponent<AudioSource>();
		// Adds a new AudioSource to the main camera's GameObject on every call, so Start's eleven
		// calls add eleven components; the clip is assigned here, and minDistance 5 with
		// dopplerLevel 0 stop pitch shifts as the camera moves.
		source.clip = clip;
		source.volume = vol;
		source.loop = loop;
		source.minDistance = 5;
		source.dopplerLevel = 0f;
		
		return source;
	}
	
	private void Start()
	{
		// Only the siren loops and is started here; the other sources are played later with
		// PlayOneShot.
		PoliceSirenesSource = SetUpAudioSource(PoliceSirenes, 0.2f, true);
		BuySoundSource = SetUpAudioSource(BuySound,0.5f,false);
		ClickSoundSource = SetUpAudioSource(ClickSound,0.5f,false);
		POPSoundSource = SetUpAudioSource(POPSound,0.5f,false);
		StarSoundSource = SetUpAudioSource(StarSound,0.5f,false);
		SwitchGearSource = SetUpAudioSource(SwitchGear,0.5f,false);
		SwitchGearCrackSource = SetUpAudioSource(SwitchGearCrack,0.1f,false);
		CarCrashSource = SetUpAudioSource(CarCrash,0.5f,false);
		FinishSoundSource1 = SetUpAudioSource(FinishSound1, 0.5f,false);
		FinishSoundSource2 = SetUpAudioSource(FinishSound2, 0.5f,false);
		FinishSoundSource3 = SetUpAudioSource(FinishSound3, 0.5f,false);
		
		// Needs the wheel widget placed before Start runs; later screen changes do not update this
		// center.
		wheelCenter = UIcam.WorldToScreenPoint(NGUIwheel.GetComponent<UIWidget>().worldCenter);
		
		// GameObject.Find and Transform.Find return null when a name is absent, so each lookup in
		// Start throws if its scene object is missing; only GAMESETTINGS is null-checked later, in
		// Update.
		Cam = GameObject.Find("Car").transform.Find("Car Camera Rig1").transform.Find("Pivot").transform.Find("Pivot").gameObject;
		
		GasButton = GameObject.Find("gasbg");
		GasPaddleHeight = GasButton.GetComponent<UITexture>().height;
		BrakeButton = GameObject.Find("brakebg");
		BrakePaddleHeight = BrakeButton.GetComponent<UITexture>().height;
		CamObject = GameObject.Find("CamTop").transform.Find("bg").gameObject;
		CamHeight = CamObject.GetComponent<UITexture>().height;
		CamWidth = CamObject.GetComponent<UITexture>().width;

		GAMESETTINGS = GameObject.Find("GAME_SETTINGS");
		
		PoliceSirenesSource.Play();
	}
	
	/// <summary>
	/// DeltaAngle gives the shortest signed gap, so 359 and 1 differ by 2 rather than 358;
	/// RoughlyEqual(359, 0.5) gives a gap of exactly 1.5, which is not below the default 1.5, so it
	/// returns false.
	/// </summary>
	private bool RoughlyEqual(float a, float b, float epsilon = 1.5f)
	{
		return (Mathf.Abs(Mathf.DeltaAngle(a, b)) < epsilon);
	}
	
	private void Update()
	{
		// Escape toggles pause the same way as the PauseButton branch of On_TouchUp; before
		// pausing it stores the car's velocity in saves.CarVel, and PopOpen set to 1 blocks the
		// touch handlers.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (saves.Pause)
			{
				saves.Pause = false;
				PlayerPrefs.SetInt("PopOpen",0);
				GetComponent<PauseMenuScript>().enabled = false;
				PauseMenu.SetActive(false);
				
			}
			else
			{
				TempCar = GameObject.Find("Car").GetComponent<MainCarScript>().TempCar;
				saves.CarVel = TempCar.rigidbody.velocity;
				saves.Pause = true;
				PlayerPrefs.SetInt("PopOpen",1);
				GetComponent<PauseMenuScript>().enabled = true;
				PauseMenu.SetActive(true);
				
			}
			ClickSoundSource.PlayOneShot(ClickSound);
		}
		
		// Runs every frame while the Main component's switch is on, so the field of view follows
		// the pivot's pitch continuously.
		if (GAMESETTINGS != null && GAMESETTINGS.GetComponent<Main>().ChangeFieldOfViewSwitch)
		{
			ChangeCameraFieldOfView();
		}
		
		// level completed stuff
		if(saves.level_comp || saves.level_failed)
		{
			// After a win or a loss, each axis eases with CamSpeed/6 = 0.025, so a 40 degree gap
			// moves 1 degree in the first frame; an axis stops at 1.5 degrees, and
			// ShowGameOverScreen is called on every frame once all three axes are within 3
			// degrees, because nothing here clears the level flags.
			TempCar = GameObject.Find("Car").GetComponent<MainCarScript>().TempCar;
			
			if(!RoughlyEqual(Cam.transform.localEulerAngles.x, PosFinish.x))
			{
				// Each axis is written separately, so the next axis reads the value just assigned
				// rather than the angle from the start of the frame.
				Cam.transform.localEulerAngles = new Vector3(Mathf.LerpAngle(Cam.transform.localEulerAngles.x, PosFinish.x, CamSpeed/6),
				                                             Cam.transform.localEulerAngles.y,
				                                             Cam.transform.localEulerAngles.z);
			}
			
			if(!RoughlyEqual(Cam.transform.localEulerAngles.y, PosFinish.y))
			{
				Cam.transform.localEulerAngles = new Vector3(Cam.transform.localEulerAngles.x,
				                                             Mathf.LerpAngle(Cam.transform.localEulerAngles.y, PosFinish.y, CamSpeed/ 6),
				                                             Cam.transform.localEulerAngles.z);
			}
			
			if(!RoughlyEqual(Cam.transform.localEulerAngles.z, PosFinish.z))
			{
				Cam.transform.localEulerAngles = new Vector3(Cam.transform.localEulerAngles.x, 
				                                             Cam.transform.localEulerAngles.y,
				                                             Mathf.LerpAngle(Cam.transform.localEulerAngles.z, PosFinish.z, CamSpeed / 6));
			}
			
			if(RoughlyEqual(Cam.transform.localEulerAngles.x, PosFinish.x,3f) &&
			   RoughlyEqual(Cam.transform.localEulerAngles.y, PosFinish.y, 3f)  &&
			   RoughlyEqual(Cam.transform.localEulerAngles.z, PosFinish.z, 3f))
			{
				transform.GetComponent<level_complete>().ShowGameOverScreen();
			}
		}
		
		// cam zoom in
		if (GotoTop)
		{
			// Axes move one by one and each stops within 1.5 degrees; on arrival, a car in reverse
			// (GoReverse) hands over to GotoTopSide, whose z of 180 turns the top view around, and
			// otherwise orbit control is turned back on.
			TempCar = GameObject.Find("Car").GetComponent<MainCarScript>().TempCar;
			
			if(!RoughlyEqual(Cam.transform.localEulerAngles.x, PosTop.x))
			{
				Cam.transform.localEulerAngles = new Vector3(Mathf.LerpAngle(Cam.transform.localEulerAngles.x, PosTop.x, CamSpeed),
				                                             Cam.transform.localEulerAngles.y,
				                                             Cam.transform.localEulerAngles.z);
			}
			
			if(!RoughlyEqual(Cam.transform.localEulerAngles.y, PosTop.y, 1.5f))
			{
				Cam.transform.localEulerAngles = new Vector3(Cam.transform.localEulerAngles.x,
				                                             Mathf.LerpAngle(Cam.transform.localEulerAngles.y, PosTop.y, CamSpeed),
				                                             Cam.transform.localEulerAngles.z);
			}
			
			if(!RoughlyEqual(Cam.transform.localEulerAngles.z, PosTop.z, 1.5f))
			{
				Cam.transform.localEulerAngles = new Vector3(Cam.transform.localEulerAngles.x, 
				                                             Cam.transform.localEulerAngles.y,
				                                             Mathf.LerpAngle(Cam.transform.localEulerAngles.z, PosTop.z, CamSpeed));
			}
			
			if((RoughlyEqual(Cam.transform.localEulerAngles.x, PosTop.x)) &&
			   (RoughlyEqual(Cam.transform.localEulerAngles.y, PosTop.y)) &&
			   (RoughlyEqual(Cam.transform.localEulerAngles.z, PosTop.z)))
			{
				GotoTop = false;
				
				if(TempCar.GetComponent<CarController>().GoReverse)
				{
					GotoTopSide = true;
				}
				else
				{
					// The orbit script is fetched by string name from the main camera's parent and
					// cast to MonoBehaviour, so a missing component makes this null and the next
					// line throws.
					MonoBehaviour FreeHook = Camera.main.transform.parent.GetComponent("TouchCameraOrbit") as MonoBehaviour;
					FreeHook.enabled = true;
				}
			}
		}
		
		// top
		if (GotoTopSide)
		{
			// Unlike GotoTop, all three axes are lerped every frame with no per-axis stop; the
			// nested checks work the same as an && of the three.
			Cam.transform.localEulerAngles = new Vector3(Mathf.LerpAngle(Cam.transform.localEulerAngles.x,PosTop2.x, CamSpeed),
			                                             Mathf.LerpAngle(Cam.transform.localEulerAngles.y,PosTop2.y, CamSpeed),
			                                             Mathf.LerpAngle(Cam.transform.localEulerAngles.z,PosTop2.z, CamSpeed));
			
			if(RoughlyEqual(Cam.transform.localEulerAngles.x, PosTop2.x, 1.5f))
			{
				if(RoughlyEqual(Cam.transform.localEulerAngles.y, PosTop2.y, 1.5f))
				{
					if(RoughlyEqual(Cam.transform.localEulerAngles.z, PosTop2.z, 1.5f))
					{
						GotoTopSide = false;
						
						MonoBehaviour FreeHook = Camera.main.transform.parent.GetComponent("TouchCameraOrbit") as MonoBehaviour;
						FreeHook.enabled = true;
					}
				}
			}
		}
		
		// left
		if (GotoLeft)
		{
			// Same pattern as the other views. If several Goto flags are set at once, the blocks
			// run top to bottom and a later one overwrites Cam in the same frame.
			Cam.transform.localEulerAngles = new Vector3(Mathf.LerpAngle(Cam.transform.localEulerAngles.x,PosLeft.x, CamSpeed),
			                                             Mathf.LerpAngle(Cam.transform.localEulerAngles.y,PosLeft.y, CamSpeed),
			                                             Mathf.LerpAngle(Cam.transform.localEulerAngles.z,PosLeft.z, CamSpeed));
			
			if(RoughlyEqual(Cam.transform.localEulerAngles.x, PosLeft.x, 1.5f))
			{
				if(RoughlyEqual(Cam.transform.localEulerAngles.y, PosLeft.y, 1.5f))
				{
					if(RoughlyEqual(Cam.transform.localEulerAngles.z, PosLeft.z, 1.5f))
					{
						GotoLeft = false;
						
						MonoBehaviour FreeHook = Camera.main.transform.parent.GetComponent("TouchCameraOrbit") as MonoBehaviour;
						FreeHook.enabled = true;
					}
				}
			}
		}
		
		// right
		if (GotoRight)
		{
			// Right view, eased the same way as the left view and finished the same way.
			Cam.transform.localEulerAngles = new Vector3(Mathf.LerpAngle(Cam.transform.localEulerAngles.x,PosRight.x, CamSpeed),
			                                             Mathf.LerpAngle(Cam.transform.localEulerAngles.y,PosRight.y, CamSpeed),
			                                             Mathf.LerpAngle(Cam.transform.localEulerAngles.z,PosRight.z, CamSpeed));
			
			if(RoughlyEqual(Cam.transform.localEulerAngles.x, PosRight.x, 1.5f))
			{
				if(RoughlyEqual(Cam.transform.localEulerAngles.y, PosRight.y, 1.5f))
				{
					if(RoughlyEqual(Cam.transform.localEulerAngles.z, PosRight.z, 1.5f))
					{
						GotoRight = false;
						
						MonoBehaviour FreeHook = Camera.main.transform.parent.GetComponent("TouchCameraOrbit") as MonoBehaviour;
						FreeHook.enabled = true;
					}
				}
			}
		}
		
		// back
		if (GotoBack)
		{
			// Back view is all zeros, so the pivot returns to its unrotated local orientation.
			Cam.transform.localEulerAngles = new Vector3(Mathf.LerpAngle(Cam.transform.localEulerAngles.x,PosBack.x, CamSpeed),
			                                             Mathf.LerpAngle(Cam.transform.localEulerAngles.y,PosBack.y, CamSpeed),
			                                             Mathf.LerpAngle(Cam.transform.localEulerAngles.z,PosBack.z, CamSpeed));
			
			if(RoughlyEqual(Cam.transform.localEulerAngles.x, PosBack.x, 1.5f))
			{
				if(RoughlyEqual(Cam.transform.localEulerAngles.y, PosBack.y, 1.5f))
				{
					if(RoughlyEqual(Cam.transform.localEulerAngles.z, PosBack.z, 1.5f))
					{
						GotoBack = false;
						
						MonoBehaviour FreeHook = Camera.main.transform.parent.GetComponent("TouchCameraOrbit") as MonoBehaviour;
						FreeHook.enabled = true;
					}
				}
			}
		}
		
		// front
		if (GotoFront)
		{
			// Front view turns the pivot 180 degrees on y and pitches it to 60.
			Cam.transform.localEulerAngles = new Vector3(Mathf.LerpAngle(Cam.transform.localEulerAngles.x,PosFront.x, CamSpeed),
			                                             Mathf.LerpAngle(Cam.transform.localEulerAngles.y,PosFront.y, CamSpeed),
			                                             Mathf.LerpAngle(Cam.transform.localEulerAngles.z,PosFront.z, CamSpeed));
			
			if(RoughlyEqual(Cam.transform.localEulerAngles.x, PosFront.x, 1.5f))
			{
				if(RoughlyEqual(Cam.transform.localEulerAngles.y, PosFront.y, 1.5f))
				{
					if(RoughlyEqual(Cam.transform.localEulerAngles.z, PosFront.z, 1.5f))
					{
						GotoFront = false;
						
						MonoBehaviour FreeHook = Camera.main.transform.parent.GetComponent("TouchCameraOrbit") as MonoBehaviour;
						FreeHook.enabled = true;
					}
				}
			}
		}
		
		// Integer division sets the floor; with CamHeight 100 the floor is 80, reached on the
		// fourth frame (100, 94, 88, 82, then 76 clamped to 80). Either side hitting its floor
		// ends the shrink.
		if(CamMovingCenter)
		{	
			CamObject.GetComponent<UITexture>().height -= 6;
			if(CamObject.GetComponent<UITexture>().height < CamHeight - (CamHeight/5))
			{
				CamObject.GetComponent<UITexture>().height = (CamHeight - (CamHeight/5));
				CamMovingCenter = false;
			}
			CamObject.GetComponent<UITexture>().width -= 6;
			if(CamObject.GetComponent<UITexture>().width < CamWidth - (CamWidth/5))
			{
				CamObject.GetComponent<UITexture>().width = CamWidth - (CamWidth/5);
				CamMovingCenter = false;
			}
		}
		
		if(!CamMovingCenter)
		{
			// Runs in the same frame the shrink ends, and every idle frame after it; once back at
			// full size the clamps make it change nothing. The center pivot keeps the resize
			// symmetric.
			CamObject.GetComponent<UITexture>().pivot = UIWidget.Pivot.Center;
			CamObject.GetComponent<UITexture>().height += 6;
			if(CamObject.GetComponent<UITexture>().height > CamHeight)
			{
				CamObject.GetComponent<UITexture>().height = CamHeight;
			}
			CamObject.GetComponent<UITexture>().width += 6;
			if(CamObject.GetComponent<UITexture>().width > CamWidth)
			{
				CamObject.GetComponent<UITexture>().width = CamWidth;
			}
		}
		
		// Gas takes priority over brake if both were reported this frame. The gas paddle shrinks,
		// the brake paddle grows back, and the tutorial advances if step Tut_2 is showing.
		if(IsGas)
		{
			GasButton.GetComponent<UITexture>().height -= 6;
			if(GasButton.GetComponent<UITexture>().height < GasPaddleHeight - (GasPaddleHeight/4))
			{
				GasButton.GetComponent<UITexture>().height = GasPaddleHeight - (GasPaddleHeight/4);
			}
			
			BrakeButton.GetComponent<UITexture>().height += 6;
			if(BrakeButton.GetComponent<UITexture>().height > BrakePaddleHeight)
			{
				BrakeButton.GetComponent<UITexture>().height = BrakePaddleHeight;
			}
			
			CarThrottle = 1;
			
			if (saves.Tutorial)
			{
				GameObject NGUI_Tutorial = GameObject.Find("NGUI_Tutorial");
				if (NGUI_Tutorial.GetComponent<TutorialScript>().Tut_2.activeSelf)
				{
					NGUI_Tutorial.GetComponent<TutorialScript>().NextTutorial();	
				}
			}
		}
		else if(IsBraking)
		{
			// Brake mirrors the gas branch with the roles of the two paddles swapped.
			CarThrottle = -1;
			
			GasButton.GetComponent<UITexture>().height += 6;
			if(GasButton.GetComponent<UITexture>().height > GasPaddleHeight)
			{
				GasButton.GetComponent<UITexture>().height = GasPaddleHeight;
			}
			
			BrakeButton.GetComponent<UITexture>().height -= 6;
			if(BrakeButton.GetComponent<UITexture>().height < BrakePaddleHeight - (BrakePaddleHeight/4))
			{
				BrakeButton.GetComponent<UITexture>().height = BrakePaddleHeight - (BrakePaddleHeight/4);
			}
		}
		else
		{
			// With no pedal held, both paddles grow 6 px per frame back to their original heights.
			CarThrottle = 0;
			
			GasButton.GetComponent<UITexture>().height += 6;
			if(GasButton.GetComponent<UITexture>().height > GasPaddleHeight)
			{
				GasButton.GetComponent<UITexture>().height = GasPaddleHeight;
			}
			
			BrakeButton.GetComponent<UITexture>().height += 6;
			if(BrakeButton.GetComponent<UITexture>().height > BrakePaddleHeight)
			{
				BrakeButton.GetComponent<UITexture>().height = BrakePaddleHeight;
			}
		}
		
		if (IsSteering) 
		{
			// Order matters: the angle is updated first, then the widget is rotated to it;
			// afterwards the angle of Tend is saved again, giving the same value
			// doSteeringCalculations just stored because Tend has not changed.
			NotOnWheel = false;
			doSteeringCalculations();
			doSteeringWidgetRotation();
			isReset = false;
			
			// Save wheel angles
			wheelOldAngle = Vector2.Angle(Vector2.up, new Vector2(Tend.x - wheelCenter.x, Tend.y - wheelCenter.y));
		} 
		else 
		{
			// With no steering touch this frame, the wheel springs back toward center.
			resetWheel();
		}
		
		// These flags last only one frame; On_TouchDown must set them again while the finger stays
		// down, so lifting the finger releases the pedals and the wheel.
		IsGas = false;
		IsBraking = false;
		IsSteering = false;
		
	}
	
	
	private void OnEnable()
	{
		// Subscribing and unsubscribing follow the enabled state, so a disabled HUD receives no
		// touches.
		EasyTouch.On_SwipeEnd += On_SwipeEnd;
		EasyTouch.On_TouchStart += On_TouchStart;		
		EasyTouch.On_TouchDown += On_TouchDown;
		EasyTouch.On_TouchUp += On_TouchUp;
	}
	
	
	// Unsubscribe from touch events
	private void OnDisable()
	{
		// Removing a handler that is not subscribed does nothing for a C# event, so OnDestroy
		// repeating these lines after OnDisable does no harm.
		EasyTouch.On_SwipeEnd -= On_SwipeEnd;	
		EasyTouch.On_TouchStart -= On_TouchStart;
		EasyTouch.On_TouchDown -= On_TouchDown;
		EasyTouch.On_TouchUp -= On_TouchUp;
	}
	
	private void OnDestroy()
	{
		EasyTouch.On_SwipeEnd -= On_SwipeEnd;	
		EasyTouch.On_TouchStart -= On_TouchStart;
		EasyTouch.On_TouchDown -= On_TouchDown;
		EasyTouch.On_TouchUp -= On_TouchUp;
	}
	
	public void On_TouchStart(Gesture gesture)
	{		
		
		// PlayerPrefs.GetInt returns 0 when the key is missing, so touches are accepted before any
		// pause has ever been stored.
		if (PlayerPrefs.GetInt("PopOpen") == 0)
		{
			
			Debug.Log("Touch in " + gesture.position);
			
			// Check if it's a UI object               
			Camera Layer = GameObject.Find("UICamera").camera;
			// Physics.Raycast hits only colliders, so a UI element takes part only if it has one,
			// and the transform name alone decides the action.
			RaycastHit hit;		
			Ray ray = Layer.ScreenPointToRay(gesture.position);
			if (Physics.Raycast(ray, out hit))
			{
				if(hit.transform.name == "more_btn")
				{
					ClickSoundSource.PlayOneShot(ClickSound);
					saves.more_games_fun();
				}
				
				// Only marks which control the touch started on; the matching action happens later
				// in On_SwipeEnd or On_TouchUp.
				if(hit.transform.name == "CamTop")
				{
					CamTouch = true;
				}
				else if(hit.transform.name == "GearBox")
				{
					GearTouch = true;
				}
				
				if (hit.transform.name == "LightSwitch")
				{
					// The car is looked up again here because TempCar is not kept current between
					// events.
					TempCar = GameObject.Find("Car").GetComponent<MainCarScript>().TempCar;
					Debug.Log(TempCar);
					TempCar.GetComponent<CarUserControl>().LightSwitch();
				}
			}
		}
	}
	
	public void On_TouchUp(Gesture gesture)
	{
		// The pause check covers only the raycast work; the resets at the end of this method run
		// even while paused.
		if (PlayerPrefs.GetInt("PopOpen") == 0)
		{	
			Camera Layer = GameObject.Find("UICamera").camera;
			RaycastHit hit;		
			Ray ray = Layer.ScreenPointToRay(gesture.position);
			if (Physics.Raycast(ray, out hit))
			{
				if(hit.transform.name != "CamTop")
				{
					CamTouch = false;
				}
				
				if(hit.transform.name != "GearBox")
				{
					GearTouch = false;
				}
				
				// Toggles pause the same way as the Escape key in Update.
				if(hit.transform.name == "PauseButton")
				{
					
					if (saves.Pause)
					{
						saves.Pause = false;
						PlayerPrefs.SetInt("PopOpen",0);
						GetComponent<PauseMenuScript>().enabled = false;
						PauseMenu.SetActive(false);
						
					}
					else
					{
						TempCar = GameObject.Find("Car").GetComponent<MainCarScript>().TempCar;
						saves.CarVel = TempCar.rigidbody.velocity;
						saves.Pause = true;
						PlayerPrefs.SetInt("PopOpen",1);
						GetComponent<PauseMenuScript>().enabled = true;
						PauseMenu.SetActive(true);		
					}
					ClickSoundSource.PlayOneShot(ClickSound);
				}
				
				if(!isSwiping)
				{
					if(hit.transform.name == "GearBox")
					{
						TempCar = GameObject.Find("Car").GetComponent<MainCarScript>().TempCar;
						// A tap toggles the gear. Mode 1 switches to 2 when the speed is within
						// ±0.9, and any other mode switches to 1 only within ±0.3. At speed 0.5
						// the first works and the second plays the crack sound and changes
						// nothing.
						if(TempCar.GetComponent<CarController>().GearMode == 1)
						{
							if(TempCar.GetComponent<CarController>().CurrentSpeed < 0.9f && TempCar.GetComponent<CarController>().CurrentSpeed > -0.9f)
							{
								isSwiping = true;
								TempCar.GetComponent<CarController>().GearMode = 2;
								GearBoxO.GetComponent<UITexture>().mainTexture = GearBoxBack;
								// If the camera is already at the top view it stays there;
								// otherwise gear 2 swings it to the front view.
								if((RoughlyEqual(Cam.transform.localEulerAngles.x, PosTop.x, 1.5f)) &&
								   (RoughlyEqual(Cam.transform.localEulerAngles.y, PosTop.y, 1.5f)) &&
								   (RoughlyEqual(Cam.transform.localEulerAngles.z, PosTop.z, 1.5f)))
								{
									
								}
								else
								{
									GotoTop = false;
									GotoLeft = false;
									GotoRight = false;
									GotoBack = false;
									GotoFront = true;
								}
								
								SwitchGearSource.PlayOneShot(SwitchGear);
							}
							else
							{
								SwitchGearCrackSource.PlayOneShot(SwitchGearCrack);
							}
						}
						else
						{
							// Switching to gear 1 swings the camera to the back view unless it is
							// at the top view, and can advance tutorial step Tut_1.
							if(TempCar.GetComponent<CarController>().CurrentSpeed < 0.3f && TempCar.GetComponent<CarController>().CurrentSpeed > -0.3f)
							{
								isSwiping = true;
								TempCar.GetComponent<CarController>().GearMode = 1;
								GearBoxO.GetComponent<UITexture>().mainTexture = GearBoxGo;
								if((RoughlyEqual(Cam.transform.localEulerAngles.x, PosTop.x, 1.5f)) &&
								   (RoughlyEqual(Cam.transform.localEulerAngles.y, PosTop.y, 1.5f)) &&
								   (RoughlyEqual(Cam.transform.localEulerAngles.z, PosTop.z, 1.5f)))
								{
									
								}
								else
								{
									GotoTop = false;
									GotoLeft = false;
									GotoRight = false;
									GotoBack = true;
									GotoFront = false;
								}
								SwitchGearSource.PlayOneShot(SwitchGear);
								
								if (saves.Tutorial)
								{
									GameObject NGUI_Tutorial = GameObject.Find("NGUI_Tutorial");
									if (NGUI_Tutorial.GetComponent<TutorialScript>().Tut_1.activeSelf)
									{
										NGUI_Tutorial.GetComponent<TutorialScript>().NextTutorial();	
									}
								}
							}
							else
							{
								SwitchGearCrackSource.PlayOneShot(SwitchGearCrack);
							}
						}
					}
					
					if(hit.transform.name == "CamTop")
					{
						// A tap on the camera button toggles between the top view and the back
						// view. Orbit control is turned off only when leaving the top view, and
						// GotoTop turns it back on when it arrives.
						if((RoughlyEqual(Cam.transform.localEulerAngles.x, PosTop.x, 1.5f)) &&
						   (RoughlyEqual(Cam.transform.localEulerAngles.y, PosTop.y, 1.5f)) &&
						   (RoughlyEqual(Cam.transform.localEulerAngles.z, PosTop.z, 1.5f)))
						{
							GotoTop = false;
							GotoLeft = false;
							GotoRight = false;
							GotoBack = true;
							GotoFront = false;
							CamMovingCenter = true;
							
							MonoBehaviour FreeHook = Camera.main.transform.parent.GetComponent("TouchCameraOrbit") as MonoBehaviour;
							FreeHook.enabled = false;
						}
						else
						{
							GotoTop = true;
							GotoLeft = false;
							GotoRight = false;
							GotoBack = false;
							GotoFront = false;
							CamMovingCenter = true;
						}

						ClickSoundSource.PlayOneShot(ClickSound);
						
						if (saves.Tutorial)
						{
							GameObject NGUI_Tutorial = GameObject.Find("NGUI_Tutorial");
							if (NGUI_Tutorial.GetComponent<TutorialScript>().Tut_3.activeSelf)
							{
								NGUI_Tutorial.GetComponent<TutorialScript>().NextTutorial();	
							}
						}
					}
				}
			}
		}
		
		// These resets run after every touch up, paused or not, so both touch flags always end
		// false. isSwiping suppresses the tap actions above only when On_SwipeEnd arrives before
		// this event.
		CamTouch = false;
		GearTouch = false;
		CarThrottle = 0;
		
		isSwiping = false;  
	}
	
	
	public void On_TouchDown(Gesture gesture)
	{
		if (PlayerPrefs.GetInt("PopOpen") == 0)
		{
			// Check if it's a UI object        
			if(gesture.position.x < (Screen.width/3) && gesture.position.y < (Screen.height/2))
			{
				// Tend follows the finger only in the left third of the screen width and the lower
				// half of its height; on a 1920x1080 screen that is x < 640 and y < 540, measured
				// from the bottom-left corner.
				Tend = gesture.position;
			}
			
			Camera Layer = GameObject.Find("UICamera").camera;
			RaycastHit hit;		
			Ray ray = Layer.ScreenPointToRay(gesture.position);
			if (Physics.Raycast(ray, out hit))
			{
				// Only one of gas or brake can be set per touch, but separate touches in the same
				// frame can set both, and Update then favors gas.
				if(hit.transform.name == "GasButton")
				{
					IsGas = true;
				}
				else if(hit.transform.name == "BrakeButton")
				{
					IsBraking = true;
				}
				
				// The steering flag depends on the raycast hit, while Tend depends on the screen
				// zone, so the two are tracked separately.
				if(hit.transform.name == "SteeringWheel")
				{
					IsSteering = true;
				}
			}
		}
	}
	
	public void On_SwipeEnd(Gesture gesture)
	{
		Debug.Log("Gesture: " + gesture.swipe);
		
		if (PlayerPrefs.GetInt("PopOpen") == 0)
		{
			// A swipe that started on the camera button picks a view: up gives the front view,
			// down the back view, left the left view and right the right view. Orbit control is
			// turned off, the button shrink animation starts, and tutorial step Tut_3 can advance.
			if(CamTouch)
			{
				if(gesture.swipe == EasyTouch.SwipeType.Up)
				{
					isSwiping = true;
					GotoTop = false;
					GotoLeft = false;
					GotoRight = false;
					GotoBack = false;
					GotoFront = true;
					CamMovingCenter = true;
					
					MonoBehaviour FreeHook = Camera.main.transform.parent.GetComponent("TouchCameraOrbit") as MonoBehaviour;
					FreeHook.enabled = false;
					
					ClickSoundSource.PlayOneShot(ClickSound);
					
					if (saves.Tutorial)
					{
						GameObject NGUI_Tutorial = GameObject.Find("NGUI_Tutorial");
						if (NGUI_Tutorial.GetComponent<TutorialScript>().Tut_3.activeSelf)
						{
							NGUI_Tutorial.GetComponent<TutorialScript>().NextTutorial();	
						}
					}
				}
				
				if(gesture.swipe == EasyTouch.SwipeType.Down)
				{
					isSwiping = true;
					GotoTop = false;
					GotoLeft = false;
					GotoRight = false;
					GotoBack = true;
					GotoFront = false;
					CamMovingCenter = true;
					
					MonoBehaviour FreeHook = Camera.main.transform.parent.GetComponent("TouchCameraOrbit") as MonoBehaviour;
					FreeHook.enabled = false;
					
					ClickSoundSource.PlayOneShot(ClickSound);
					
					if (saves.Tutorial)
					{
						GameObject NGUI_Tutorial = GameObject.Find("NGUI_Tutorial");
						if (NGUI_Tutorial.GetComponent<TutorialScript>().Tut_3.activeSelf)
						{
							NGUI_Tutorial.GetComponent<TutorialScript>().NextTutorial();	
						}
					}
				}
				
				if(gesture.swipe == EasyTouch.SwipeType.Left)
				{
					isSwiping = true;
					GotoTop = false;
					GotoLeft = true;
					GotoRight = false;
					GotoBack = false;
					GotoFront = false;
					CamMovingCenter = true;
					
					MonoBehaviour FreeHook = Camera.main.transform.parent.GetComponent("TouchCameraOrbit") as MonoBehaviour;
					FreeHook.enabled = false;
					
					ClickSoundSource.PlayOneShot(ClickSound);
					
					if (saves.Tutorial)
					{
						GameObject NGUI_Tutorial = GameObject.Find("NGUI_Tutorial");
						if (NGUI_Tutorial.GetComponent<TutorialScript>().Tut_3.activeSelf)
						{
							NGUI_Tutorial.GetComponent<TutorialScript>().NextTutorial();	
						}
					}
				}
				
				if(gesture.swipe == EasyTouch.SwipeType.Right)
				{
					isSwiping = true;
					GotoTop = false;
					GotoLeft = false;
					GotoRight = true;
					GotoBack = false;
					GotoFront = false;
					CamMovingCenter = true;
					
					MonoBehaviour FreeHook = Camera.main.transform.parent.GetComponent("TouchCameraOrbit") as MonoBehaviour;
					FreeHook.enabled = false;
					
					ClickSoundSource.PlayOneShot(ClickSound);
					
					if (saves.Tutorial)
					{
						GameObject NGUI_Tutorial = GameObject.Find("NGUI_Tutorial");
						if (NGUI_Tutorial.GetComponent<TutorialScript>().Tut_3.activeSelf)
						{
							NGUI_Tutorial.GetComponent<TutorialScript>().NextTutorial();	
						}
					}
				}
			}
			// Gear box
			else if(GearTouch)
			{
				// A swipe up on the gearbox requests mode 2 and a swipe down requests mode 1, with
				// the same speed limits as a tap. Orbit control is turned off even when the shift
				// is refused, and only a later camera move that finishes turns it back on.
				if(gesture.swipe == EasyTouch.SwipeType.Up)
				{
					TempCar = GameObject.Find("Car").GetComponent<MainCarScript>().TempCar;
					if(TempCar.GetComponent<CarController>().CurrentSpeed < 0.9f && TempCar.GetComponent<CarController>().CurrentSpeed > -0.9f)
					{
						isSwiping = true;
						TempCar.GetComponent<CarController>().GearMode = 2;
						GearBoxO.GetComponent<UITexture>().mainTexture = GearBoxBack;
						if((RoughlyEqual(Cam.transform.localEulerAngles.x, PosTop.x, 1.5f)) &&
						   (RoughlyEqual(Cam.transform.localEulerAngles.y, PosTop.y, 1.5f)) &&
						   (RoughlyEqual(Cam.transform.localEulerAngles.z, PosTop.z, 1.5f)))
						{
							
						}
						else
						{
							GotoTop = false;
							GotoLeft = false;
							GotoRight = false;
							GotoBack = false;
							GotoFront = true;
						}
						
						SwitchGearSource.PlayOneShot(SwitchGear);
					}
					else
					{
						SwitchGearCrackSource.PlayOneShot(SwitchGearCrack);
					}
					
					MonoBehaviour FreeHook = Camera.main.transform.parent.GetComponent("TouchCameraOrbit") as MonoBehaviour;
					FreeHook.enabled = false;
				}
				
				if(gesture.swipe == EasyTouch.SwipeType.Down)
				{
					TempCar = GameObject.Find("Car").GetComponent<MainCarScript>().TempCar;
					if(TempCar.GetComponent<CarController>().CurrentSpeed < 0.3f && TempCar.GetComponent<CarController>().CurrentSpeed > -0.3f)
					{
						isSwiping = true;
						TempCar.GetComponent<CarController>().GearMode = 1;
						GearBoxO.GetComponent<UITexture>().mainTexture = GearBoxGo;
						if((RoughlyEqual(Cam.transform.localEulerAngles.x, PosTop.x, 1.5f)) &&
						   (RoughlyEqual(Cam.transform.localEulerAngles.y, PosTop.y, 1.5f)) &&
						   (RoughlyEqual(Cam.transform.localEulerAngles.z, PosTop.z, 1.5f)))
						{
							
						}
						else
						{
							GotoTop = false;
							GotoLeft = false;
							GotoRight = false;
							GotoBack = true;
							GotoFront = false;
						}
						SwitchGearSource.PlayOneShot(SwitchGear);
						
						if (saves.Tutorial)
						{
							GameObject NGUI_Tutorial = GameObject.Find("NGUI_Tutorial");
							if (NGUI_Tutorial.GetComponent<TutorialScript>().Tut_1.activeSelf)
							{
								NGUI_Tutorial.GetComponent<TutorialScript>().NextTutorial();	
							}
						}
					}
					else
					{
						SwitchGearCrackSource.PlayOneShot(SwitchGearCrack);
					}
					
					MonoBehaviour FreeHook = Camera.main.transform.parent.GetComponent("TouchCameraOrbit") as MonoBehaviour;
					FreeHook.enabled = false;
				}
			}
		}
	}
	
	private void doSteeringCalculations() 
	{
		// get angle from center point to target position
		float angle = Vector2.Angle(Vector2.up, new Vector2(Tend.x - wheelCenter.x, Tend.y - wheelCenter.y));
		// Vector2.Angle is unsigned (0 to 180 degrees from up), so which side of the center the
		// touch is on gives the sign. On the right, a move from 30 to 45 degrees subtracts 15; on
		// the left it adds 15. Touches within 10 px of the center change nothing.
		if(Vector2.Distance(new Vector2(Tend.x,Tend.y),new Vector2(wheelCenter.x,wheelCenter.y)) > 10)
		{
			if(Tend.x > wheelCenter.x)
			{
				wheelAngle -= (angle - wheelOldAngle);
			}
			else
			{
				wheelAngle += (angle - wheelOldAngle);
			}
		}
		// Check minAngle and maxAngle    
		if (wheelAngle > wheelAngleMax) 
		{
			wheelAngle = wheelAngleMax;
		}
		else if (wheelAngle < -wheelAngleMax) 
		{
			wheelAngle = -wheelAngleMax;
		}
		// Stored even inside the 10 px dead zone, so leaving the dead zone does not produce a
		// jump.
		wheelOldAngle = angle;
	}
	
	/// <summary> 
	/// Update the position of the wheel widget using rotation.
	///  The angle is in degrees.   
	/// </summary>   
	/// 
	private void doSteeringWidgetRotation() 
	{
		// Sets the world z rotation directly, so this replaces any rotation inherited from the
		// widget's parent.
		NGUIwheel.transform.rotation = Quaternion.Euler(0, 0, wheelAngle);
		if(wheelAngle != 0)
		{
			wheelAngleScaledToOne = (-wheelAngle / wheelAngleMax);
		}
		else
		{
			wheelAngleScaledToOne = 0;
		}
	}
	
	/// <summary> 
	/// This function gradually turns the wheel back to its center.   
	/// </summary>
	/// 
	private void resetWheel() 
	{
		// Check if it's the case to reset   
		if (!Mathf.Approximately(0, wheelAngle)) 
		{
			// Update the position of the widget   
			doSteeringWidgetRotation();
			
			// Calculate the back speed    
			float speedWheelBack = speedRotateBack * Time.deltaTime;
			
			// Check if the back speed is greater than the angle,    
			// so it's time to reset the values     
			if (Mathf.Abs(speedWheelBack) > Mathf.Abs(wheelAngle))
			{
				// The step is 1000 * deltaTime, about 16.7 degrees at 60 fps, so 300 degrees
				// returns in 18 frames. When the last step would overshoot, the angle snaps to 0
				// and returns early; the widget is rotated before each step, so it lags one frame,
				// and the next call draws it at zero.
				wheelAngle = 0;
				return;
			}
			
			// Check if the angle is greater than zero we should reduce the speed,    
			// else we're reducing the angle which is less than zero so we should    
			// add to the angle.   
			if (wheelAngle > 0) 
			{
				// Moves toward zero from either side by the same amount per frame.
				wheelAngle -= speedWheelBack;
			} 
			else 
			{
				wheelAngle += speedWheelBack;
			}
    	} 
		else  // reset the wheel when the angle is zero.   
		{
			// Also sets the scaled value to 0 so the car's steering input ends at exactly zero.
			wheelAngle = 0;
			wheelAngleScaledToOne = 0;
			doSteeringWidgetRotation();
			isReset = true;
		}
	}
	
	/// <summary>   
	/// This function reset the wheel angles, so it will   
	/// be oriented to the start point (at the center of the widget)   
	/// </summary>
	/// 
	public void reset() 
	{
		// Clears only the stored angles; the widget is redrawn at zero on the next Update through
		// resetWheel.
		wheelAngleScaledToOne = 0;
		wheelAngle = 0;
		wheelOldAngle = 0;
		isReset = false;
	}
	
	/// <summary>
	/// Reads the world eulerAngles rather than the local ones, in the range 0 to 360, so a pitch of
	/// -10 reads as 350 and also switches to the wide 120 degree view.
	/// </summary>
	public void ChangeCameraFieldOfView()
	{
		if(Cam.transform.eulerAngles.x > 60)
		{
			Camera.main.GetComponent<Camera>().fieldOfView = 120;
		}
		else
		{
			Camera.main.GetComponent<Camera>().fieldOfView = 60;
		}
	}
}
