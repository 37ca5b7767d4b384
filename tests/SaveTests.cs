/*
 * Writes Save_score values through save_on_android into a temporary PlayerPrefs file. It then
 * reloads that file into a new component with load_game and checks the stored values and defaults.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests
{
	[Fact]
	public void NewSaveKeepsItsValuesThroughThePrefsFile()
	{
		Engine.Reset();
		string file = Path.GetTempFileName();
		PlayerPrefs.Load(file);
		Save_score saves = new GameObject("saves").AddComponent<Save_score>();
		// assign_vars sets the defaults before the test changes some of them.
		saves.assign_vars();
		saves.Money = 250;
		saves.Area_1_Level_3_Score = 77;
		saves.Bought_Car_5 = true;
		saves.save_on_android();

		// Reloading the file makes the fresh component read only what was written to disk.
		PlayerPrefs.Load(file);
		Save_score fresh = new GameObject("fresh").AddComponent<Save_score>();
		fresh.load_game();
		Assert.Equal(250, fresh.Money);
		Assert.Equal(1, fresh.Area_1_LevelsUnlocked);
		Assert.Equal(1, fresh.Area_2_LevelsUnlocked);
		Assert.Equal(77, fresh.Area_1_Level_3_Score);
		// Car 1 and the Car_17_FirstSave pref come back although the test never set them.
		Assert.True(fresh.Bought_Car_1);
		Assert.True(fresh.Bought_Car_5);
		Assert.Equal(1, PlayerPrefs.GetInt("Car_17_FirstSave"));
	}
}
