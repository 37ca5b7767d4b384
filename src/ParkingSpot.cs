/*
 * Runs one level of a parking game from the object that carries the car's rigidbody. Trigger
 * overlaps with the probe colliders HIT1 and HIT2 and with named parking-spot colliders start a
 * three-second countdown; the countdown advances while the car sits nearly still in the accepted
 * spot and counts a park when it ends. Update reads the mode flags on the GAME_SETTINGS object's
 * Main component to decide when the level is won and saves progress through the shared Save_score
 * object. Collisions with objects outside the ground-name list either drain the health bar or
 * start a one-second delay that ends in Crash, which fails and pauses the level.
 */
using System;
using UnityEngine;

public class ParkingSpot : MonoBehaviour
{
	/// <summary>
	/// Turns the component off in the listed menu and loading scenes, so Unity never calls its
	/// Start or Update there.
	/// </summary>
	private void Awake()
	{
		if (Application.loadedLevelName == "CustomizeMenu" || Application.loadedLevelName == "LoadingScene" || Application.loadedLevelName == "LoadingSceneUp" || Application.loadedLevelName == "menu")
		{
			base.enabled = false;
		}
	}

	private void Start()
	{
		if (Application.loadedLevelName != "CustomizeMenu")
		{
			// Reports a level start event whose label joins play area and level number, so area A
			// and level 4 give "A_4".
			Analytics.gua.sendEventHit("Levels", this.saves.PlayArea + "_" + this.saves.current_lvl, "Start", 0);
		}
		// Each object found here by name must exist in the scene, because the reads below use the
		// results without null checks.
		this.CountG = GameObject.Find("TimeLabel");
		this.GameSettings = GameObject.Find("GAME_SETTINGS");
		this.MCS = GameObject.Find("Car").GetComponent<MainCarScript>();
		this.PickupShowObject = GameObject.Find("PickupShowObject");
		// Resets the per-level PlayerPrefs values: TimesParked is written from the field,
		// EnableRadar is set to 1 and AllCoinsCollected to 0.
		PlayerPrefs.SetInt("TimesParked", this.TimesParked);
		PlayerPrefs.SetInt("EnableRadar", 1);
		PlayerPrefs.SetInt("AllCoinsCollected", 0);
		PlayerPrefs.SetInt("current_lvl", this.saves.current_lvl);
		// In modes other than plain parking with item swapping on, the shown-item flag starts off;
		// the countdown turns it on when a park completes.
		if (!this.GameSettings.GetComponent<Main>().GameMode_Parking && this.GameSettings.GetComponent<Main>().ChangeItemWhenParked)
		{
			this.saves.PickupShowObject_on = false;
		}
		this.HealthBar = GameObject.Find("HealthBar");
		this.HealthBarText = GameObject.Find("HealthText");
		Debug.Log(this.GameSettings.GetComponent<Main>().HealthBar);
		// With a health bar, the starting health and the bar's pixel width are stored so
		// ChangeHealthBarWidth can shrink the bar in proportion. Without one, both bar objects are
		// hidden and crashes go straight to the crash timer.
		if (this.GameSettings.GetComponent<Main>().HealthBar)
		{
			this.HealthAmmount = this.GameSettings.GetComponent<Main>().HealthAmmount;
			this.HealthOriginal = this.HealthAmmount;
			this.HealthXScale = this.HealthBar.GetComponent<UITexture>().width;
		}
		else
		{
			this.HealthBar.gameObject.SetActive(false);
			this.HealthBarText.gameObject.SetActive(false);
		}
		// Every object tagged Coin is a collectable. Their count becomes the level's star total
		// and the target checked before coin-gated parking counts.
		this.CoinArray = GameObject.FindGameObjectsWithTag("Coin");
		this.saves.TotalStars = this.CoinArray.Length;
		GameObject starsLabel = GameObject.Find("CollectedStarsLabel");
		starsLabel.GetComponent<UILabel>().text = this.saves.StarsCollected.ToString() + "/" + this.CoinArray.Length;
		this.CountG.GetComponent<UILabel>().text = string.Empty;
	}

	/// <summary>
	/// Runs the crash delay, drives the park countdown and checks for a win once per frame. None of
	/// the park or win logic runs after the level is won or failed.
	/// </summary>
	private void Update()
	{
		// A flashback on the car drops any park in progress, so the countdown restarts from 3
		// afterwards.
		if (this.MCS != null && this.MCS.ActivateFlashBack)
		{
			this.TempParked = false;
		}
		// CrashTimerBool is set by collisions or by health reaching zero. After more than one
		// second of accumulated frame time, Crash runs once and the timer is cleared.
		if (this.CrashTimerBool)
		{
			this.CrashTimer += Time.deltaTime;
			if (this.CrashTimer > 1f)
			{
				this.CrashTimer = 0f;
				this.CrashTimerBool = false;
				this.Crash();
				this.MCS.FlashBackCrash = false;
			}
		}
		if (!this.saves.level_comp && !this.saves.level_failed)
		{
			// The countdown advances only while the car is in the accepted spot, moving slower
			// than 1 unit per second, and not paused. In collect-and-park mode it also waits until
			// every coin is collected.
			if (this.TempParked && base.rigidbody.velocity.magnitude < 1f && !this.saves.Pause)
			{
				if (this.GameSettings.GetComponent<Main>().GameMode_CollectAndParking)
				{
					if (this.CoinsCollected >= this.CoinArray.Length)
					{
						this.ParkingCountDownFunction();
					}
				}
				else
				{
					this.ParkingCountDownFunction();
				}
			}
			// Leaving the spot, or finishing a park, resets the countdown to 3 seconds and re-arms
			// the one-time park increment.
			if (!this.TempParked)
			{
				this.targetTime = 3f;
				this.AddParkedSwitch = false;
			}
			// CarParkedFinal makes the win sequence run at most once per level. The three branches
			// share the same steps and differ in the win condition and the analytics event.
			// Parking and collect-and-park modes win after one park; park-multiple mode wins after
			// TimesToPark parks; each needs the car nearly still.
			if (!this.CarParkedFinal)
			{
				// Random.Range with ints excludes the upper bound, so finishSound is 0 to 3. Values 0
				// and 3 both play the first finish sound.
				int finishSound = UnityEngine.Random.Range(0, 4);
				if (this.GameSettings != null && this.GameSettings.GetComponent<Main>().GameMode_Parking)
				{
					if (this.TimesParked >= 1 && base.rigidbody.velocity.magnitude < 1f)
					{
						GameObject uiRoot = GameObject.Find("UI Root");
						if (finishSound == 0)
						{
							uiRoot.GetComponent<HUD_CameraScript>().FinishSoundSource1.PlayOneShot(uiRoot.GetComponent<HUD_CameraScript>().FinishSound1);
						}
						else if (finishSound == 1)
						{
							uiRoot.GetComponent<HUD_CameraScript>().FinishSoundSource2.PlayOneShot(uiRoot.GetComponent<HUD_CameraScript>().FinishSound2);
						}
						else if (finishSound == 2)
						{
							uiRoot.GetComponent<HUD_CameraScript>().FinishSoundSource3.PlayOneShot(uiRoot.GetComponent<HUD_CameraScript>().FinishSound3);
						}
						else if (finishSound == 3)
						{
							uiRoot.GetComponent<HUD_CameraScript>().FinishSoundSource1.PlayOneShot(uiRoot.GetComponent<HUD_CameraScript>().FinishSound1);
						}
						else
						{
							uiRoot.GetComponent<HUD_CameraScript>().FinishSoundSource2.PlayOneShot(uiRoot.GetComponent<HUD_CameraScript>().FinishSound2);
						}
						// Progress is saved before the interstitial load and the special-offer
						// counter update.
						this.saves.save_progress();
						if (PlayerPrefs.GetInt("DisableAds") != 1)
						{
							AdmobAd.Instance().Init(this.saves.AdmobAdCode);
							AdmobAd.Instance().LoadInterstitialAd();
						}
						this.CarParkedFinal = true;
						// Counts finished levels toward a special offer. When the counter passes 9
						// it resets to 0 and stores saletime as sale.GetUnixTime() plus 600, so
						// from a starting value of 0 this happens on every tenth win.
						PlayerPrefs.SetInt("nextspecialofftime", PlayerPrefs.GetInt("nextspecialofftime") + 1);
						if (PlayerPrefs.GetInt("nextspecialofftime") > 9)
						{
							PlayerPrefs.SetInt("nextspecialofftime", 0);
							PlayerPrefs.SetInt("saletime", sale.GetUnixTime() + 600);
						}
						if (GameObject.Find("FlareCamera") != null)
						{
							GameObject.Find("FlareCamera").camera.enabled = false;
						}
						Analytics.gua.sendEventHit("Levels", this.saves.PlayArea + "_" + this.saves.current_lvl, "Completed", 20);
					}
				}
				else if (this.GameSettings != null && this.GameSettings.GetComponent<Main>().GameMode_CollectAndParking)
				{
					if (this.TimesParked >= 1 && base.rigidbody.velocity.magnitude < 1f)
					{
						GameObject uiRoot = GameObject.Find("UI Root");
						if (finishSound == 0)
						{
							uiRoot.GetComponent<HUD_CameraScript>().FinishSoundSource1.PlayOneShot(uiRoot.GetComponent<HUD_CameraScript>().FinishSound1);
						}
						else if (finishSound == 1)
						{
							uiRoot.GetComponent<HUD_CameraScript>().FinishSoundSource2.PlayOneShot(uiRoot.GetComponent<HUD_CameraScript>().FinishSound2);
						}
						else if (finishSound == 2)
						{
							uiRoot.GetComponent<HUD_CameraScript>().FinishSoundSource3.PlayOneShot(uiRoot.GetComponent<HUD_CameraScript>().FinishSound3);
						}
						else if (finishSound == 3)
						{
							uiRoot.GetComponent<HUD_CameraScript>().FinishSoundSource1.PlayOneShot(uiRoot.GetComponent<HUD_CameraScript>().FinishSound1);
						}
						else
						{
							uiRoot.GetComponent<HUD_CameraScript>().FinishSoundSource2.PlayOneShot(uiRoot.GetComponent<HUD_CameraScript>().FinishSound2);
						}
						this.saves.save_progress();
						if (PlayerPrefs.GetInt("DisableAds") != 1)
						{
							AdmobAd.Instance().Init(this.saves.AdmobAdCode);
							AdmobAd.Instance().LoadInterstitialAd();
						}
						this.CarParkedFinal = true;
						PlayerPrefs.SetInt("nextspecialofftime", PlayerPrefs.GetInt("nextspecialofftime") + 1);
						if (PlayerPrefs.GetInt("nextspecialofftime") > 9)
						{
							PlayerPrefs.SetInt("nextspecialofftime", 0);
							PlayerPrefs.SetInt("saletime", sale.GetUnixTime() + 600);
						}
						if (GameObject.Find("FlareCamera") != null)
						{
							GameObject.Find("FlareCamera").camera.enabled = false;
						}
						// This mode sends a "Win" event carrying the stars collected, instead of
						// the "Completed" event used in plain parking mode.
						Analytics.gua.sendEventHit(this.saves.PlayArea + "_" + this.saves.current_lvl, "Win", this.saves.StarsCollected.ToString(), -1);
					}
				}
				else if (this.GameSettings != null && this.GameSettings.GetComponent<Main>().GameMode_ParkMultiple && this.TimesParked >= this.GameSettings.GetComponent<Main>().TimesToPark && base.rigidbody.velocity.magnitude < 1f)
				{
					GameObject uiRoot = GameObject.Find("UI Root");
					if (finishSound == 0)
					{
						uiRoot.GetComponent<HUD_CameraScript>().FinishSoundSource1.PlayOneShot(uiRoot.GetComponent<HUD_CameraScript>().FinishSound1);
					}
					else if (finishSound == 1)
					{
						uiRoot.GetComponent<HUD_CameraScript>().FinishSoundSource2.PlayOneShot(uiRoot.GetComponent<HUD_CameraScript>().FinishSound2);
					}
					else if (finishSound == 2)
					{
						uiRoot.GetComponent<HUD_CameraScript>().FinishSoundSource3.PlayOneShot(uiRoot.GetComponent<HUD_CameraScript>().FinishSound3);
					}
					else if (finishSound == 3)
					{
						uiRoot.GetComponent<HUD_CameraScript>().FinishSoundSource1.PlayOneShot(uiRoot.GetComponent<HUD_CameraScript>().FinishSound1);
					}
					else
					{
						uiRoot.GetComponent<HUD_CameraScript>().FinishSoundSource2.PlayOneShot(uiRoot.GetComponent<HUD_CameraScript>().FinishSound2);
					}
					this.saves.save_progress();
					if (PlayerPrefs.GetInt("DisableAds") != 1)
					{
						AdmobAd.Instance().Init(this.saves.AdmobAdCode);
						AdmobAd.Instance().LoadInterstitialAd();
					}
					this.CarParkedFinal = true;
					PlayerPrefs.SetInt("nextspecialofftime", PlayerPrefs.GetInt("nextspecialofftime") + 1);
					if (PlayerPrefs.GetInt("nextspecialofftime") > 9)
					{
						PlayerPrefs.SetInt("nextspecialofftime", 0);
						PlayerPrefs.SetInt("saletime", sale.GetUnixTime() + 600);
					}
					if (GameObject.Find("FlareCamera") != null)
					{
						GameObject.Find("FlareCamera").camera.enabled = false;
					}
					Analytics.gua.sendEventHit(this.saves.PlayArea + "_" + this.saves.current_lvl, "Win", this.saves.StarsCollected.ToString(), -1);
				}
			}
		}
	}

	/// <summary>
	/// Runs every physics step while a trigger overlaps. A spot only counts once hit1 and hit2 are
	/// both set, meaning both HIT colliders are inside triggers.
	/// </summary>
	private void OnTriggerStay(Collider other)
	{
		if (other.name == "HIT1")
		{
			this.hit1 = true;
		}
		if (other.name == "HIT2")
		{
			this.hit2 = true;
		}
		if (this.MCS == null)
		{
			this.MCS = GameObject.Find("Car").GetComponent<MainCarScript>();
		}
		// Spot names follow "parking_spot_<level>_<n>". Plain parking mode accepts only spot 1.
		// Other modes accept spot n only when n equals TimesParked + 1, so at level 5 with one
		// park done, only "parking_spot_5_2" counts. With an empty spot array on the car,
		// TempParked is never set.
		for (int i = 1; i <= this.MCS.ParkingSpotArray.Length; i++)
		{
			if (this.GameSettings.GetComponent<Main>().GameMode_Parking)
			{
				if (other.name == "parking_spot_" + this.saves.current_lvl + "_1" && this.hit1 && this.hit2)
				{
					this.TempParked = true;
					this.TempParkingSpot = other.gameObject;
					PlayerPrefs.SetInt("EnableRadar", 0);
					// During the tutorial, the first stay in the spot advances the tutorial one
					// step, guarded by the tutorial's Once flag.
					if (this.saves.Tutorial)
					{
						GameObject tutorial = GameObject.Find("NGUI_Tutorial");
						if (!tutorial.GetComponent<TutorialScript>().Once)
						{
							tutorial.GetComponent<TutorialScript>().Once = true;
							tutorial.GetComponent<TutorialScript>().NextTutorial();
						}
					}
				}
			}
			else if (other.name == "parking_spot_" + this.saves.current_lvl + "_" + i && "parking_spot_" + this.saves.current_lvl + "_" + (this.TimesParked + 1) == "parking_spot_" + this.saves.current_lvl + "_" + i && this.hit1 && this.hit2)
			{
				this.TempParked = true;
				this.TempParkingSpot = other.gameObject;
				PlayerPrefs.SetInt("EnableRadar", 0);
			}
		}
	}

	/// <summary>
	/// Each pickup named PickUpCoin adds one coin and 100 to the saved score, then destroys the
	/// pickup so it can't be counted again. The score counter receives the new score plus 100.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{
		if (other.name == "PickUpCoin")
		{
			this.CoinsCollected++;
			GameObject scoreCounter = GameObject.Find("ScoreCounterScript");
			this.saves.current_score += 100;
			scoreCounter.GetComponent<score_counter>().tim1 = this.saves.current_score + 100;
			scoreCounter.GetComponent<score_counter>().current_score = this.saves.current_score + 100;
			this.saves.AddStar(1);
			GameObject googleGamesManager = GameObject.Find("GoogleGamesManager");
			googleGamesManager.GetComponent<GoogleScript>().CheckAchievements();
			// Once the count reaches the number of Coin-tagged objects found in Start, the
			// completion flag is set. The same comparison gates the countdown in collect-and-park
			// mode.
			if (this.CoinsCollected >= this.CoinArray.Length)
			{
				PlayerPrefs.SetInt("AllCoinsCollected", 1);
			}
			GameObject uiRoot = GameObject.Find("UI Root");
			uiRoot.GetComponent<HUD_CameraScript>().StarSoundSource.PlayOneShot(uiRoot.GetComponent<HUD_CameraScript>().StarSound);
			GameObject starsLabel = GameObject.Find("CollectedStarsLabel");
			starsLabel.GetComponent<UILabel>().text = this.saves.StarsCollected.ToString() + "/" + this.CoinArray.Length;
			if (this.saves.Tutorial)
			{
				GameObject tutorial = GameObject.Find("NGUI_Tutorial");
				tutorial.GetComponent<TutorialScript>().NextTutorial();
			}
			UnityEngine.Object.Destroy(other.gameObject);
		}
	}

	/// <summary>
	/// Clears the matching hit flag when a probe leaves a trigger. Leaving the spot that started
	/// the countdown cancels it, and Update then resets targetTime to 3.
	/// </summary>
	private void OnTriggerExit(Collider other)
	{
		if (other.name == "HIT1")
		{
			this.hit1 = false;
		}
		if (other.name == "HIT2")
		{
			this.hit2 = false;
		}
		// TempParkingSpot stays null until a spot is accepted; the implicit bool test on a Unity
		// object covers that case.
		if (this.TempParkingSpot && other.name == this.TempParkingSpot.name)
		{
			this.UI_target = GameObject.Find("TimeLabel");
			this.UI_target.GetComponent<UILabel>().text = string.Empty;
			this.TempParked = false;
			PlayerPrefs.SetInt("EnableRadar", 1);
		}
	}

	/// <summary>
	/// Collisions are ignored while paused or before GAME_SETTINGS has been found.
	/// </summary>
	private void OnCollisionEnter(Collision other)
	{
		if (this.GameSettings != null && !this.saves.Pause)
		{
			Debug.Log(other.gameObject.name);
			// Names on this list are floors, ramps and ground pieces. Touching any other object
			// counts as a crash.
			if (other.gameObject.name != "Plane" && other.gameObject.name != "Terrain" && other.gameObject.name != "platform" && other.gameObject.name != "GarageMiddleLayer" && other.gameObject.name != "LevelGround" && other.gameObject.name != "ground" && other.gameObject.name != "garage_parking_collision_area_b_ramp" && other.gameObject.name != "round_collision_b" && other.gameObject.name != "ground_collision_b" && other.gameObject.name != "ground_collision" && other.gameObject.name != "ground_collision 1" && other.gameObject.name != "ground_collision 2" && other.gameObject.name != "ground_collision 3" && other.gameObject.name != "Object065" && other.gameObject.name != "ground_collision_b" && other.gameObject.name != "GarageTopLayer")
			{
				GameObject uiRoot = GameObject.Find("UI Root");
				uiRoot.GetComponent<HUD_CameraScript>().CarCrashSource.PlayOneShot(uiRoot.GetComponent<HUD_CameraScript>().CarCrash);
				// With a health bar, each hit takes 34 health. A car starting at 100 goes 100, 66,
				// 32, -2, so the third hit starts the crash timer. Without a bar, the first hit
				// starts it and sets the car's flashback-crash flag.
				if (this.GameSettings.GetComponent<Main>().HealthBar)
				{
					this.DamageCar(34);
				}
				else
				{
					this.CrashTimerBool = true;
					if (!this.MCS.FlashBackCrash)
					{
						this.MCS.FlashBackCrash = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Precent is an amount of health, not a percent of the bar. The removed width is that amount
	/// scaled by full bar width over starting health: a 300 pixel bar with 100 starting health
	/// loses 300 / 100 * 34 = 102 pixels for 34 damage. The value 123456 restores the bar to its
	/// full stored width instead.
	/// </summary>
	public void ChangeHealthBarWidth(int Precent)
	{
		if (Precent == 123456)
		{
			this.HealthBar.GetComponent<UITexture>().width = Mathf.RoundToInt(this.HealthXScale);
		}
		else
		{
			int widthLost = Mathf.RoundToInt(this.HealthXScale / this.HealthOriginal * Precent);
			this.HealthBar.GetComponent<UITexture>().width -= widthLost;
		}
	}

	/// <summary>
	/// Subtracts from health before resizing the bar. At zero or below it starts the one-second
	/// crash timer in Update rather than crashing at once.
	/// </summary>
	public void DamageCar(int Precent)
	{
		this.HealthAmmount -= Precent;
		this.ChangeHealthBarWidth(Precent);
		if (this.HealthAmmount <= 0)
		{
			this.CrashTimerBool = true;
		}
	}

	/// <summary>
	/// Fails the level: counts the crash for achievements and sets Pause and level_failed, which
	/// stop Update's park and win checks.
	/// </summary>
	private void Crash()
	{
		Debug.Log("Crashed");
		this.saves.TotalCarCrash++;
		GameObject googleGamesManager = GameObject.Find("GoogleGamesManager");
		googleGamesManager.GetComponent<GoogleScript>().CheckAchievements();
		// Unless ads are disabled, an interstitial is loaded on every second crash, counted
		// through the stored showadgameovern value.
		if (PlayerPrefs.GetInt("DisableAds") != 1)
		{
			PlayerPrefs.SetInt("showadgameovern", PlayerPrefs.GetInt("showadgameovern") + 1);
			if (PlayerPrefs.GetInt("showadgameovern") >= 2)
			{
				PlayerPrefs.SetInt("showadgameovern", 0);
				AdmobAd.Instance().Init(this.saves.AdmobAdCode);
				AdmobAd.Instance().LoadInterstitialAd();
			}
		}
		if (GameObject.Find("FlareCamera") != null)
		{
			GameObject.Find("FlareCamera").camera.enabled = false;
		}
		Analytics.gua.sendEventHit("Levels", this.saves.PlayArea + "_" + this.saves.current_lvl, "Failed", 0);
		this.Crashed = true;
		this.saves.Pause = true;
		this.saves.level_failed = true;
	}

	private void GameOver()
	{
	}

	/// <summary>
	/// Called each frame while the car is parked and still. targetTime counts down from 3, and the
	/// label shows "3" above 2, "2" from just over 1 up to 2, and "1" from just over 0 up to 1.
	/// </summary>
	private void ParkingCountDownFunction()
	{
		this.targetTime -= Time.deltaTime;
		// With item swapping in non-parking modes, hides the shown pickup object once time runs
		// out.
		if (this.targetTime <= 0f && !this.GameSettings.GetComponent<Main>().GameMode_Parking && this.GameSettings.GetComponent<Main>().ChangeItemWhenParked)
		{
			this.PickupShowObject.SetActive(false);
			this.saves.PickupShowObject_on = true;
		}
		if (this.targetTime > 2f)
		{
			this.CountG.GetComponent<UILabel>().text = "3";
		}
		else if (this.targetTime > 1f && this.targetTime <= 2f)
		{
			this.CountG.GetComponent<UILabel>().text = "2";
		}
		else if (this.targetTime <= 1f && this.targetTime > 0f)
		{
			this.CountG.GetComponent<UILabel>().text = "1";
		}
		else
		{
			this.CountG.GetComponent<UILabel>().text = string.Empty;
			// AddParkedSwitch counts one park per countdown even if this branch runs on later
			// frames. Clearing TempParked and both hit flags means the car must re-enter a spot
			// before another countdown, and the car script then shows the next spot.
			if (!this.AddParkedSwitch)
			{
				this.AddParkedSwitch = true;
				this.TimesParked++;
				this.TempParked = false;
				this.hit1 = false;
				this.hit2 = false;
				PlayerPrefs.SetInt("TimesParked", this.TimesParked);
				PlayerPrefs.SetInt("EnableRadar", 1);
				this.MCS.HideParkingSpots();
				this.MCS.ShowParkingSpot();
			}
		}
	}

	/// <summary>
	/// Shared save and level state: score, stars, pause flag and win or fail flags.
	/// </summary>
	public Save_score saves;

	public int HealthAmmount = 1;

	[HideInInspector]
	public int HealthOriginal = 1;

	private GameObject HealthBar;

	private GameObject HealthBarText;

	private GameObject HealthBarObject;

	private float HealthXScale = 1f;

	public bool Crashed;

	private MainCarScript MCS;

	/// <summary>
	/// Parks completed this level. Its value decides when modes can finish and which numbered spot
	/// counts next.
	/// </summary>
	public int TimesParked;

	[HideInInspector]
	public GameObject[] CoinArray;

	public int CoinsCollected;

	/// <summary>
	/// Seconds left on the park countdown. Update sets it back to 3 whenever the car is not parked.
	/// </summary>
	public float targetTime = 3f;

	/// <summary>
	/// True while the car is in the accepted spot with both HIT colliders overlapping. A flashback,
	/// leaving the spot or a finished park clears it.
	/// </summary>
	private bool TempParked;

	private GameObject TempParkingSpot;

	public GameObject wheel_obj;

	private GameObject PickupShowObject;

	private GameObject UI_target;

	private UISprite yourSprite;

	/// <summary>
	/// Set once the win sequence has run, so it never repeats.
	/// </summary>
	private bool CarParkedFinal;

	private bool AddParkedSwitch;

	/// <summary>
	/// Set while the HIT1 probe overlaps a trigger; both flags are cleared after each counted park.
	/// </summary>
	private bool hit1;

	private bool hit2;

	private GameObject GameSettings;

	/// <summary>
	/// Starts the one-second delay before Crash; CrashTimer holds the seconds accumulated so far.
	/// </summary>
	private bool CrashTimerBool;

	private float CrashTimer;

	private GameObject CountG;
}
