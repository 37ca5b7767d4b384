/*
 * Runs a car customization screen. It spawns the selected car prefab and lets the player page
 * through cars, paints, decals, wheels, wheel colors, glass and neon in six icon slots, spending
 * saved money to unlock items. Each click in Update is matched by the hit object's name and sent
 * to ChangeMenu, the Change* methods, the Unlock* methods or a scene load through the loading
 * screen. Ownership is kept in public bool fields on the save object and on the spawned car's
 * CarUserControl, found by name through reflection. After most changes CheckCorrect recomputes
 * CarCorrect, which gates leaving a menu, and CheckIcons refreshes the lock badges, while Update
 * also eases the camera toward a framing chosen per menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// TempCar is the only live car, and SelectedCar and OriginalSelectedCar track the car on screen
/// and the last one confirmed as bought; Escape and BackButton revert to the latter.
/// </summary>
public class CustomizeMenu : MonoBehaviour {
/// <summary>
/// Item counts per category. The Next and Previous wrap formulas and the SetIcons paging bounds
/// read them, so each must be at least 1 and must match the Bought_* fields and btn* textures that
/// exist for that category. Wheel colors reuse TotalPaintAmmount.
/// </summary>
public int TotalCarAmmount = 1;
    public int TotalWheelAmmount = 1;
    public int TotalPaintAmmount = 1;
public int TotalDecalAmmount = 1;
public int TotalNeonAmmount = 1;
public int TotalGlassAmmount = 1;
	/// <summary>
	/// Read by reflection as well as directly: it must expose a public bool Bought_Car_N for every
	/// car number SelectedCar can reach, besides Money, SelectedCar, LicensePlate and
	/// CustomLicensePlate.
	/// </summary>
	public Save_score saves;
	/// <summary>
	/// True only when the car and every selected part are owned, as last computed by CheckCorrect.
	/// Menu switches, Done, Play and leaving the scene without a revert all test it.
	/// </summary>
	public bool CarCorrect;
	public GameObject Lock;
	public GameObject Unlock;
	public GameObject DoneB;
	/// <summary>
	/// Opened whenever an unlock is tried without enough money; its Money_Yes button leads to scene
	/// number 6, the same target as Shop_btn.
	/// </summary>
	public GameObject NMM;
	/// <summary>
	/// Rating popup with Rate_Yes, Rate_Later and Rate_Never buttons. Escape and BackButton close
	/// it before anything else.
	/// </summary>
	public GameObject RGO;
	public GameObject SpecialOffer;
	public GameObject LimitedOffer;
	public GameObject CustomCam;
	/// <summary>
	/// 1-based car number. StartChangingCar keeps it in 1..TotalCarAmmount, and it picks the
	/// Resources prefab Cars/Car_N as well as the Bought_Car_N and Car_Cost_N fields.
	/// </summary>
	public int SelectedCar = 1;
	/// <summary>
	/// Last car number that CheckCorrect found bought; Escape and BackButton put SelectedCar back
	/// to it when the car on screen is not owned.
	/// </summary>
	[HideInInspector]
	public int OriginalSelectedCar = 1;
    public int SelectedWheels = 1;
    public int SelectedPaint = 1;
public int SelectedDecals = 1;
    public int SelectedGlass = 1;
    public int SelectedWheelColor = 1;
public Texture2D APzero;
    public int SelectedBody = 1;
	GameObject Cars;
	GameObject TempCar;
	/// <summary>
	/// Car prices, read by name as Car_Cost_ plus SelectedCar in UnlockCar and CheckCorrect. A car
	/// number without a matching public int field here cannot be priced.
	/// </summary>
	public int Car_Cost_1 = 100;
	public int Car_Cost_2 = 100;
	public int Car_Cost_3 = 100;
	public int Car_Cost_4 = 100;
	public int Car_Cost_5 = 100;
	public int Car_Cost_6 = 100;
	public int Car_Cost_7 = 100;
	public int Car_Cost_8 = 100;
	public int Car_Cost_9 = 100;
	public int Car_Cost_10 = 100;
	public int Car_Cost_11 = 100;
	public int Car_Cost_12 = 100;
	public int Car_Cost_13 = 100;
	public int Car_Cost_14 = 100;
	public int Car_Cost_15 = 100;
	public int Car_Cost_16 = 100;
	public int Car_Cost_17 = 100;
	/// <summary>
	/// One flat price per category, the same for every item in it. The Change* methods write these
	/// into the unlock icon's CostLabel.
	/// </summary>
	public int PaintCost = 100;
    public int WheelCost = 100;
public int GlassCost = 100;
public int NeonCost = 100;
    public int WheelColorCost = 100;
public int DecalsCost = 100;
public int LicensePlateCost = 100;
    /// <summary>
    /// Plate text holders found inside each spawned car by SearchCarParts. While the plate menu is
    /// open, Update copies the input text into both.
    /// </summary>
    GameObject LicensePlateFront;
    GameObject LicensePlateBack;
    public GameObject LicensePlateInput;
    public GameObject Icon_Unlock;
    public GameObject PlateUnlock;
    public GameObject PlateLock;
    public GameObject Icon_Left;
    public GameObject Icon_Right;
    /// <summary>
    /// Six icon slots, also looked up by name as Icon_1 to Icon_6. The item a slot shows is stored
    /// only as the trailing number of its Background texture's name, which Update, SetIcons and
    /// CheckIcons parse back out.
    /// </summary>
    public GameObject Icon_1;
	public GameObject Icon_2;
	public GameObject Icon_3;
	public GameObject Icon_4;
	public GameObject Icon_5;
	public GameObject Icon_6;
	/// <summary>
	/// Icon textures, found by name as a prefix plus a number in SetIcons and SetupMenus. Every
	/// number the paging can reach needs a public field here, and the assigned asset's own name
	/// must end in that same number for the parsing to round-trip.
	/// </summary>
	public Texture2D btncar1;
	public Texture2D btncar2;
	public Texture2D btncar3;
	public Texture2D btncar4;
	public Texture2D btncar5;
	public Texture2D btncar6;
	public Texture2D btncar7;
	public Texture2D btncar8;
public Texture2D btncar9;
public Texture2D btncar10;
public Texture2D btncar11;
public Texture2D btncar12;
public Texture2D btncar13;
public Texture2D btncar14;
public Texture2D btncar15;
public Texture2D btncar16;
public Texture2D btncar17;
	public Texture2D btncar18;
	public Texture2D btndecail1;
	public Texture2D btndecail2;
	public Texture2D btndecail3;
	public Texture2D btndecail4;
	public Texture2D btndecail5;
	public Texture2D btndecail6;
	public Texture2D btndecail7;
	public Texture2D btnglass1;
	public Texture2D btnglass2;
	public Texture2D btnglass3;
	public Texture2D btnglass4;
	public Texture2D btnglass5;
	public Texture2D btnglass6;
	public Texture2D btnglass7;
	public Texture2D btnglass8;
	public Texture2D btnglass9;
	public Texture2D btnglass10;
	public Texture2D btnneon1;
	public Texture2D btnneon2;
	public Texture2D btnneon3;
	public Texture2D btnneon4;
	public Texture2D btnneon5;
	public Texture2D btnneon6;
	public Texture2D btnneon7;
	public Texture2D btnneon8;
	public Texture2D btnneon9;
	public Texture2D btnneon10;
	public Texture2D btnpaint1;
	public Texture2D btnpaint2;
	public Texture2D btnpaint3;
	public Texture2D btnpaint4;
	public Texture2D btnpaint5;
	public Texture2D btnpaint6;
	public Texture2D btnpaint7;
	public Texture2D btnpaint8;
	public Texture2D btnpaint9;
	public Texture2D btnpaint10;
	public Texture2D btnwheel1;
	public Texture2D btnwheel2;
	public Texture2D btnwheel3;
	public Texture2D btnwheel4;
	public Texture2D btnwheel5;
	public Texture2D btnwheel6;
	public Texture2D btnwheel7;
	public Texture2D btnwheel8;
	public Texture2D btnwheel9;
	public Texture2D btnwheel10;
	public Texture2D btnwheel11;
	public Texture2D btnwheel12;
	public Texture2D btnwheel13;
	public Texture2D btnwheel14;
	/// <summary>
	/// Adds a fresh AudioSource to the camera tagged MainCamera on each call, so every stored
	/// source is a separate component. Each is set not to loop and to have no doppler shift, and is
	/// played with PlayOneShot.
	/// </summary>
	private AudioSource SetUpAudioSource(AudioClip clip, float vol = 0.5f) {

		AudioSource source = Camera.main.gameObject.AddComponent<AudioSource>();

		// setup the source
		source.clip = clip;
		source.volume = vol;
		source.loop = false;
		source.minDistance = 5f;
		source.dopplerLevel = 0f;
		return source;
	}
	/// <summary>
	/// Hides the unlock prompt after a car swap; a later CheckCorrect on the same path may show it
	/// again.
	/// </summary>
	public void ResetVars () {
        Icon_Unlock.SetActive(false);
	}
	public GameObject PaintMenu;
	public GameObject WheelMenu;
	public GameObject NeonMenu;
	public GameObject CarMenu;
	public GameObject LicensePlateMenu;
	public GameObject GlassMenu;
	public GameObject SelectMenu;
	public GameObject IconHolder;
	public bool EditWheels = false;
	public bool EditPaint = false;
	public bool EditGlass = false;
	public bool EditLicensePlate = false;
	public bool EditCar = true;
	/// <summary>
	/// Camera framings, one per menu: x, y and z are Euler angles for CustomCam, and w is the local
	/// z distance of its Main Camera child. Update eases toward whichever one is armed.
	/// </summary>
	Vector4 PosEditWheels = new Vector4(56, 192, 7, -4);
	Vector4 PosEditPaint = new Vector4(68, 169, 352, -6);
	Vector4 PosEditLicensePlate = new Vector4(34, 245, 31, -4.5f);
	Vector4 PosEditGlass = new Vector4(66, 221, 26, -4);
	Vector4 PosEditCar = new Vector4(61, 219, 25, -6);
	GameObject CamChild;
	/// <summary>
	/// Share of the remaining gap closed each frame, not scaled by frame time. A z gap of 2 shrinks
	/// to 1.7, 1.445, 1.228, 1.044 and then 0.887, so that value counts as arrived on the fifth
	/// frame.
	/// </summary>
	float CamSpeed = 0.15f;
	/// <summary>
	/// Sub-tab flags. PaintMenu hosts paint and decals, WheelMenu hosts wheels and wheel colors,
	/// and GlassMenu hosts glass and neon; each pair is told apart by these flags together with the
	/// panel's activeSelf. ChangeMenu sets them.
	/// </summary>
	public bool GlassMenuActive = false;
	public bool NeonMenuActive = false;
	public bool PaintMenuActive = false;
	public bool DecalMenuActive = false;
	public bool WheelMenuActive = false;
	public bool WheelColorMenuActive = false;
	public GameObject SelectedBody_1;
	public AudioClip ClickSound;
	public AudioClip BuySound;
	public AudioClip EditSound;
	public AudioClip PaintSound;
	public AudioClip TransitionSound;
	public AudioSource ClickSoundSource;
	public AudioSource EditSoundSource;
	public AudioSource PaintSoundSource;
	public AudioSource BuySoundSource;
	// Use this for initialization
	void Start () {
		ClickSoundSource = SetUpAudioSource(ClickSound, 0.5f);
		EditSoundSource = SetUpAudioSource(EditSound, 0.5f);
		PaintSoundSource = SetUpAudioSource(PaintSound, 0.5f);
		BuySoundSource = SetUpAudioSource(BuySound, 0.5f);

		// The saved car becomes both the shown car and the fallback for reverts.
		SelectedCar = saves.SelectedCar;
		// saves.LicensePlate takes the input field's current text, and that text is then written
		// back into the field, so the two agree before the car is built.
		saves.LicensePlate = LicensePlateInput.GetComponent<UIInput>().value;
		OriginalSelectedCar = SelectedCar;
		saves.SelectedCar = SelectedCar;

		// Both PlayerPrefs flags are reset to 0 each time this scene starts.
		PlayerPrefs.SetInt("PopOpen", 0);
		PlayerPrefs.SetInt("ActivateFlashBack", 0);

		LicensePlateInput.GetComponent<UIInput>().value = saves.LicensePlate;
		// Opening SelectMenu hides the icon bar and Done button and sets EditCar, so the camera
		// starts easing to the car framing.
		SetCar();

		SetupMenus();

		ChangeMenu("SelectMenu");

		// The label is found by name and rewritten from saves.Money the same way after every
		// purchase.
		GameObject MoneyLabel = GameObject.Find("MoneyLabel");
		MoneyLabel.GetComponent<UILabel>().text = saves.Money.ToString();
	}
	/// <summary>
	/// Each frame this handles the back action, click dispatch, plate text sync and camera easing,
	/// in that order. Click handling is a chain of separate if statements that each test the hit
	/// object's name on its own.
	/// </summary>
	void Update () {
	    // Escape and BackButton follow the same order. First the rating popup closes, setting
	    // AskForRating to 0, else the NMM popup closes, else CarCorrect is refreshed and acted on.
	    // An owned setup leaves the scene from SelectMenu or returns to SelectMenu from a
	    // sub-menu; an unowned one is rolled back instead.
	    if (Input.GetKeyDown(KeyCode.Escape)) {
						ClickSoundSource.PlayOneShot(ClickSound);
	   			 		CheckCorrect();
						if (RGO.activeSelf) {
														RGO.SetActive(false);
														  PlayerPrefs.SetInt("AskForRating", 0);
														} else if (NMM.activeSelf) {
							NMM.SetActive(false);
							} else {
							if (CarCorrect) {
							if (SelectMenu.activeSelf) {
								PlayerPrefs.SetInt("LoadSceneNumber", 5);
								GameObject TopLoading = GameObject.Find("NGUI_LoadingUP");
                TopLoading.GetComponent<LoadingScreen>().OpenClose(2);
							} else {
								DecalMenuActive = false;
								WheelColorMenuActive = false;
								NeonMenuActive = false;
								ChangeMenu("SelectMenu");
							}
							} else {
							// Rollback: when the car itself is unowned, the last owned car is
							// rebuilt from its prefab. Otherwise only some parts are unowned, so
							// BackToOriginal is called on the existing car. Both paths then
							// recompute CarCorrect and the badges.
							if (!((bool)saves.GetType().GetField("Bought_Car_" + SelectedCar).GetValue(saves))) {
								SelectedCar = OriginalSelectedCar;
								saves.SelectedCar = SelectedCar;
								saves.LicensePlate = LicensePlateInput.GetComponent<UIInput>().value;
								ChangeCar();
								CheckCorrect();
								CheckIcons();
							} else {
								TempCar.GetComponent<CarUserControl>().BackToOriginal();
								CheckCorrect();
								CheckIcons();
							}
							}
						}
	    }
		// The UI camera is found by name every frame and a physics ray is cast through the mouse
		// position on left-button press. Clickable buttons therefore need colliders and distinct
		// GameObject names.
		Camera PlayCam = GameObject.Find("UICamera").GetComponent<Camera>();
		RaycastHit DetectHit;

		Ray ray = PlayCam.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray,out DetectHit)) {
		Debug.Log(DetectHit.transform.name);
		// Shop leaves for scene number 6 either way; with an unowned setup, BackToOriginal is
		// called on the car first.
		if (DetectHit.transform.name == "Shop_btn") {
							ClickSoundSource.PlayOneShot(ClickSound);
														CheckCorrect();
														if (CarCorrect) {
														PlayerPrefs.SetInt("LoadSceneNumber", 6);
								GameObject TopLoading = GameObject.Find("NGUI_LoadingUP");
                TopLoading.GetComponent<LoadingScreen>().OpenClose(2);
						} else {
							TempCar.GetComponent<CarUserControl>().BackToOriginal();
							PlayerPrefs.SetInt("LoadSceneNumber", 6);
								GameObject TopLoading = GameObject.Find("NGUI_LoadingUP");
                TopLoading.GetComponent<LoadingScreen>().OpenClose(2);
						}
					}
		if (DetectHit.transform.name == "more_btn") {
			ClickSoundSource.PlayOneShot(ClickSound);
			saves.more_games_fun();
		}
		// StartChangingCar wraps numbers that fall out of range, so SelectedCar - 1 on car 1 gives
		// the last car.
		if (DetectHit.transform.name == "PreviousCar") {
				ClickSoundSource.PlayOneShot(ClickSound);
				StartChangingCar(SelectedCar - 1);
						}
					if (DetectHit.transform.name == "NextCar") {
						ClickSoundSource.PlayOneShot(ClickSound);
						StartChangingCar(SelectedCar + 1);
						}
					// Wrap formulas for 1-based indices. Next is current % total + 1, so with 14
					// wheels 14 gives 1 and 3 gives 4. Previous is (current + total - 2) % total +
					// 1, so 1 gives 13 % 14 + 1 = 14 and 5 gives 17 % 14 + 1 = 4.
					if (DetectHit.transform.name == "PreviousWheel") {
							ClickSoundSource.PlayOneShot(ClickSound);
							ChangeWheel((TempCar.GetComponent<CarUserControl>().SelectedWheels + TotalWheelAmmount - 2) % TotalWheelAmmount + 1);
						}
					if (DetectHit.transform.name == "NextWheel") {
						ClickSoundSource.PlayOneShot(ClickSound);
						ChangeWheel(TempCar.GetComponent<CarUserControl>().SelectedWheels % TotalWheelAmmount + 1);
						}
					if (DetectHit.transform.name == "NextPaint") {
						ClickSoundSource.PlayOneShot(ClickSound);
						ChangePaint(TempCar.GetComponent<CarUserControl>().SelectedPaint % TotalPaintAmmount + 1);
						}
					if (DetectHit.transform.name == "PreviousPaint") {
						ClickSoundSource.PlayOneShot(ClickSound);
						ChangePaint((TempCar.GetComponent<CarUserControl>().SelectedPaint + TotalPaintAmmount - 2) % TotalPaintAmmount + 1);
						}
				if (DetectHit.transform.name == "NextDecal") {
						ClickSoundSource.PlayOneShot(ClickSound);
						ChangeDecal(TempCar.GetComponent<CarUserControl>().SelectedDecals % TotalDecalAmmount + 1);
					}
					if (DetectHit.transform.name == "PreviousDecal") {
						ClickSoundSource.PlayOneShot(ClickSound);
						ChangeDecal((TempCar.GetComponent<CarUserControl>().SelectedDecals + TotalDecalAmmount - 2) % TotalDecalAmmount + 1);
					}
					// Wheel colors wrap over the paint count, matching the paint icon set they are
					// shown with.
					if (DetectHit.transform.name == "NextWheelColor") {
						ClickSoundSource.PlayOneShot(ClickSound);
						ChangeWheelColor(TempCar.GetComponent<CarUserControl>().SelectedWheelsColor % TotalPaintAmmount + 1);
						}
					if (DetectHit.transform.name == "PreviousWheelColor") {
						ClickSoundSource.PlayOneShot(ClickSound);
						ChangeWheelColor((TempCar.GetComponent<CarUserControl>().SelectedWheelsColor + TotalPaintAmmount - 2) % TotalPaintAmmount + 1);
						}
					if (DetectHit.transform.name == "PreviousGlass") {
						ClickSoundSource.PlayOneShot(ClickSound);
						ChangeGlass((TempCar.GetComponent<CarUserControl>().SelectedGlass + TotalGlassAmmount - 2) % TotalGlassAmmount + 1);
						}
					if (DetectHit.transform.name == "NextGlass") {
						ClickSoundSource.PlayOneShot(ClickSound);
						ChangeGlass(TempCar.GetComponent<CarUserControl>().SelectedGlass % TotalGlassAmmount + 1);
						}
					// Play starts scene number 2 only from SelectMenu and only with an owned
					// setup; otherwise the click only plays the sound and refreshes CarCorrect.
					if (DetectHit.transform.name == "SelectPlay") {
								ClickSoundSource.PlayOneShot(ClickSound);
								CheckCorrect();
								if (CarCorrect) {
									if (SelectMenu.activeSelf) {
										PlayerPrefs.SetInt("LoadSceneNumber", 2);
								GameObject TopLoading = GameObject.Find("NGUI_LoadingUP");
                TopLoading.GetComponent<LoadingScreen>().OpenClose(2);
									}
								}
							}
							if (DetectHit.transform.name == "BackButton") {
										ClickSoundSource.PlayOneShot(ClickSound);
										CheckCorrect();
										if (RGO.activeSelf) {
														RGO.SetActive(false);
														  PlayerPrefs.SetInt("AskForRating", 0);
														} else if (NMM.activeSelf) {
														NMM.SetActive(false);
							} else {
										if (CarCorrect) {
											if (SelectMenu.activeSelf) {
													PlayerPrefs.SetInt("LoadSceneNumber", 5);
								GameObject TopLoading = GameObject.Find("NGUI_LoadingUP");
                TopLoading.GetComponent<LoadingScreen>().OpenClose(2);
											} else {
												DecalMenuActive = false;
												WheelColorMenuActive = false;
												NeonMenuActive = false;
												ChangeMenu("SelectMenu");
											}
										} else {
											if (!((bool)saves.GetType().GetField("Bought_Car_" + SelectedCar).GetValue(saves))) {
												SelectedCar = OriginalSelectedCar;
												saves.SelectedCar = SelectedCar;
												saves.LicensePlate = LicensePlateInput.GetComponent<UIInput>().value;
												ChangeCar();
												CheckCorrect();
												CheckIcons();
											} else {
												TempCar.GetComponent<CarUserControl>().BackToOriginal();
												CheckCorrect();
												CheckIcons();
											}
										}
									}
							}
							// Returns to SelectMenu only with an owned setup, and clears sub-tab
							// flags that ChangeMenu leaves untouched on the SelectMenu path.
							if (DetectHit.transform.name == "DoneButton") {
										ClickSoundSource.PlayOneShot(ClickSound);
								CheckCorrect();
								if (CarCorrect) {
									DecalMenuActive = false;
									WheelColorMenuActive = false;
									NeonMenuActive = false;
									ChangeMenu("SelectMenu");
								}
							}
					// Buys whatever the active tab shows; each panel-and-flag pair picks its
					// Unlock method, and an open car panel buys the car whatever the flags say. No
					// click sound plays here, since the Unlock methods play BuySound on success.
					if (DetectHit.transform.name == "Icon_Unlock") {
						if (PaintMenu.activeSelf && PaintMenuActive) {
							UnlockPaint();
						} if (PaintMenu.activeSelf && DecalMenuActive) {
							UnlockDecal();
						} if (CarMenu.activeSelf) {
							UnlockCar();
						} if (WheelMenu.activeSelf && WheelMenuActive) {
							UnlockWheel();
						} if (WheelMenu.activeSelf && WheelColorMenuActive) {
							UnlockWheelColor();
						} if (GlassMenu.activeSelf && GlassMenuActive) {
							UnlockGlass();
						} if (GlassMenu.activeSelf && NeonMenuActive) {
							UnlockNeon();
						}
					}

					// Like every menu switch below, this plate purchase tests the CarCorrect value
					// left by the last CheckCorrect, not a fresh one.
					if (DetectHit.transform.name == "LicensePlateUnlock" && CarCorrect) {
						UnlockLicensePlate();
					}


					if (DetectHit.transform.name == "SelectCarMenu" && CarCorrect) {
						ClickSoundSource.PlayOneShot(ClickSound);
                        ChangeMenu("CarMenu");
                    }
                    if (DetectHit.transform.name == "SelectLicensePlateMenu" && CarCorrect) {
						ClickSoundSource.PlayOneShot(ClickSound);
                        ChangeMenu("LicensePlateMenu");
					}
					if (DetectHit.transform.name == "SelectGlassMenu" && CarCorrect) {
						ClickSoundSource.PlayOneShot(ClickSound);
						ChangeMenu("GlassMenu");
					}
					if (DetectHit.transform.name == "SelectPaintMenu" && CarCorrect) {
						ClickSoundSource.PlayOneShot(ClickSound);
						ChangeMenu("PaintMenu");
                    }
                    if (DetectHit.transform.name == "SelectWheelMenu" && CarCorrect) {
						ClickSoundSource.PlayOneShot(ClickSound);
                        ChangeMenu("WheelMenu");
											}
											if (DetectHit.transform.name == "SelectDecalsMenu" && CarCorrect) {
												ClickSoundSource.PlayOneShot(ClickSound);
                        ChangeMenu("DecalMenu");
                    }
					// Selecting the body always sets SelectedBody to 1 and opens the paint tab,
					// which UnlockPaint relies on.
					if (DetectHit.transform.name == "SelectedBody_1" && CarCorrect) {
						ClickSoundSource.PlayOneShot(ClickSound);
						SelectedBody = 1;
						ChangeMenu("PaintMenu");
					}
					// These two set the wheel flags again after ChangeMenu, which already sets
					// them the same way for these menu names.
					if (DetectHit.transform.name == "SelectWheelB" && CarCorrect) {
						ClickSoundSource.PlayOneShot(ClickSound);
                        ChangeMenu("WheelMenu");
                        WheelMenuActive = true;
                        WheelColorMenuActive = false;
                    }
                    if (DetectHit.transform.name == "SelectWheelColorB" && CarCorrect) {
						ClickSoundSource.PlayOneShot(ClickSound);
                        ChangeMenu("WheelColorMenu");
                        WheelColorMenuActive = true;
                        WheelMenuActive = false;
                    }
					if (DetectHit.transform.name == "SelectGlassB" && CarCorrect) {
						ClickSoundSource.PlayOneShot(ClickSound);
                        ChangeMenu("GlassMenu");
					}
					if (DetectHit.transform.name == "SelectNeonB" && CarCorrect) {
						ClickSoundSource.PlayOneShot(ClickSound);
                        ChangeMenu("NeonMenu");
                    }

					// Paging is chosen by the active tab; each block shifts the slots one item
					// with SetIcons using that category's prefix.
					if (DecalMenuActive) {
							if (DetectHit.transform.name == "Icon_Left") {
								ClickSoundSource.PlayOneShot(ClickSound);
									SetIcons("btndecail", -1, "btndecail", false);
								}
							if (DetectHit.transform.name == "Icon_Right") {
								ClickSoundSource.PlayOneShot(ClickSound);
									SetIcons("btndecail", 1, "btndecail", false);
								}
						}


					// Paint paging also serves the wheel color tab, which shows the paint
					// textures.
					if ((!DecalMenuActive && PaintMenu.activeSelf) || (WheelColorMenuActive)) {
							if (DetectHit.transform.name == "Icon_Left") {
								ClickSoundSource.PlayOneShot(ClickSound);
									SetIcons("btnpaint", -1, "btnpaint", false);
								}
							if (DetectHit.transform.name == "Icon_Right") {
								ClickSoundSource.PlayOneShot(ClickSound);
									SetIcons("btnpaint", 1, "btnpaint", false);
								}
						}
					if (WheelMenu.activeSelf && !WheelColorMenuActive) {
							if (DetectHit.transform.name == "Icon_Left") {
								ClickSoundSource.PlayOneShot(ClickSound);
									SetIcons("btnwheel", -1, "btnwheel",false);
								}
							if (DetectHit.transform.name == "Icon_Right") {
								ClickSoundSource.PlayOneShot(ClickSound);
									SetIcons("btnwheel", 1, "btnwheel", false);
								}
						} if (GlassMenu.activeSelf && GlassMenuActive) {
							if (DetectHit.transform.name == "Icon_Left") {
								ClickSoundSource.PlayOneShot(ClickSound);
									SetIcons("btnglass", -1, "btnglass", false);
								}
							if (DetectHit.transform.name == "Icon_Right") {
								ClickSoundSource.PlayOneShot(ClickSound);
									SetIcons("btnglass", 1, "btnglass", false);
								}
						} if (GlassMenu.activeSelf && NeonMenuActive) {
							if (DetectHit.transform.name == "Icon_Left") {
								ClickSoundSource.PlayOneShot(ClickSound);
									SetIcons("btnneon", -1, "btnneon", false);
								}
							if (DetectHit.transform.name == "Icon_Right") {
								ClickSoundSource.PlayOneShot(ClickSound);
									SetIcons("btnneon", 1, "btnneon", false);
								}
						} if (CarMenu.activeSelf) {
							if (DetectHit.transform.name == "Icon_Left") {
								ClickSoundSource.PlayOneShot(ClickSound);
									SetIcons("btncar", -1, "btncar", false);
								}
							if (DetectHit.transform.name == "Icon_Right") {
								ClickSoundSource.PlayOneShot(ClickSound);
									SetIcons("btncar", 1, "btncar", false);
								}
						} if (DetectHit.transform.name == "Icon_1" ||
							DetectHit.transform.name == "Icon_2" ||
							DetectHit.transform.name == "Icon_3" ||
							DetectHit.transform.name == "Icon_4" ||
							DetectHit.transform.name == "Icon_5" ||
							DetectHit.transform.name == "Icon_6") {
							// The item number is taken from the clicked slot's texture name,
							// trying the last two characters first and then the last one. A name
							// ending in 12 gives 12; a name ending in a letter and 7 fails
							// TryParse on the pair, so the single 7 is used.
							int j = 0;
							if (DetectHit.transform.Find("Background").GetComponent<UITexture>().mainTexture.name.Length > 1 && System.Int32.TryParse(DetectHit.transform.Find("Background").GetComponent<UITexture>().mainTexture.name.Substring(DetectHit.transform.Find("Background").GetComponent<UITexture>().mainTexture.name.Length - 2), out j)) {
									j = j;
								} else {
									j = System.Int32.Parse(DetectHit.transform.Find("Background").GetComponent<UITexture>().mainTexture.name.Substring(DetectHit.transform.Find("Background").GetComponent<UITexture>().mainTexture.name.Length - 1));
								}
							// The first matching tab takes the pick. Paint, decal and wheel color
							// picks play PaintSound; car, wheel, glass and neon picks play
							// EditSound.
							if (PaintMenu.activeSelf && PaintMenuActive) {
									PaintSoundSource.PlayOneShot(PaintSound);
								ChangePaint(j);
							} else if (PaintMenu.activeSelf && DecalMenuActive) {
										PaintSoundSource.PlayOneShot(PaintSound);
								ChangeDecal(j);
							} else if (CarMenu.activeSelf) {
										EditSoundSource.PlayOneShot(EditSound);
								StartChangingCar(j);
							} else if (WheelMenu.activeSelf && WheelMenuActive) {
										EditSoundSource.PlayOneShot(EditSound);
								ChangeWheel(j);
							} else if (WheelMenu.activeSelf && WheelColorMenuActive) {
									PaintSoundSource.PlayOneShot(PaintSound);
								ChangeWheelColor(j);
							} else if (GlassMenu.activeSelf && GlassMenuActive) {
										EditSoundSource.PlayOneShot(EditSound);
								ChangeGlass(j);
							} else if (GlassMenu.activeSelf && NeonMenuActive) {
										EditSoundSource.PlayOneShot(EditSound);
								ChangeNeon(j);
							}
						}
						// Buying the offer stores 100000 under salecoins, starts the store
						// purchase for its product id through Unibiller, refreshes the money label
						// from saves.Money and hides the offer.
						if (SpecialOffer.activeSelf) {
							  if (DetectHit.transform.name == "OfferBG") {
							  				BuySoundSource.PlayOneShot(BuySound);
							  				PlayerPrefs.SetInt("salecoins", 100000);
							  				Unibiller.initiatePurchase("pack_9");
		    GameObject MoneyLabel = GameObject.Find("MoneyLabel");
		MoneyLabel.GetComponent<UILabel>().text = saves.Money.ToString();
							  SpecialOffer.SetActive(false);
							  }
							  if (DetectHit.transform.name == "OfferQuit") {
							  SpecialOffer.SetActive(false);
							  }
							} if (LimitedOffer.activeSelf) {
							  // Works like the special offer with its own product id, and also
							  // sets saletime to 0.
							  if (DetectHit.transform.name == "LimitedBG") {
							  				BuySoundSource.PlayOneShot(BuySound);
							  				PlayerPrefs.SetInt("salecoins", 100000);
							  				Unibiller.initiatePurchase("pack_10");
							PlayerPrefs.SetInt("saletime", 0);
							  				GameObject MoneyLabel = GameObject.Find("MoneyLabel");
		MoneyLabel.GetComponent<UILabel>().text = saves.Money.ToString();
							  LimitedOffer.SetActive(false);
							  }
							  if (DetectHit.transform.name == "LimitedQuit") {
							  LimitedOffer.SetActive(false);
							  }
							}
							// Yes and Never store 2 under AskForRating and Later stores 0; Yes
							// also opens a store listing URL with Application.OpenURL. Each choice
							// closes the popup.
							if (RGO.activeSelf) {
														if (DetectHit.transform.name == "Rate_Yes") {
														ClickSoundSource.PlayOneShot(ClickSound);
														 PlayerPrefs.SetInt("AskForRating", 2);
														Application.OpenURL("market://details?id=com.example.app");
														RGO.SetActive(false);
														} else if (DetectHit.transform.name == "Rate_Later") {
														ClickSoundSource.PlayOneShot(ClickSound);
															PlayerPrefs.SetInt("AskForRating", 0);
															RGO.SetActive(false);
														} else if (DetectHit.transform.name == "Rate_Never") {
														ClickSoundSource.PlayOneShot(ClickSound);
														PlayerPrefs.SetInt("AskForRating", 2);
														RGO.SetActive(false);
														}
							} if (NMM.activeSelf) {
														// Money_Yes calls BackToOriginal on the car and
														// loads scene number 6, the same target as Shop_btn.
														if (DetectHit.transform.name == "Money_No") {
														ClickSoundSource.PlayOneShot(ClickSound);
														NMM.SetActive(false);
														} else if (DetectHit.transform.name == "Money_Yes") {
														ClickSoundSource.PlayOneShot(ClickSound);
														TempCar.GetComponent<CarUserControl>().BackToOriginal();
														PlayerPrefs.SetInt("LoadSceneNumber", 6);
								GameObject TopLoading = GameObject.Find("NGUI_LoadingUP");
                TopLoading.GetComponent<LoadingScreen>().OpenClose(2);
														}
							}

			}
			// Keeps both plate meshes showing the input text live while the plate menu is open.
			if (LicensePlateMenu.activeSelf) {
			LicensePlateFront.GetComponent<TextMesh>().text = LicensePlateInput.GetComponent<UIInput>().value;
            LicensePlateBack.GetComponent<TextMesh>().text = LicensePlateInput.GetComponent<UIInput>().value;
			}
			// Each framing block eases the angles with LerpAngle, which takes the short way around
			// 360, and the child distance with Lerp. It clears the other Edit flags and clears its
			// own once all four values are within 1 of the target. EditCar is checked first, so
			// while it is still set it clears any other Edit flag raised meanwhile and the car
			// framing wins.
			if (EditCar) {
				CamChild = CustomCam.transform.Find("Main Camera").gameObject;

				EditWheels = false;
				EditPaint = false;
				EditLicensePlate = false;
				EditGlass = false;
		CustomCam.transform.localEulerAngles = new Vector3(Mathf.LerpAngle(CustomCam.transform.localEulerAngles.x, PosEditCar.x, CamSpeed), Mathf.LerpAngle(CustomCam.transform.localEulerAngles.y, PosEditCar.y, CamSpeed), Mathf.LerpAngle(CustomCam.transform.localEulerAngles.z, PosEditCar.z, CamSpeed));
CamChild.transform.localPosition = new Vector3(0, 0, Mathf.Lerp(CamChild.transform.localPosition.z, PosEditCar.w, CamSpeed));

			    		if (RoughlyEqual(CustomCam.transform.localEulerAngles.x, PosEditCar.x) && RoughlyEqual(CustomCam.transform.localEulerAngles.y, PosEditCar.y) && RoughlyEqual(CustomCam.transform.localEulerAngles.z, PosEditCar.z) && RoughlyEqual(CamChild.transform.localPosition.z, PosEditCar.w)) {
							EditCar = false;
			  } 
			} if (EditPaint) {
				// Targets are given within 0..360 because RoughlyEqual compares them with the raw
				// localEulerAngles, which Unity reports in that range; the 352 z angle is reached
				// by turning through 0.
				CamChild = CustomCam.transform.Find("Main Camera").gameObject;

				EditWheels = false;
				EditLicensePlate = false;
				EditGlass = false;
				EditCar = false;
		CustomCam.transform.localEulerAngles = new Vector3(Mathf.LerpAngle(CustomCam.transform.localEulerAngles.x, PosEditPaint.x, CamSpeed), Mathf.LerpAngle(CustomCam.transform.localEulerAngles.y, PosEditPaint.y, CamSpeed), Mathf.LerpAngle(CustomCam.transform.localEulerAngles.z, PosEditPaint.z, CamSpeed));
CamChild.transform.localPosition = new Vector3(0, 0, Mathf.Lerp(CamChild.transform.localPosition.z, PosEditPaint.w, CamSpeed));

			    		if (RoughlyEqual(CustomCam.transform.localEulerAngles.x, PosEditPaint.x) && RoughlyEqual(CustomCam.transform.localEulerAngles.y, PosEditPaint.y) && RoughlyEqual(CustomCam.transform.localEulerAngles.z, PosEditPaint.z) && RoughlyEqual(CamChild.transform.localPosition.z, PosEditPaint.w)) {
							EditPaint = false;
			  } 
			} if (EditWheels) {
				CamChild = CustomCam.transform.Find("Main Camera").gameObject;

				EditPaint = false;
				EditLicensePlate = false;
				EditGlass = false;
				EditCar = false;
		CustomCam.transform.localEulerAngles = new Vector3(Mathf.LerpAngle(CustomCam.transform.localEulerAngles.x, PosEditWheels.x, CamSpeed), Mathf.LerpAngle(CustomCam.transform.localEulerAngles.y, PosEditWheels.y, CamSpeed), Mathf.LerpAngle(CustomCam.transform.localEulerAngles.z, PosEditWheels.z, CamSpeed));
CamChild.transform.localPosition = new Vector3(0, 0, Mathf.Lerp(CamChild.transform.localPosition.z, PosEditWheels.w, CamSpeed));

			    		if (RoughlyEqual(CustomCam.transform.localEulerAngles.x, PosEditWheels.x) && RoughlyEqual(CustomCam.transform.localEulerAngles.y, PosEditWheels.y) && RoughlyEqual(CustomCam.transform.localEulerAngles.z, PosEditWheels.z) && RoughlyEqual(CamChild.transform.localPosition.z, PosEditWheels.w)) {
							EditWheels = false;
			  } 
			} if (EditGlass) {
				CamChild = CustomCam.transform.Find("Main Camera").gameObject;
				
				EditWheels = false;
				EditPaint = false;
				EditLicensePlate = false;
				EditCar = false;
		CustomCam.transform.localEulerAngles = new Vector3(Mathf.LerpAngle(CustomCam.transform.localEulerAngles.x, PosEditGlass.x, CamSpeed), Mathf.LerpAngle(CustomCam.transform.localEulerAngles.y, PosEditGlass.y, CamSpeed), Mathf.LerpAngle(CustomCam.transform.localEulerAngles.z, PosEditGlass.z, CamSpeed));
CamChild.transform.localPosition = new Vector3(0, 0, Mathf.Lerp(CamChild.transform.localPosition.z, PosEditGlass.w, CamSpeed));

			    		if (RoughlyEqual(CustomCam.transform.localEulerAngles.x, PosEditGlass.x) && RoughlyEqual(CustomCam.transform.localEulerAngles.y, PosEditGlass.y) && RoughlyEqual(CustomCam.transform.localEulerAngles.z, PosEditGlass.z) && RoughlyEqual(CamChild.transform.localPosition.z, PosEditGlass.w)) {
							EditGlass = false;
			  } 
			} if (EditLicensePlate) {
				CamChild = CustomCam.transform.Find("Main Camera").gameObject;
				EditWheels = false;
				EditPaint = false;
				EditGlass = false;
				EditCar = false;
		CustomCam.transform.localEulerAngles = new Vector3(Mathf.LerpAngle(CustomCam.transform.localEulerAngles.x, PosEditLicensePlate.x, CamSpeed), Mathf.LerpAngle(CustomCam.transform.localEulerAngles.y, PosEditLicensePlate.y, CamSpeed), Mathf.LerpAngle(CustomCam.transform.localEulerAngles.z, PosEditLicensePlate.z, CamSpeed));
CamChild.transform.localPosition = new Vector3(0, 0, Mathf.Lerp(CamChild.transform.localPosition.z, PosEditLicensePlate.w, CamSpeed));

			    		if (RoughlyEqual(CustomCam.transform.localEulerAngles.x, PosEditLicensePlate.x) && RoughlyEqual(CustomCam.transform.localEulerAngles.y, PosEditLicensePlate.y) && RoughlyEqual(CustomCam.transform.localEulerAngles.z, PosEditLicensePlate.z) && RoughlyEqual(CamChild.transform.localPosition.z, PosEditLicensePlate.w)){
							EditLicensePlate = false;
			  } 
			}
	}
	/// <summary>
	/// Hides every panel and the icon bar, then loads btncar1 to btncar6 into the six slots by
	/// name, so the next SetIcons pass with dir 0 starts from items 1 to 6 of whatever category it
	/// switches to.
	/// </summary>
	public void SetupMenus () {
		IconHolder.SetActive(false);
		PaintMenu.SetActive(false);
		WheelMenu.SetActive(false);
		NeonMenu.SetActive(false);
		LicensePlateMenu.SetActive(false);
		GlassMenu.SetActive(false);
		CarMenu.SetActive(false);
		SelectMenu.SetActive(false);
		SetIcons("", 0, "", true);
		for (int i = 1; i <= 6; i++) {
					GameObject Icon = (GameObject)base.GetType().GetField("Icon_" + i).GetValue(this);
            Icon.transform.Find("Background").GetComponent<UITexture>().mainTexture = (Texture2D)base.GetType().GetField("btncar" + i).GetValue(this);
		}
	}
	/// <summary>
	/// Always starts from SetupMenus, so afterwards only the named panel group is visible and the
	/// slots hold items 1 to 6. Each name then turns on its panel, sets the tab flags and an Edit
	/// flag for the camera, and relabels the slots with SetIcons dir 0. An unknown name leaves only
	/// the icon bar and Done button showing.
	/// </summary>
	public void ChangeMenu (string Name) {
		SetupMenus();
		// Menu on
		IconHolder.SetActive(true);
		DoneB.SetActive(true);
		if (Name == "PaintMenu") {
			PaintMenuActive = true;
			DecalMenuActive = false;
			PaintMenu.SetActive(true);
			PaintMenuActive = true;
			DecalMenuActive = false;
			EditPaint = true;
			SelectedBody_1.SetActive(true);
			SelectedBody = 1;
			SetIcons("btnpaint", 0, "btnpaint", false);
			Icon_Left.SetActive(true);
			Icon_Right.SetActive(true);
            } 
			// The decal tab sets no Edit flag, so the camera stays where the paint framing left
			// it.
			if (Name == "DecalMenu") {
							PaintMenuActive = false;
							DecalMenuActive = true;
							PaintMenu.SetActive(true);
							SetIcons("btndecail", 0, "btndecail", false);
							Icon_Left.SetActive(true);
							Icon_Right.SetActive(true);
			}
			if (Name == "WheelMenu") {
				WheelMenuActive = true;
				WheelColorMenuActive = false;
                WheelMenu.SetActive(true);
                EditWheels = true;
				SetIcons("btnwheel", 0, "btnwheel", false);
				Icon_Left.SetActive(true);
				Icon_Right.SetActive(true);
            }
			if (Name == "WheelColorMenu") {
				WheelMenuActive = false;
				WheelColorMenuActive = true;
                WheelMenu.SetActive(true);
                EditWheels = true;
				SetIcons("btnpaint", 0, "btnpaint", false);
				Icon_Left.SetActive(true);
				Icon_Right.SetActive(true);
            }
				// The lock or unlock objects and the input's enabled state follow
				// saves.CustomLicensePlate. The paging arrows and icon bar are hidden because
				// plates have no icons.
				if (Name == "LicensePlateMenu") {
					LicensePlateMenu.SetActive(true);
					EditLicensePlate = true;
					if (saves.CustomLicensePlate) {
						PlateUnlock.SetActive(true);
						PlateLock.SetActive(false);
							LicensePlateInput.GetComponent<UIInput>().enabled = true;
				} else {
					PlateUnlock.SetActive(false);
					PlateLock.SetActive(true);
					LicensePlateInput.GetComponent<UIInput>().enabled = false;
				}
					Icon_Left.SetActive(false);
					Icon_Right.SetActive(false);
					IconHolder.SetActive(false);
				}
				// Glass and neon share both panels and the same camera framing; only the flags and
				// the icon set differ.
				if (Name == "GlassMenu") {
					NeonMenu.SetActive(true);
					GlassMenu.SetActive(true);
					GlassMenuActive = true;
					NeonMenuActive = false;
					EditGlass = true;
					SetIcons("btnglass", 0, "btnglass", false);
					Icon_Left.SetActive(true);
					Icon_Right.SetActive(true);
				} if (Name == "NeonMenu") {
					NeonMenu.SetActive(true);
					GlassMenu.SetActive(true);
					GlassMenuActive = false;
					NeonMenuActive = true;
					EditGlass = true;
					SetIcons("btnneon", 0, "btnneon", false);
					Icon_Left.SetActive(true);
					Icon_Right.SetActive(true);
				}
			if (Name == "CarMenu") {
				CarMenu.SetActive(true);
                EditCar = true;
				SetIcons("btncar", 0, "btncar", false);
				Icon_Left.SetActive(true);
				Icon_Right.SetActive(true);
            }
			// Hides the Done button and icons and sets EditCar again, so the camera returns to the
			// car framing.
			if (Name == "SelectMenu") {
				DoneB.SetActive(false);
				IconHolder.SetActive(false);
                SelectMenu.SetActive(true);
                EditCar = true;
			}
	}
	/// <summary>
	/// Repaints the six slots for a category. With dir 1 or -1 every slot moves one item along;
	/// with dir 0 each slot keeps its number but switches to the menu prefix. Each slot reads its
	/// current number from its own texture name, and if slot 1 is already at the edge the loop
	/// stops before changing anything. Prefix plus number must name a public Texture2D field here.
	/// </summary>
	public void SetIcons (string menu, int dir, string prefix, bool Reset = false) {
		int i = 0;
		int IconNumber = 0;
		if (menu == "btnpaint" || menu == "btndecail" || menu == "btnneon" || menu == "btnwheel" || menu == "btnglass" || menu == "btncar" || (Reset && prefix != "" && prefix != " ")) {
					for (i = 1; i <= 6; i++) {
					int j = 0;
					GameObject Icon = (GameObject)base.GetType().GetField("Icon_" + i).GetValue(this);
					// The slot size is set per category before the texture changes: wheels 90 by
					// 90, neon 117 by 84, paint and decals 110 by 85, and cars and glass 137 by
					// 137.
					if (menu == "btnwheel"){
							Icon.transform.Find("Background").GetComponent<UITexture>().width = 90;
							Icon.transform.Find("Background").GetComponent<UITexture>().height = 90;
					} else if (menu == "btnneon") {
							Icon.transform.Find("Background").GetComponent<UITexture>().width = 117;
							Icon.transform.Find("Background").GetComponent<UITexture>().height = 84;
					} else if (menu == "btnpaint" || menu == "btndecail") {
							Icon.transform.Find("Background").GetComponent<UITexture>().width = 110;
							Icon.transform.Find("Background").GetComponent<UITexture>().height = 85;
					} else {
							Icon.transform.Find("Background").GetComponent<UITexture>().width = 137;
							Icon.transform.Find("Background").GetComponent<UITexture>().height = 137;
					}
						// Reset puts car icons 1 to 6 back into the slots.
						if (Reset) {
						Icon.transform.Find("Background").GetComponent<UITexture>().mainTexture = (Texture2D)base.GetType().GetField("btncar" + i).GetValue(this);
					} else {
						if (Icon.transform.Find("Background").GetComponent<UITexture>().mainTexture.name.Length > 1 && System.Int32.TryParse(Icon.transform.Find("Background").GetComponent<UITexture>().mainTexture.name.Substring(Icon.transform.Find("Background").GetComponent<UITexture>().mainTexture.name.Length - 2), out j)) {
									 IconNumber = j;
								} else {
	IconNumber = System.Int32.Parse(Icon.transform.Find("Background").GetComponent<UITexture>().mainTexture.name.Substring(Icon.transform.Find("Background").GetComponent<UITexture>().mainTexture.name.Length - 1));
}
						// Forward paging stops when slot 1 already shows Total - 5 or more,
						// meaning slot 6 holds the last item. With 14 wheels and slot 1 at 8, the
						// slots become 9 to 14; at 9 nothing moves. Panels are tested in this
						// order, so the car panel wins over the flag-based tabs.
						if (dir == 1) {
							if (CarMenu.activeSelf) {
								if (i == 1 && IconNumber >= (TotalCarAmmount - 5)) {
												break;
											}
							Icon.transform.Find("Background").GetComponent<UITexture>().mainTexture = (Texture2D)base.GetType().GetField(prefix + "" + (IconNumber + dir)).GetValue(this);
							}  else if (WheelMenu.activeSelf && WheelMenuActive) {
								if (i == 1 && IconNumber >= (TotalWheelAmmount - 5)) {
												break;
											}
							Icon.transform.Find("Background").GetComponent<UITexture>().mainTexture = (Texture2D)base.GetType().GetField(prefix + "" + (IconNumber + dir)).GetValue(this);
							}  else if (WheelMenu.activeSelf && WheelColorMenuActive) {
								if (i == 1 && IconNumber >= (TotalPaintAmmount - 5)) {
												break;
											}
							Icon.transform.Find("Background").GetComponent<UITexture>().mainTexture = (Texture2D)base.GetType().GetField(prefix + "" + (IconNumber + dir)).GetValue(this);
							} else if (PaintMenu.activeSelf && !DecalMenuActive) {
								if (i == 1 && IconNumber >= (TotalPaintAmmount - 5)) {
												break;
											}
							Icon.transform.Find("Background").GetComponent<UITexture>().mainTexture = (Texture2D)base.GetType().GetField(prefix + "" + (IconNumber + dir)).GetValue(this);
							} else if (PaintMenu.activeSelf && DecalMenuActive) {
								// With 6 or fewer decals the bound is Total - 4, one step further
								// than usual. With 6 decals slot 1 may move from 1 to 2, showing 2
								// to 7, which matches ChangeDecal's range ending at Total + 1.
								if (TotalDecalAmmount <= 6) {
									if (i == 1 && IconNumber >= (TotalDecalAmmount - 4)) {
												break;
											}
									} else {
									if (i == 1 && IconNumber >= (TotalDecalAmmount - 5)) {
												break;
											}
									}
							Icon.transform.Find("Background").GetComponent<UITexture>().mainTexture = (Texture2D)base.GetType().GetField(prefix + "" + (IconNumber + dir)).GetValue(this);
							} else if (GlassMenu.activeSelf && !NeonMenuActive) {
								if (i == 1 && IconNumber >= (TotalGlassAmmount - 5)) {
												break;
											}
							Icon.transform.Find("Background").GetComponent<UITexture>().mainTexture = (Texture2D)base.GetType().GetField(prefix + "" + (IconNumber + dir)).GetValue(this);
							} else if (GlassMenu.activeSelf && NeonMenuActive) {
								if (i == 1 && IconNumber >= (TotalNeonAmmount - 5)) {
												break;
											}
							Icon.transform.Find("Background").GetComponent<UITexture>().mainTexture = (Texture2D)base.GetType().GetField(prefix + "" + (IconNumber + dir)).GetValue(this);
							}
						} else if (dir == -1) {
							// Backward paging stops when slot 1 shows item 1; otherwise each slot
							// drops by one, so 3 to 8 becomes 2 to 7.
							if (i == 1 && IconNumber <= 1) {
												break;
											}
							Icon.transform.Find("Background").GetComponent<UITexture>().mainTexture = (Texture2D)base.GetType().GetField(prefix + "" + (IconNumber + dir)).GetValue(this);
						} else {
						// With dir 0 on the decal tab, slots 1 to 3 get decal 1 and slots 4 to 6
						// keep their numbers, so right after ChangeMenu they read 1, 1, 1, 4, 5,
						// 6. Every other tab keeps each slot's number and swaps only the prefix.
						if (PaintMenu.activeSelf && DecalMenuActive) {
							if (i > 3) {
							Icon.transform.Find("Background").GetComponent<UITexture>().mainTexture = (Texture2D)base.GetType().GetField(menu + "" + IconNumber).GetValue(this);
						} else {
							Icon.transform.Find("Background").GetComponent<UITexture>().mainTexture = (Texture2D)base.GetType().GetField(menu + "" + 1).GetValue(this);
						}
						} else {
							Icon.transform.Find("Background").GetComponent<UITexture>().mainTexture = (Texture2D)base.GetType().GetField(menu + "" + IconNumber).GetValue(this);
						}
						}
}
				// The badges are refreshed after each slot is updated, so a stop on slot 1 leaves
				// them as they were.
				CheckIcons();
		}
		}
	}
	/// <summary>
	/// Needs saves.Money of at least LicensePlateCost. On success it records the plate on the save
	/// for the current car, deducts the cost, saves, enables the input and refreshes CarCorrect and
	/// the money label. It then re-enters the plate menu so the lock objects are chosen again from
	/// saves.CustomLicensePlate, and checks achievements. Without enough money only NMM opens.
	/// </summary>
	public void UnlockLicensePlate () {
		if (saves.Money >= LicensePlateCost) {
						if (!saves.FirstSpend) {
							saves.FirstSpend = true;
						}
						BuySoundSource.PlayOneShot(BuySound);
						saves.UnlockItem("LicensePlate", 1, SelectedCar);
						saves.DecreaseMoney(LicensePlateCost);

						saves.save_on_android();
						PlateUnlock.SetActive(false);
						LicensePlateInput.GetComponent<UIInput>().enabled = true;
						CheckCorrect();
						GameObject MoneyLabel = GameObject.Find("MoneyLabel");
		MoneyLabel.GetComponent<UILabel>().text = saves.Money.ToString();
		PlateUnlock.SetActive(false);
		ChangeMenu("LicensePlateMenu");
		GameObject GoogleConnect = GameObject.Find("GoogleGamesManager");
							GoogleConnect.GetComponent<GoogleScript>().CheckAchievements();
        		} else {
        		NMM.SetActive(true);
        	}
	}
	/// <summary>
	/// The price is looked up as Car_Cost_ plus SelectedCar for both the check and the deduction.
	/// On success it shows the SpecialOffer panel, records the car on the save, deducts, saves, and
	/// refreshes badges, CarCorrect and the money label. It then sends an analytics event with the
	/// car body's name and checks achievements.
	/// </summary>
	public void UnlockCar () {
		if (saves.Money >= (int)base.GetType().GetField("Car_Cost_" + SelectedCar).GetValue(this)) {
		SpecialOffer.SetActive(true);
		if (!saves.FirstSpend) {
							saves.FirstSpend = true;
						}
						BuySoundSource.PlayOneShot(BuySound);
						saves.UnlockItem("Car", SelectedCar, SelectedCar);
						saves.DecreaseMoney((int)base.GetType().GetField("Car_Cost_" + SelectedCar).GetValue(this));

						saves.save_on_android();
						Icon_Unlock.SetActive(false);
						CheckIcons();
						CheckCorrect();
						GameObject MoneyLabel = GameObject.Find("MoneyLabel");
		MoneyLabel.GetComponent<UILabel>().text = saves.Money.ToString();
      		Analytics.gua.sendEventHit("Boughtcar", TempCar.GetComponent<CarUserControl> ().Body.name, null, -1);
						GameObject GoogleConnect = GameObject.Find("GoogleGamesManager");
							GoogleConnect.GetComponent<GoogleScript>().CheckAchievements();
        		} else {
        		NMM.SetActive(true);
        	}
	}
	/// <summary>
	/// Paint is recorded on the car's CarUserControl for its SelectedPaint. Deduction, saving and
	/// refreshes happen only when SelectedBody is 1, which ChangeMenu and the SelectedBody_1 button
	/// set.
	/// </summary>
	public void UnlockPaint () {
		if (saves.Money >= PaintCost) {
						if (!saves.FirstSpend) {
							saves.FirstSpend = true;
						}
						BuySoundSource.PlayOneShot(BuySound);
						if (SelectedBody == 1) {
						TempCar.GetComponent<CarUserControl>().UnlockItem("Paint", TempCar.GetComponent<CarUserControl>().SelectedPaint);
						saves.DecreaseMoney(PaintCost);

						saves.save_on_android();
						Icon_Unlock.SetActive(false);
						CheckIcons();
						CheckCorrect();
						GameObject MoneyLabel = GameObject.Find("MoneyLabel");
		MoneyLabel.GetComponent<UILabel>().text = saves.Money.ToString();
						}
						GameObject GoogleConnect = GameObject.Find("GoogleGamesManager");
							GoogleConnect.GetComponent<GoogleScript>().CheckAchievements();
        		} else {
        		NMM.SetActive(true);
        	}
	}
	/// <summary>
	/// Follows the shared unlock flow: cost check, then UnlockItem on the car's CarUserControl for
	/// its current selection, deduction, save, hiding the prompt, refreshing badges, CarCorrect and
	/// the money label, then achievements. Short of money, NMM opens.
	/// </summary>
	public void UnlockGlass () {
		if (saves.Money >= GlassCost) {
						if (!saves.FirstSpend) {
							saves.FirstSpend = true;
						}
						BuySoundSource.PlayOneShot(BuySound);
						TempCar.GetComponent<CarUserControl>().UnlockItem("Glass", TempCar.GetComponent<CarUserControl>().SelectedGlass);
						saves.DecreaseMoney(GlassCost);

						saves.save_on_android();
						Icon_Unlock.SetActive(false);
						CheckIcons();
						CheckCorrect();
						GameObject MoneyLabel = GameObject.Find("MoneyLabel");
		MoneyLabel.GetComponent<UILabel>().text = saves.Money.ToString();
		GameObject GoogleConnect = GameObject.Find("GoogleGamesManager");
							GoogleConnect.GetComponent<GoogleScript>().CheckAchievements();
        		} else {
        		NMM.SetActive(true);
        	}
	}
	/// <summary>
	/// Same flow as UnlockGlass, using NeonCost and the key Neon with the car's SelectedNeon.
	/// </summary>
	public void UnlockNeon () {
		if (saves.Money >= NeonCost) {
						if (!saves.FirstSpend) {
							saves.FirstSpend = true;
						}
						BuySoundSource.PlayOneShot(BuySound);
						TempCar.GetComponent<CarUserControl>().UnlockItem("Neon", TempCar.GetComponent<CarUserControl>().SelectedNeon);
						saves.DecreaseMoney(NeonCost);

						saves.save_on_android();
						Icon_Unlock.SetActive(false);
						CheckIcons();
						CheckCorrect();
						GameObject MoneyLabel = GameObject.Find("MoneyLabel");
		MoneyLabel.GetComponent<UILabel>().text = saves.Money.ToString();
		GameObject GoogleConnect = GameObject.Find("GoogleGamesManager");
							GoogleConnect.GetComponent<GoogleScript>().CheckAchievements();
        		} else {
        		NMM.SetActive(true);
        	}
	}
	/// <summary>
	/// Same flow as UnlockGlass, using DecalsCost and the key Decal with the car's SelectedDecals.
	/// </summary>
	public void UnlockDecal () {
		
      	if (saves.Money >= DecalsCost) {
						if (!saves.FirstSpend) {
							saves.FirstSpend = true;
						}
						BuySoundSource.PlayOneShot(BuySound);
						TempCar.GetComponent<CarUserControl>().UnlockItem("Decal", TempCar.GetComponent<CarUserControl>().SelectedDecals);
						saves.DecreaseMoney(DecalsCost);

						saves.save_on_android();
						Icon_Unlock.SetActive(false);
						CheckIcons();
						CheckCorrect();
						GameObject MoneyLabel = GameObject.Find("MoneyLabel");
		MoneyLabel.GetComponent<UILabel>().text = saves.Money.ToString();
		GameObject GoogleConnect = GameObject.Find("GoogleGamesManager");
							GoogleConnect.GetComponent<GoogleScript>().CheckAchievements();
        		} else {
        		NMM.SetActive(true);
        	}
	}
	/// <summary>
	/// Same flow as UnlockGlass, using WheelCost and the key Wheel with the car's SelectedWheels.
	/// </summary>
	public void UnlockWheel () {
		
      	if (saves.Money >= WheelCost) {
						if (!saves.FirstSpend) {
							saves.FirstSpend = true;
						}
						BuySoundSource.PlayOneShot(BuySound);
						TempCar.GetComponent<CarUserControl>().UnlockItem("Wheel", TempCar.GetComponent<CarUserControl>().SelectedWheels);
						saves.DecreaseMoney(WheelCost);

						saves.save_on_android();
						Icon_Unlock.SetActive(false);
						CheckIcons();
						CheckCorrect();
						GameObject MoneyLabel = GameObject.Find("MoneyLabel");
		MoneyLabel.GetComponent<UILabel>().text = saves.Money.ToString();
		GameObject GoogleConnect = GameObject.Find("GoogleGamesManager");
							GoogleConnect.GetComponent<GoogleScript>().CheckAchievements();
        		} else {
        		NMM.SetActive(true);
        	}
	}
	/// <summary>
	/// Same flow as UnlockGlass, using WheelColorCost and the key WheelsColor with the car's
	/// SelectedWheelsColor.
	/// </summary>
	public void UnlockWheelColor () {
		
      	if (saves.Money >= WheelColorCost) {
						if (!saves.FirstSpend) {
							saves.FirstSpend = true;
						}
						BuySoundSource.PlayOneShot(BuySound);
						TempCar.GetComponent<CarUserControl>().UnlockItem("WheelsColor", TempCar.GetComponent<CarUserControl>().SelectedWheelsColor);
						saves.DecreaseMoney(WheelColorCost);

						saves.save_on_android();
						Icon_Unlock.SetActive(false);
						CheckIcons();
						CheckCorrect();
						GameObject MoneyLabel = GameObject.Find("MoneyLabel");
		MoneyLabel.GetComponent<UILabel>().text = saves.Money.ToString();
		GameObject GoogleConnect = GameObject.Find("GoogleGamesManager");
							GoogleConnect.GetComponent<GoogleScript>().CheckAchievements();
        		} else {
        		NMM.SetActive(true);
        	}
	}
	/// <summary>
	/// The prompt is hidden before the car is rebuilt, and CheckCorrect then shows it again if
	/// anything on the new car is unowned.
	/// </summary>
	public void SetCar () {
		Icon_Unlock.SetActive(false);
		SearchCarParts();
			CheckCorrect();
	}
	/// <summary>
	/// Replaces the live car: the old TempCar is destroyed, and Car_N is loaded from a Resources
	/// folder and spawned at the origin. The prefab must contain LicensePlateFront/TXT and
	/// LicensePlateBack/TXT. If the plate menu is open, the input is enabled from
	/// saves.CustomLicensePlate.
	/// </summary>
	public void SearchCarParts () {
		if (TempCar != null) {
			Destroy(TempCar);
		}
        TempCar = (GameObject)Instantiate(Resources.Load("Cars/Car_" + SelectedCar, typeof(GameObject)));
        TempCar.transform.position = new Vector3(0, 0, 0);
        LicensePlateFront = TempCar.transform.FindChild("LicensePlateFront").transform.FindChild("TXT").gameObject;
        LicensePlateBack = TempCar.transform.FindChild("LicensePlateBack").transform.FindChild("TXT").gameObject;
        TempCar.SetActive(true);
		if (LicensePlateMenu.activeSelf) {
			if (saves.CustomLicensePlate) {
						PlateUnlock.SetActive(false);
						LicensePlateInput.GetComponent<UIInput>().enabled = true;
			} else {
				LicensePlateInput.GetComponent<UIInput>().enabled = false;
			}
		}
	}
	/// <summary>
	/// Wraps numbers that fall out of range: 0 becomes TotalCarAmmount and TotalCarAmmount + 1
	/// becomes 1. The save gets the new number and the plate text before the car is rebuilt. An
	/// unowned car stays on screen until it is bought or reverted.
	/// </summary>
	public void StartChangingCar (int num) {
						SelectedCar = num;
						if (SelectedCar > TotalCarAmmount) {
							SelectedCar = 1;
						}
						if (SelectedCar < 1) {
							SelectedCar = TotalCarAmmount;
						}
						saves.SelectedCar = SelectedCar;
						saves.LicensePlate = LicensePlateInput.GetComponent<UIInput>().value;
						ChangeCar();
						CheckCorrect();
						CheckIcons();
	}
	/// <summary>
	/// If wheel num is unowned, shows the unlock prompt with WheelCost. It then stores num clamped
	/// to 1..TotalWheelAmmount, applies it with SetCarCustomization and refreshes. The ownership
	/// lookup uses num as given, so num must already be in range; the arrow formulas in Update only
	/// produce 1..Total.
	/// </summary>
	public void ChangeWheel (int num) {
		if (!((bool)TempCar.GetComponent<CarUserControl>().GetType().GetField("Bought_Wheels_" + num).GetValue(TempCar.GetComponent<CarUserControl>()))) {
      		Icon_Unlock.SetActive(true);
      		Icon_Unlock.transform.Find("CostLabel").GetComponent<UILabel>().text = WheelCost.ToString();
        		} else {
        			Icon_Unlock.SetActive(false);
        	}
						TempCar.GetComponent<CarUserControl>().SelectedWheels = num;
						if (TempCar.GetComponent<CarUserControl>().SelectedWheels > TotalWheelAmmount) {
						TempCar.GetComponent<CarUserControl>().SelectedWheels = 1;
					  }
					  if (TempCar.GetComponent<CarUserControl>().SelectedWheels < 1) {
					  	TempCar.GetComponent<CarUserControl>().SelectedWheels = TotalWheelAmmount;
					}
					TempCar.GetComponent<CarUserControl>().SetCarCustomization();
					CheckCorrect();
					CheckIcons();
	}
	/// <summary>
	/// Works like ChangeWheel for paint, except the selection is stored before the ownership check;
	/// the check still uses num.
	/// </summary>
	public void ChangePaint (int num) {
								TempCar.GetComponent<CarUserControl>().SelectedPaint = num;
								if (!((bool)TempCar.GetComponent<CarUserControl>().GetType().GetField("Bought_Paint_" + num).GetValue(TempCar.GetComponent<CarUserControl>()))) {
      		Icon_Unlock.SetActive(true);
      		Icon_Unlock.transform.Find("CostLabel").GetComponent<UILabel>().text = PaintCost.ToString();
        		} else {
        			Icon_Unlock.SetActive(false);
        	}
									if (TempCar.GetComponent<CarUserControl>().SelectedPaint > TotalPaintAmmount) {
						TempCar.GetComponent<CarUserControl>().SelectedPaint = 1;
					  }
					  if (TempCar.GetComponent<CarUserControl>().SelectedPaint < 1) {
					  	TempCar.GetComponent<CarUserControl>().SelectedPaint = TotalPaintAmmount;
					}
					TempCar.GetComponent<CarUserControl>().SetCarCustomization();
					CheckCorrect();
					CheckIcons();
	}
	/// <summary>
	/// Clamps to TotalPaintAmmount because wheel colors share the paint count.
	/// </summary>
	public void ChangeWheelColor (int num) {
		if (!((bool)TempCar.GetComponent<CarUserControl>().GetType().GetField("Bought_WheelsColor_" + num).GetValue(TempCar.GetComponent<CarUserControl>()))) {
      		Icon_Unlock.SetActive(true);
      		Icon_Unlock.transform.Find("CostLabel").GetComponent<UILabel>().text = WheelColorCost.ToString();
        		} else {
        			Icon_Unlock.SetActive(false);
        	}
						TempCar.GetComponent<CarUserControl>().SelectedWheelsColor = num;
									if (TempCar.GetComponent<CarUserControl>().SelectedWheelsColor > TotalPaintAmmount) {
						TempCar.GetComponent<CarUserControl>().SelectedWheelsColor = 1;
					  }
					  if (TempCar.GetComponent<CarUserControl>().SelectedWheelsColor < 1) {
					  	TempCar.GetComponent<CarUserControl>().SelectedWheelsColor = TotalPaintAmmount;
					}
					TempCar.GetComponent<CarUserControl>().SetCarCustomization();
					CheckCorrect();
					CheckIcons();
	}
	/// <summary>
	/// Same pattern as ChangeWheel, using the Bought_Glass_N fields, GlassCost and
	/// TotalGlassAmmount.
	/// </summary>
	public void ChangeGlass (int num) {
		if (!((bool)TempCar.GetComponent<CarUserControl>().GetType().GetField("Bought_Glass_" + num).GetValue(TempCar.GetComponent<CarUserControl>()))) {
      		Icon_Unlock.SetActive(true);
      		Icon_Unlock.transform.Find("CostLabel").GetComponent<UILabel>().text = GlassCost.ToString();
        		} else {
        			Icon_Unlock.SetActive(false);
        	}
						TempCar.GetComponent<CarUserControl>().SelectedGlass = num;
									if (TempCar.GetComponent<CarUserControl>().SelectedGlass > TotalGlassAmmount) {
						TempCar.GetComponent<CarUserControl>().SelectedGlass = 1;
					  }
					  if (TempCar.GetComponent<CarUserControl>().SelectedGlass < 1) {
					  	TempCar.GetComponent<CarUserControl>().SelectedGlass = TotalGlassAmmount;
					}
					TempCar.GetComponent<CarUserControl>().SetCarCustomization();
					CheckCorrect();
					CheckIcons();
	}
	/// <summary>
	/// Same pattern as ChangeWheel, using the Bought_Neon_N fields, NeonCost and TotalNeonAmmount.
	/// </summary>
	public void ChangeNeon (int num) {
		if (!((bool)TempCar.GetComponent<CarUserControl>().GetType().GetField("Bought_Neon_" + num).GetValue(TempCar.GetComponent<CarUserControl>()))) {
      		Icon_Unlock.SetActive(true);
      		Icon_Unlock.transform.Find("CostLabel").GetComponent<UILabel>().text = NeonCost.ToString();
        		} else {
        			Icon_Unlock.SetActive(false);
        	}
						TempCar.GetComponent<CarUserControl>().SelectedNeon = num;
									if (TempCar.GetComponent<CarUserControl>().SelectedNeon > TotalNeonAmmount) {
						TempCar.GetComponent<CarUserControl>().SelectedNeon = 1;
					  }
					  if (TempCar.GetComponent<CarUserControl>().SelectedNeon < 1) {
					  	TempCar.GetComponent<CarUserControl>().SelectedNeon = TotalNeonAmmount;
					}
					TempCar.GetComponent<CarUserControl>().SetCarCustomization();
					CheckCorrect();
					CheckIcons();
	}
	/// <summary>
	/// Accepts decals 1 to TotalDecalAmmount + 1. With 6 decals, LastDecal is 7, so num 8 wraps to
	/// 1 and num 0 to 7. The arrows in Update reach only 1..TotalDecalAmmount; the extra number
	/// comes from the icon slots.
	/// </summary>
	public void ChangeDecal (int num) {
		int LastDecal = TotalDecalAmmount;
		LastDecal++;
		if (!((bool)TempCar.GetComponent<CarUserControl>().GetType().GetField("Bought_Decals_" + num).GetValue(TempCar.GetComponent<CarUserControl>()))) {
      		Icon_Unlock.SetActive(true);
      		Icon_Unlock.transform.Find("CostLabel").GetComponent<UILabel>().text = DecalsCost.ToString();
        		} else {
        			Icon_Unlock.SetActive(false);
		}
						TempCar.GetComponent<CarUserControl>().SelectedDecals = num;
							 Debug.Log(num);
							 Debug.Log(LastDecal);
									if (TempCar.GetComponent<CarUserControl>().SelectedDecals > LastDecal) {
						TempCar.GetComponent<CarUserControl>().SelectedDecals = 1;
					  }
					  if (TempCar.GetComponent<CarUserControl>().SelectedDecals < 1) {
					  	TempCar.GetComponent<CarUserControl>().SelectedDecals = LastDecal;
					}
					TempCar.GetComponent<CarUserControl>().SetCarCustomization();
					CheckCorrect();
					CheckIcons();
	}
	/// <summary>
	/// Rebuilds the car for SelectedCar, hides the prompt and writes the number and plate text to
	/// the save. It does not recompute CarCorrect, so callers follow it with CheckCorrect and
	/// CheckIcons.
	/// </summary>
	public void ChangeCar () {
		SearchCarParts();
		ResetVars();
        saves.SelectedCar = SelectedCar;
				saves.LicensePlate = LicensePlateInput.GetComponent<UIInput>().value;
	}
	/// <summary>
	/// For each slot, parses the item number from the texture name and shows the slot's Locked
	/// child when the matching ownership flag is false. Cars read Bought_Car_N on the save and
	/// every other tab reads the live car's fields. With no category panel active, as on
	/// SelectMenu, the badges are left alone.
	/// </summary>
	public void CheckIcons () {
		int FoundVar = 0;
		int IconNumber = 0;
					for (int i = 1; i <= 6; i++) {
					GameObject Icon = (GameObject)base.GetType().GetField("Icon_" + i).GetValue(this);
						if (Icon.transform.Find("Background").GetComponent<UITexture>().mainTexture.name.Length > 1 && System.Int32.TryParse(Icon.transform.Find("Background").GetComponent<UITexture>().mainTexture.name.Substring(Icon.transform.Find("Background").GetComponent<UITexture>().mainTexture.name.Length - 2), out FoundVar)) {
									 IconNumber = FoundVar;
								} else {
	IconNumber = System.Int32.Parse(Icon.transform.Find("Background").GetComponent<UITexture>().mainTexture.name.Substring(Icon.transform.Find("Background").GetComponent<UITexture>().mainTexture.name.Length - 1));
}
					Debug.Log(Icon.transform.Find("Background").GetComponent<UITexture>().mainTexture.name);
					if (PaintMenu.activeSelf && PaintMenuActive) {
							if ((bool)TempCar.GetComponent<CarUserControl>().GetType().GetField("Bought_Paint_" + IconNumber).GetValue(TempCar.GetComponent<CarUserControl>())) {
							Icon.transform.Find("Locked").gameObject.SetActive(false);
						} else {
							Icon.transform.Find("Locked").gameObject.SetActive(true);
						}
					} else if (PaintMenu.activeSelf && DecalMenuActive) {
						Debug.Log(IconNumber);
							if ((bool)TempCar.GetComponent<CarUserControl>().GetType().GetField("Bought_Decals_" + IconNumber).GetValue(TempCar.GetComponent<CarUserControl>())) {
							Icon.transform.Find("Locked").gameObject.SetActive(false);
						} else {
							Icon.transform.Find("Locked").gameObject.SetActive(true);
						}
					} else if (CarMenu.activeSelf) {
							if ((bool)saves.GetType().GetField("Bought_Car_" + IconNumber).GetValue(saves)) {
							Icon.transform.Find("Locked").gameObject.SetActive(false);
						} else {
							Icon.transform.Find("Locked").gameObject.SetActive(true);
						}
					} else if (WheelMenu.activeSelf && WheelMenuActive) {
							if ((bool)TempCar.GetComponent<CarUserControl>().GetType().GetField("Bought_Wheels_" + IconNumber).GetValue(TempCar.GetComponent<CarUserControl>())) {
							Icon.transform.Find("Locked").gameObject.SetActive(false);
						} else {
							Icon.transform.Find("Locked").gameObject.SetActive(true);
						}
					} else if (WheelMenu.activeSelf && WheelColorMenuActive) {
							if ((bool)TempCar.GetComponent<CarUserControl>().GetType().GetField("Bought_WheelsColor_" + IconNumber).GetValue(TempCar.GetComponent<CarUserControl>())) {
							Icon.transform.Find("Locked").gameObject.SetActive(false);
						} else {
							Icon.transform.Find("Locked").gameObject.SetActive(true);
						}
					} else if (GlassMenu.activeSelf && GlassMenuActive) {
							if ((bool)TempCar.GetComponent<CarUserControl>().GetType().GetField("Bought_Glass_" + IconNumber).GetValue(TempCar.GetComponent<CarUserControl>())) {
							Icon.transform.Find("Locked").gameObject.SetActive(false);
						} else {
							Icon.transform.Find("Locked").gameObject.SetActive(true);
						}
					} else if (GlassMenu.activeSelf && NeonMenuActive) {
							if ((bool)TempCar.GetComponent<CarUserControl>().GetType().GetField("Bought_Neon_" + IconNumber).GetValue(TempCar.GetComponent<CarUserControl>())) {
							Icon.transform.Find("Locked").gameObject.SetActive(false);
						} else {
							Icon.transform.Find("Locked").gameObject.SetActive(true);
						}
					}
				}
	}
	/// <summary>
	/// Reads the ownership flag for the car and for each part the live car selects, and copies
	/// every owned selection into its Original* field so later reverts go back to the last owned
	/// choice. CarCorrect is true only when all are owned; the plate flag is fixed at true. When it
	/// is false the prompt shows the car price only if the car is the unowned item; otherwise the
	/// label keeps the price set by the last Change* call.
	/// </summary>
	public void CheckCorrect () {
		bool IsCarUnlocked = (bool)saves.GetType().GetField("Bought_Car_" + SelectedCar).GetValue(saves);
						bool IsWheelUnlocked = (bool)TempCar.GetComponent<CarUserControl>().GetType().GetField("Bought_Wheels_" + TempCar.GetComponent<CarUserControl>().SelectedWheels).GetValue(TempCar.GetComponent<CarUserControl>());
						bool IsPaintUnlocked = (bool)TempCar.GetComponent<CarUserControl>().GetType().GetField("Bought_Paint_" + TempCar.GetComponent<CarUserControl>().SelectedPaint).GetValue(TempCar.GetComponent<CarUserControl>());
						bool IsWheelColorUnlocked = (bool)TempCar.GetComponent<CarUserControl>().GetType().GetField("Bought_WheelsColor_" + TempCar.GetComponent<CarUserControl>().SelectedWheelsColor).GetValue(TempCar.GetComponent<CarUserControl>());
						bool IsGlassUnlocked = (bool)TempCar.GetComponent<CarUserControl>().GetType().GetField("Bought_Glass_" + TempCar.GetComponent<CarUserControl>().SelectedGlass).GetValue(TempCar.GetComponent<CarUserControl>());
						bool IsDecalUnlocked = (bool)TempCar.GetComponent<CarUserControl>().GetType().GetField("Bought_Decals_" + TempCar.GetComponent<CarUserControl>().SelectedDecals).GetValue(TempCar.GetComponent<CarUserControl>());
						bool IsNeonUnlocked = (bool)TempCar.GetComponent<CarUserControl>().GetType().GetField("Bought_Neon_" + TempCar.GetComponent<CarUserControl>().SelectedNeon).GetValue(TempCar.GetComponent<CarUserControl>());
						bool IsLicensePlateUnlocked = true;
						Debug.Log(IsCarUnlocked + " | " + IsWheelUnlocked + " | " + IsPaintUnlocked + " | " + IsWheelColorUnlocked + " | " + IsGlassUnlocked + " | " + IsDecalUnlocked + " | " + IsNeonUnlocked + " | " + IsLicensePlateUnlocked);
						if (IsCarUnlocked) {
							OriginalSelectedCar = SelectedCar;
						}
						if (IsWheelUnlocked) {
							TempCar.GetComponent<CarUserControl>().OriginalSelectedWheels = TempCar.GetComponent<CarUserControl>().SelectedWheels;
						}
						if (IsPaintUnlocked) {
							TempCar.GetComponent<CarUserControl>().OriginalSelectedPaint = TempCar.GetComponent<CarUserControl>().SelectedPaint;
						}
						if (IsWheelColorUnlocked) {
							TempCar.GetComponent<CarUserControl>().OriginalSelectedWheelsColor = TempCar.GetComponent<CarUserControl>().SelectedWheelsColor;
						}
						if (IsGlassUnlocked) {
							TempCar.GetComponent<CarUserControl>().OriginalSelectedGlass = TempCar.GetComponent<CarUserControl>().SelectedGlass;
						}
						if (IsDecalUnlocked) {
							TempCar.GetComponent<CarUserControl>().OriginalSelectedDecals = TempCar.GetComponent<CarUserControl>().SelectedDecals;
						}
						if (IsNeonUnlocked) {
							TempCar.GetComponent<CarUserControl>().OriginalSelectedNeon = TempCar.GetComponent<CarUserControl>().SelectedNeon;
						}
						if (IsCarUnlocked && IsWheelUnlocked && IsPaintUnlocked && IsWheelColorUnlocked && IsGlassUnlocked && IsDecalUnlocked && IsNeonUnlocked && IsLicensePlateUnlocked) {
							CarCorrect = true;
						} else {
							CarCorrect = false;
						}
						if (!CarCorrect) {
						Icon_Unlock.SetActive(true);
						if (!IsCarUnlocked) {
				Icon_Unlock.transform.Find("CostLabel").GetComponent<UILabel>().text = ((int)this.GetType().GetField("Car_Cost_" + SelectedCar).GetValue(this)).ToString();
						}
        		} else {
        			Icon_Unlock.SetActive(false);
		}
		// The plate input's enabled state is kept in step with saves.CustomLicensePlate while the
		// plate menu is open.
		if (LicensePlateMenu.activeSelf) {
			if (!saves.CustomLicensePlate) {
				LicensePlateInput.GetComponent<UIInput>().enabled = false;
			} else {
				LicensePlateInput.GetComponent<UIInput>().enabled = true;
			}
		}
	}
	/// <summary>
	/// Uses a strict gap under 1 for both degrees and distance: 24.2 against 25 passes, but 24
	/// against 25 does not.
	/// </summary>
	bool RoughlyEqual(float a, float b) {
    float epsilon = 1f;
    return Mathf.Abs(a - b) < epsilon;
}
/// <summary>
/// Coroutine that loads the named scene additively, keeping the current one, and logs once the
/// async operation has finished.
/// </summary>
IEnumerator LoadingLevel (string Name) {
		AsyncOperation async = Application.LoadLevelAdditiveAsync(Name);
		yield return async;
		Debug.Log("Loading complete");
	}
}
