/*
 * Holds the game-wide settings on a persistent object named GAME_SETTINGS. Designers fill the
 * nested serializable groups in the inspector. On Awake those values are flattened into hidden
 * public fields, which other scripts read through GetComponent<Main>(). The chosen game mode is
 * also written to PlayerPrefs under the key "GameMode". SetAllVariables must run before
 * SetGameModePref, because the latter reads the mode flags the former fills. The object survives
 * scene loads, and any other object carrying this component is destroyed.
 */
using System;
using UnityEngine;

public class Main : MonoBehaviour
{
	/// <summary>
	/// Awake runs before Start for objects in the loaded scene, so other scripts' Start methods
	/// find the flat fields already filled.
	/// </summary>
	private void Awake()
	{
		// Only the object that GameObject.Find returns for the name GAME_SETTINGS is kept. Any
		// other object with this component, including one named differently, is destroyed, so a
		// copy loaded with a later scene does not duplicate the settings.
		if (GameObject.Find("GAME_SETTINGS") != base.gameObject)
		{
			// Destroy is deferred to the end of the frame, so the rest of Awake still runs on this
			// object, including its PlayerPrefs write.
			UnityEngine.Object.Destroy(base.gameObject);
		}
		// Keeps the settings object alive across scene loads so later scenes can find it by name.
		UnityEngine.Object.DontDestroyOnLoad(base.transform.gameObject);
		// Must precede SetGameModePref, which reads the mode flags this call fills.
		this.SetAllVariables();
		this.SetGameModePref();
	}

	/// <summary>
	/// The three checks are independent rather than else-if, so when several flags are ticked the
	/// later one wins. With Parking and CollectAndParking both true, "GameMode_CollectAndParking"
	/// is stored. When no flag is ticked, the key keeps whatever value PlayerPrefs already held.
	/// </summary>
	private void SetGameModePref()
	{
		if (this.GameMode_Parking)
		{
			PlayerPrefs.SetString("GameMode", "GameMode_Parking");
		}
		if (this.GameMode_ParkMultiple)
		{
			PlayerPrefs.SetString("GameMode", "GameMode_ParkMultiple");
		}
		if (this.GameMode_CollectAndParking)
		{
			PlayerPrefs.SetString("GameMode", "GameMode_CollectAndParking");
		}
	}

	/// <summary>
	/// Copies each inspector group into the flat fields, overwriting their initializers. Only
	/// GameMode_Parking selects the ParkMode group. ParkMultiple, CollectAndParking or no mode at
	/// all take the ParkMultiple values, so with the defaults TimesToPark becomes 1 in Parking mode
	/// and 2 otherwise.
	/// </summary>
	private void SetAllVariables()
	{
		this.GameMode_Parking = this.GameModes.GameMode_Parking;
		this.GameMode_CollectAndParking = this.GameModes.GameMode_CollectAndParking;
		this.GameMode_ParkMultiple = this.GameModes.GameMode_ParkMultiple;
		this.HealthBar = this.AdditionalSettings.HealthBar;
		this.HealthAmmount = this.AdditionalSettings.HealthAmmount;
		this.DamageToScoreMultiplier = this.AdditionalSettings.DamageToScoreMultiplier;
		this.ChangeFieldOfViewSwitch = this.AdditionalSettings.ChangeFieldOfViewSwitch;
		if (this.GameMode_Parking)
		{
			this.ChangeItemWhenParked = this.ParkingMode.ChangeItemWhenParked;
			this.MakeSpotsVisible = this.ParkingMode.MakeSpotsVisible;
			this.TimesToPark = this.ParkingMode.TimesToPark;
		}
		else
		{
			this.ChangeItemWhenParked = this.ParkingMultiple.ChangeItemWhenParked;
			this.MakeSpotsVisible = this.ParkingMultiple.MakeSpotsVisible;
			this.TimesToPark = this.ParkingMultiple.TimesToPark;
		}
		// Identifiers are copied verbatim in declaration order: the four leaderboards go to LB_1
		// through LB_4, then achievements run from FinArea1 as ACH_1 to Crash1000 as ACH_46. Empty
		// entries stay empty.
		this.LB_1 = this.GoogleServiceSettings.Leaderboard_1;
		this.LB_2 = this.GoogleServiceSettings.Leaderboard_2;
		this.LB_3 = this.GoogleServiceSettings.Leaderboard_3;
		this.LB_4 = this.GoogleServiceSettings.Leaderboard_4;
		this.ACH_1 = this.GoogleServiceSettings.FinArea1;
		this.ACH_2 = this.GoogleServiceSettings.FinArea2;
		this.ACH_3 = this.GoogleServiceSettings.FinArea3;
		this.ACH_4 = this.GoogleServiceSettings.FinArea4;
		this.ACH_5 = this.GoogleServiceSettings.Stars50;
		this.ACH_6 = this.GoogleServiceSettings.Stars100;
		this.ACH_7 = this.GoogleServiceSettings.Stars150;
		this.ACH_8 = this.GoogleServiceSettings.Stars200;
		this.ACH_9 = this.GoogleServiceSettings.StarsAll;
		this.ACH_10 = this.GoogleServiceSettings.Earn10k;
		this.ACH_11 = this.GoogleServiceSettings.Earn20k;
		this.ACH_12 = this.GoogleServiceSettings.Earn40k;
		this.ACH_13 = this.GoogleServiceSettings.Earn60k;
		this.ACH_14 = this.GoogleServiceSettings.Earn80k;
		this.ACH_15 = this.GoogleServiceSettings.Earn100k;
		this.ACH_16 = this.GoogleServiceSettings.FinAllAreas;
		this.ACH_17 = this.GoogleServiceSettings.BuyAllCars;
		this.ACH_18 = this.GoogleServiceSettings.BuyAllPaint;
		this.ACH_19 = this.GoogleServiceSettings.BuyAllDecals;
		this.ACH_20 = this.GoogleServiceSettings.BuyAllGlass;
		this.ACH_21 = this.GoogleServiceSettings.BuyLicensePlate;
		this.ACH_22 = this.GoogleServiceSettings.FinTutorial;
		this.ACH_23 = this.GoogleServiceSettings.FirstPlay;
		this.ACH_24 = this.GoogleServiceSettings.SpendFirstMoney;
		this.ACH_25 = this.GoogleServiceSettings.Play10LVL;
		this.ACH_26 = this.GoogleServiceSettings.Play20LVL;
		this.ACH_27 = this.GoogleServiceSettings.Play40LVL;
		this.ACH_28 = this.GoogleServiceSettings.Play80LVL;
		this.ACH_29 = this.GoogleServiceSettings.FlashBack3;
		this.ACH_30 = this.GoogleServiceSettings.FlashBack6;
		this.ACH_31 = this.GoogleServiceSettings.FlashBack9;
		this.ACH_32 = this.GoogleServiceSettings.FlashBack12;
		this.ACH_33 = this.GoogleServiceSettings.SkipLevel3;
		this.ACH_34 = this.GoogleServiceSettings.SkipLevel6;
		this.ACH_35 = this.GoogleServiceSettings.SkipLevel9;
		this.ACH_36 = this.GoogleServiceSettings.SkipLevel12;
		this.ACH_37 = this.GoogleServiceSettings.Crash1;
		this.ACH_38 = this.GoogleServiceSettings.Crash5;
		this.ACH_39 = this.GoogleServiceSettings.Crash10;
		this.ACH_40 = this.GoogleServiceSettings.Crash20;
		this.ACH_41 = this.GoogleServiceSettings.Crash50;
		this.ACH_42 = this.GoogleServiceSettings.Crash100;
		this.ACH_43 = this.GoogleServiceSettings.Crash200;
		this.ACH_44 = this.GoogleServiceSettings.Crash400;
		this.ACH_45 = this.GoogleServiceSettings.Crash800;
		this.ACH_46 = this.GoogleServiceSettings.Crash1000;
	}

	/// <summary>
	/// The flat fields are hidden from the inspector because their values come from the groups
	/// below during Awake. The initializers only hold until SetAllVariables runs.
	/// </summary>
	[HideInInspector]
	public int HealthAmmount = 100;

	[HideInInspector]
	public bool GameMode_Parking;

	[HideInInspector]
	public bool GameMode_ParkMultiple;

	[HideInInspector]
	public bool GameMode_CollectAndParking;

	[HideInInspector]
	public bool HealthBar;

	[HideInInspector]
	public bool ChangeItemWhenParked;

	[HideInInspector]
	public bool MakeSpotsVisible;

	[HideInInspector]
	public bool ChangeFieldOfViewSwitch;

	/// <summary>
	/// Inspector-edited groups are private but serialized, so their values load with the scene and
	/// are the only source for the flat fields.
	/// </summary>
	[SerializeField]
	private Main.GModes GameModes;

	[SerializeField]
	private Main.ParkMode ParkingMode;

	[SerializeField]
	private Main.ParkMultiple ParkingMultiple;

	[SerializeField]
	private Main.AdditionalSet AdditionalSettings;

	[SerializeField]
	private Main.GoogleServicesSet GoogleServiceSettings;

	/// <summary>
	/// Times the car must park per level, taken from ParkMode or ParkMultiple depending on
	/// GameMode_Parking.
	/// </summary>
	[HideInInspector]
	public int TimesToPark = 2;

	[HideInInspector]
	public float DamageToScoreMultiplier = 1f;

	/// <summary>
	/// Leaderboard identifiers, filled from GoogleServicesSet.Leaderboard_1 through Leaderboard_4.
	/// </summary>
	[HideInInspector]
	public string LB_1 = string.Empty;

	[HideInInspector]
	public string LB_2 = string.Empty;

	[HideInInspector]
	public string LB_3 = string.Empty;

	[HideInInspector]
	public string LB_4 = string.Empty;

	/// <summary>
	/// Achievement identifiers. SetAllVariables gives the GoogleServicesSet field behind each
	/// number.
	/// </summary>
	[HideInInspector]
	public string ACH_1 = string.Empty;

	[HideInInspector]
	public string ACH_2 = string.Empty;

	[HideInInspector]
	public string ACH_3 = string.Empty;

	[HideInInspector]
	public string ACH_4 = string.Empty;

	[HideInInspector]
	public string ACH_5 = string.Empty;

	[HideInInspector]
	public string ACH_6 = string.Empty;

	[HideInInspector]
	public string ACH_7 = string.Empty;

	[HideInInspector]
	public string ACH_8 = string.Empty;

	[HideInInspector]
	public string ACH_9 = string.Empty;

	[HideInInspector]
	public string ACH_10 = string.Empty;

	[HideInInspector]
	public string ACH_11 = string.Empty;

	[HideInInspector]
	public string ACH_12 = string.Empty;

	[HideInInspector]
	public string ACH_13 = string.Empty;

	[HideInInspector]
	public string ACH_14 = string.Empty;

	[HideInInspector]
	public string ACH_15 = string.Empty;

	[HideInInspector]
	public string ACH_16 = string.Empty;

	[HideInInspector]
	public string ACH_17 = string.Empty;

	[HideInInspector]
	public string ACH_18 = string.Empty;

	[HideInInspector]
	public string ACH_19 = string.Empty;

	[HideInInspector]
	public string ACH_20 = string.Empty;

	[HideInInspector]
	public string ACH_21 = string.Empty;

	[HideInInspector]
	public string ACH_22 = string.Empty;

	[HideInInspector]
	public string ACH_23 = string.Empty;

	[HideInInspector]
	public string ACH_24 = string.Empty;

	[HideInInspector]
	public string ACH_25 = string.Empty;

	[HideInInspector]
	public string ACH_26 = string.Empty;

	[HideInInspector]
	public string ACH_27 = string.Empty;

	[HideInInspector]
	public string ACH_28 = string.Empty;

	[HideInInspector]
	public string ACH_29 = string.Empty;

	[HideInInspector]
	public string ACH_30 = string.Empty;

	[HideInInspector]
	public string ACH_31 = string.Empty;

	[HideInInspector]
	public string ACH_32 = string.Empty;

	[HideInInspector]
	public string ACH_33 = string.Empty;

	[HideInInspector]
	public string ACH_34 = string.Empty;

	[HideInInspector]
	public string ACH_35 = string.Empty;

	[HideInInspector]
	public string ACH_36 = string.Empty;

	[HideInInspector]
	public string ACH_37 = string.Empty;

	[HideInInspector]
	public string ACH_38 = string.Empty;

	[HideInInspector]
	public string ACH_39 = string.Empty;

	[HideInInspector]
	public string ACH_40 = string.Empty;

	[HideInInspector]
	public string ACH_41 = string.Empty;

	[HideInInspector]
	public string ACH_42 = string.Empty;

	[HideInInspector]
	public string ACH_43 = string.Empty;

	[HideInInspector]
	public string ACH_44 = string.Empty;

	[HideInInspector]
	public string ACH_45 = string.Empty;

	[HideInInspector]
	public string ACH_46 = string.Empty;

	/// <summary>
	/// Mode checkboxes. More than one may be ticked; SetGameModePref and SetAllVariables each
	/// settle the precedence in their own way.
	/// </summary>
	[Serializable]
	public class GModes
	{
		public bool GameMode_Parking;

		public bool GameMode_ParkMultiple;

		public bool GameMode_CollectAndParking;

		public string _1 = "Choose 1 Game Mode";
	}

	/// <summary>
	/// Copied field for field into the flat fields of the same names.
	/// </summary>
	[Serializable]
	public class AdditionalSet
	{
		public bool HealthBar;

		public bool ChangeFieldOfViewSwitch;

		public int HealthAmmount = 100;

		public float DamageToScoreMultiplier = 1f;
	}

	/// <summary>
	/// TimesToPark is hidden in the inspector, so Parking mode uses its serialized value, 1 by
	/// default.
	/// </summary>
	[Serializable]
	public class ParkMode
	{
		public bool ChangeItemWhenParked;

		public bool MakeSpotsVisible;

		public string _1 = "An object changes when you have parked";

		public string _2 = "---MakeAllParkingSpotsVisible---";

		[HideInInspector]
		public int TimesToPark = 1;
	}

	/// <summary>
	/// Used whenever GameMode_Parking is false. TimesToPark can be edited here and defaults to 2.
	/// </summary>
	[Serializable]
	public class ParkMultiple
	{
		public bool ChangeItemWhenParked;

		public bool MakeSpotsVisible;

		public string _1 = "An object changes when you have parked";

		public string _2 = "---MakeAllParkingSpotsVisible---";

		public string _3 = "---Times you have to park---";

		public int TimesToPark = 2;
	}

	/// <summary>
	/// Identifier strings entered in the inspector. Each defaults to empty and is copied into an
	/// LB_ or ACH_ field.
	/// </summary>
	[Serializable]
	public class GoogleServicesSet
	{
		public string _1 = "Leaderboard/Achievement Codes";

		public string Leaderboard_1 = string.Empty;

		public string Leaderboard_2 = string.Empty;

		public string Leaderboard_3 = string.Empty;

		public string Leaderboard_4 = string.Empty;

		public string FinArea1 = string.Empty;

		public string FinArea2 = string.Empty;

		public string FinArea3 = string.Empty;

		public string FinArea4 = string.Empty;

		public string Stars50 = string.Empty;

		public string Stars100 = string.Empty;

		public string Stars150 = string.Empty;

		public string Stars200 = string.Empty;

		public string StarsAll = string.Empty;

		public string Earn10k = string.Empty;

		public string Earn20k = string.Empty;

		public string Earn40k = string.Empty;

		public string Earn60k = string.Empty;

		public string Earn80k = string.Empty;

		public string Earn100k = string.Empty;

		public string FinAllAreas = string.Empty;

		public string BuyAllCars = string.Empty;

		public string BuyAllPaint = string.Empty;

		public string BuyAllDecals = string.Empty;

		public string BuyAllGlass = string.Empty;

		public string BuyLicensePlate = string.Empty;

		public string FinTutorial = string.Empty;

		public string FirstPlay = string.Empty;

		public string SpendFirstMoney = string.Empty;

		public string Play10LVL = string.Empty;

		public string Play20LVL = string.Empty;

		public string Play40LVL = string.Empty;

		public string Play80LVL = string.Empty;

		public string FlashBack3 = string.Empty;

		public string FlashBack6 = string.Empty;

		public string FlashBack9 = string.Empty;

		public string FlashBack12 = string.Empty;

		public string SkipLevel3 = string.Empty;

		public string SkipLevel6 = string.Empty;

		public string SkipLevel9 = string.Empty;

		public string SkipLevel12 = string.Empty;

		public string Crash1 = string.Empty;

		public string Crash5 = string.Empty;

		public string Crash10 = string.Empty;

		public string Crash20 = string.Empty;

		public string Crash50 = string.Empty;

		public string Crash100 = string.Empty;

		public string Crash200 = string.Empty;

		public string Crash400 = string.Empty;

		public string Crash800 = string.Empty;

		public string Crash1000 = string.Empty;
	}
}
