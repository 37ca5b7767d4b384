using UnityEngine;

/// <summary>
/// On GoogleGamesManager. Reports every achievement whose condition the save meets, with the ids
/// that GAME_SETTINGS' Main holds under their fixed ACH_n numbers.
/// </summary>
public class GoogleScript : MonoBehaviour {
	public Save_score saves;

	int[] CrashSteps = { 1, 5, 10, 20, 50, 100, 200, 400, 800, 1000 };	// ACH_37 to ACH_46
	int[] PlaySteps = { 10, 20, 40, 80 };								// ACH_25 to ACH_28
	int[] StarSteps = { 50, 100, 150, 200 };							// ACH_5 to ACH_8

	public void CheckAchievements () {
		GameObject GameSettings = GameObject.Find("GAME_SETTINGS");
		if (GameSettings == null) {
			return;
		}
		Main settings = GameSettings.GetComponent<Main>();
		for (int i = 0; i < CrashSteps.Length; i++) {
			if (saves.TotalCarCrash >= CrashSteps[i]) {
				Report(settings, 37 + i);
			}
		}
		for (int i = 0; i < PlaySteps.Length; i++) {
			if (saves.TotalLevelsPlayed >= PlaySteps[i]) {
				Report(settings, 25 + i);
			}
		}
		for (int i = 0; i < StarSteps.Length; i++) {
			if (PlayerPrefs.GetInt("AllStarsCollected") >= StarSteps[i]) {
				Report(settings, 5 + i);
			}
		}
		if (saves.FirstSpend) {
			Report(settings, 24);
		}
		if (saves.CustomLicensePlate) {
			Report(settings, 21);
		}
		bool allCars = true;
		for (int n = 1; n <= 17; n++) {
			allCars = allCars && (bool)saves.GetType().GetField("Bought_Car_" + n).GetValue(saves);
		}
		if (allCars) {
			Report(settings, 17);
		}
	}

	void Report (Main settings, int num) {
		string id = (string)settings.GetType().GetField("ACH_" + num).GetValue(settings);
		Social.ReportProgress(id, 100.0, (bool success) => {});
	}
}
