using UnityEngine;

/// <summary>
/// The game's save: one instance that every script's saves field points at. The values live in
/// these fields while the game runs; save_on_android and load_game move the lasting ones to and
/// from PlayerPrefs. Several are read by name through GetField, so they stay fields.
/// </summary>
public class Save_score : MonoBehaviour {
	public int PlayArea = 1;
	public int current_lvl = 1;
	public int SelectedCar = 1;
	public int Money;
	public int current_score;
	public int StarsCollected;
	public int TotalStars;
	public int TotalLevelsPlayed;
	public int TotalCarCrash;
	public int Area_1_LevelsUnlocked, Area_2_LevelsUnlocked, Area_3_LevelsUnlocked, Area_4_LevelsUnlocked;
	[HideInInspector]
	public int
		Area_1_Level_1_Score, Area_1_Level_2_Score, Area_1_Level_3_Score, Area_1_Level_4_Score, Area_1_Level_5_Score, Area_1_Level_6_Score, Area_1_Level_7_Score, Area_1_Level_8_Score, Area_1_Level_9_Score, Area_1_Level_10_Score, Area_1_Level_11_Score, Area_1_Level_12_Score, Area_1_Level_13_Score, Area_1_Level_14_Score, Area_1_Level_15_Score, Area_1_Level_16_Score, Area_1_Level_17_Score, Area_1_Level_18_Score, Area_1_Level_19_Score, Area_1_Level_20_Score, Area_1_Level_21_Score, Area_1_Level_22_Score, Area_1_Level_23_Score, Area_1_Level_24_Score, Area_1_Level_25_Score;
	[HideInInspector]
	public int
		Area_2_Level_1_Score, Area_2_Level_2_Score, Area_2_Level_3_Score, Area_2_Level_4_Score, Area_2_Level_5_Score, Area_2_Level_6_Score, Area_2_Level_7_Score, Area_2_Level_8_Score, Area_2_Level_9_Score, Area_2_Level_10_Score, Area_2_Level_11_Score, Area_2_Level_12_Score, Area_2_Level_13_Score, Area_2_Level_14_Score, Area_2_Level_15_Score, Area_2_Level_16_Score, Area_2_Level_17_Score, Area_2_Level_18_Score, Area_2_Level_19_Score, Area_2_Level_20_Score, Area_2_Level_21_Score, Area_2_Level_22_Score, Area_2_Level_23_Score, Area_2_Level_24_Score, Area_2_Level_25_Score;
	[HideInInspector]
	public int
		Area_3_Level_1_Score, Area_3_Level_2_Score, Area_3_Level_3_Score, Area_3_Level_4_Score, Area_3_Level_5_Score, Area_3_Level_6_Score, Area_3_Level_7_Score, Area_3_Level_8_Score, Area_3_Level_9_Score, Area_3_Level_10_Score, Area_3_Level_11_Score, Area_3_Level_12_Score, Area_3_Level_13_Score, Area_3_Level_14_Score, Area_3_Level_15_Score, Area_3_Level_16_Score, Area_3_Level_17_Score, Area_3_Level_18_Score, Area_3_Level_19_Score, Area_3_Level_20_Score, Area_3_Level_21_Score, Area_3_Level_22_Score, Area_3_Level_23_Score, Area_3_Level_24_Score, Area_3_Level_25_Score;
	[HideInInspector]
	public int
		Area_4_Level_1_Score, Area_4_Level_2_Score, Area_4_Level_3_Score, Area_4_Level_4_Score, Area_4_Level_5_Score, Area_4_Level_6_Score, Area_4_Level_7_Score, Area_4_Level_8_Score, Area_4_Level_9_Score, Area_4_Level_10_Score, Area_4_Level_11_Score, Area_4_Level_12_Score, Area_4_Level_13_Score, Area_4_Level_14_Score, Area_4_Level_15_Score, Area_4_Level_16_Score, Area_4_Level_17_Score, Area_4_Level_18_Score, Area_4_Level_19_Score, Area_4_Level_20_Score, Area_4_Level_21_Score, Area_4_Level_22_Score, Area_4_Level_23_Score, Area_4_Level_24_Score, Area_4_Level_25_Score;
	[HideInInspector]
	public bool
		Bought_Car_1, Bought_Car_2, Bought_Car_3, Bought_Car_4, Bought_Car_5, Bought_Car_6, Bought_Car_7, Bought_Car_8, Bought_Car_9, Bought_Car_10, Bought_Car_11, Bought_Car_12, Bought_Car_13, Bought_Car_14, Bought_Car_15, Bought_Car_16, Bought_Car_17;
	public bool Pause;
	public bool Tutorial;
	public bool level_comp;
	public bool level_failed;
	public bool FirstSpend;
	public bool FirstTimePlaying;
	public bool CustomLicensePlate;
	public bool PickupShowObject_on;
	public bool FlashBackUsed;
	public string LicensePlate = string.Empty;
	public string AdmobAdCode = string.Empty;
	public Vector3 CarVel;

	/// <summary>The fields that last between runs, each kept under its own name in PlayerPrefs.</summary>
	string[] LastingInts () {
		System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
		names.Add("Money");
		names.Add("SelectedCar");
		names.Add("TotalLevelsPlayed");
		names.Add("TotalCarCrash");
		for (int a = 1; a <= 4; a++) {
			names.Add("Area_" + a + "_LevelsUnlocked");
			for (int l = 1; l <= 25; l++) {
				names.Add("Area_" + a + "_Level_" + l + "_Score");
			}
		}
		return names.ToArray();
	}

	string[] LastingBools () {
		System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
		names.Add("FirstSpend");
		names.Add("CustomLicensePlate");
		for (int n = 1; n <= 17; n++) {
			names.Add("Bought_Car_" + n);
		}
		return names.ToArray();
	}

	/// <summary>
	/// A new save: areas 1 and 2 open on their first level (3 and 4 open later in level selection),
	/// car 1 is bought and selected, and every car stores its default parts on its first load.
	/// </summary>
	public void assign_vars () {
		Area_1_LevelsUnlocked = 1;
		Area_2_LevelsUnlocked = 1;
		Bought_Car_1 = true;
		SelectedCar = 1;
		for (int n = 1; n <= 17; n++) {
			PlayerPrefs.SetInt("Car_" + n + "_FirstSave", 1);
		}
		save_on_android();
	}

	public void save_on_android () {
		foreach (string name in LastingInts()) {
			PlayerPrefs.SetInt(name, (int)GetType().GetField(name).GetValue(this));
		}
		foreach (string name in LastingBools()) {
			PlayerPrefs.SetInt(name, (bool)GetType().GetField(name).GetValue(this) ? 1 : 0);
		}
		PlayerPrefs.SetString("LicensePlate", LicensePlate);
		PlayerPrefs.Save();
	}

	public void load_game () {
		foreach (string name in LastingInts()) {
			GetType().GetField(name).SetValue(this, PlayerPrefs.GetInt(name));
		}
		foreach (string name in LastingBools()) {
			GetType().GetField(name).SetValue(this, PlayerPrefs.GetInt(name) == 1);
		}
		LicensePlate = PlayerPrefs.GetString("LicensePlate");
	}

	/// <summary>
	/// A finished level: keeps the better score, opens the next level of the area (25 at most)
	/// and pays the score out as money.
	/// </summary>
	public void save_progress () {
		level_comp = true;
		string score = "Area_" + PlayArea + "_Level_" + current_lvl + "_Score";
		if (current_score > (int)GetType().GetField(score).GetValue(this)) {
			GetType().GetField(score).SetValue(this, current_score);
		}
		string unlocked = "Area_" + PlayArea + "_LevelsUnlocked";
		if ((int)GetType().GetField(unlocked).GetValue(this) < Mathf.Min(current_lvl + 1, 25)) {
			GetType().GetField(unlocked).SetValue(this, (int)Mathf.Min(current_lvl + 1, 25));
		}
		Money += current_score;
		save_on_android();
	}

	public void AddMoney (int num) {
		Money += num;
		save_on_android();
	}

	public void DecreaseMoney (int num) {
		Money -= num;
	}

	/// <summary>Stars of this level, and the all-time count that the star achievements read.</summary>
	public void AddStar (int num) {
		StarsCollected += num;
		PlayerPrefs.SetInt("AllStarsCollected", PlayerPrefs.GetInt("AllStarsCollected") + num);
	}

	public void UnlockItem (string Type, int ID, int Car) {
		if (Type == "Car") {
			GetType().GetField("Bought_Car_" + ID).SetValue(this, true);
		}
		if (Type == "LicensePlate") {
			CustomLicensePlate = true;
		}
	}

	/// <summary>Sound on or off, as the settings' MuteSound does.</summary>
	public void sound_fun () {
		if (PlayerPrefs.GetInt("MuteSound") == 1) {
			PlayerPrefs.SetInt("MuteSound", 0);
			AudioListener.volume = 1.0f;
		} else {
			PlayerPrefs.SetInt("MuteSound", 1);
			AudioListener.volume = 0.0f;
		}
	}

	public void more_games_fun () {
		Application.OpenURL("market://search?q=pub:SampleStudio");
	}
}
