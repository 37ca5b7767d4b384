/*
 * Drives the menu scene through Play, which starts the host on a fresh PlayerPrefs file and runs
 * scripted commands such as frames, click, key, get, pref and scene. The tests check scene
 * changes, the persistent settings objects, prefs, money and the quit dialog. Play.Again ends the
 * earlier run so its PlayerPrefs are saved, then starts a new run on the same file. Tests use it
 * to compare a first run with a later one and to check that the save carries across runs.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SettingsObjectKeepsOneCopyAndFillsTheFlatFields()
	{
		Play play = new Play("--mode", "ParkMultiple", "--health");
		// Both objects are captured before the scene change so the Assert.Same checks prove the
		// same instances survive into Shop rather than being duplicated.
		GameObject settings = GameObject.Find("GAME_SETTINGS");
		GameObject materials = GameObject.Find("CAR_MATERIALS");
		play.Do("frames 60\nclick Shop_btn\nframes 120");
		Assert.Equal("Shop", play.Get("scene"));
		Assert.Same(settings, GameObject.Find("GAME_SETTINGS"));
		Assert.Same(materials, GameObject.Find("CAR_MATERIALS"));
		Assert.Equal("GameMode_ParkMultiple", play.Get("pref GameMode"));
		Main main = settings.GetComponent<Main>();
		Assert.True(main.HealthBar);
		Assert.Equal(2, main.TimesToPark);
		Assert.Equal("id_Crash1", main.ACH_37);
	}

	[Fact]
	public void MainMenuSettingsLikeAndQuitDialog()
	{
		Play play = new Play();
		// Get returns only the last printed line of the whole block, so output from the frames
		// command does not affect the result.
		Assert.Equal("0", play.Get("frames 60\nget MoneyLabel UILabel text"));
		Assert.Equal("1", play.Get("click Settings_Btn\nclick MuteSound\npref MuteSound"));
		// Takes the fourth space-separated token of the printed color and strips the closing
		// parenthesis, which leaves the last component as text.
		Assert.Equal("1.00", play.Get("get S2 UITexture color").Split(' ')[3].TrimEnd(')'));
		Assert.Equal("100", play.Get("click Like_btn\nclick Settings_Btn\nclick Settings_Btn\nget MoneyLabel UILabel text"));
		// Repeating the same clicks still reads 100, so the Like reward is paid only once.
		Assert.Equal("100", play.Get("click Like_btn\nclick Settings_Btn\nclick Settings_Btn\nget MoneyLabel UILabel text"));
		// In this state the first Escape leaves QuitMenu inactive and only the second one opens
		// it.
		Assert.Equal("False", play.Get("key Escape\nget QuitMenu GameObject activeSelf"));
		Assert.Equal("True", play.Get("key Escape\nget QuitMenu GameObject activeSelf"));
		Assert.Equal("False", play.Get("click QuitNo\nget QuitMenu GameObject activeSelf"));
		play.Do("click BackButton\nclick QuitYes");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void PlayGoesToTheTutorialLevelOnAFirstRunAndToTheGarageAfter()
	{
		Play first = new Play();
		first.Do("frames 60\nclick play_btn\nframes 120");
		Assert.Equal("GameLevel", first.Get("scene"));
		// The earlier run's saved prefs make this run no longer a first run, so play_btn leads to
		// CustomizeMenu instead.
		Play second = Play.Again(first);
		second.Do("frames 60\nclick play_btn\nframes 120");
		Assert.Equal("CustomizeMenu", second.Get("scene"));
	}

	[Fact]
	public void LoadingScreenOpensThenClosesBeforeTheLoad()
	{
		Play play = new Play();
		// Splits the printed localPosition on commas, takes the y part and cuts it at the decimal
		// point, so "(0.0, 920.0, 0.0)" gives "920".
		Assert.Equal("920", play.Get("frames 80\nget UpperScreen Transform localPosition").Split(',')[1].Trim().Split('.')[0]);
		play.Do("click Shop_btn\nframes 20");
		// Twenty frames after the click the scene is still menu, with the target kept in
		// LoadSceneNumber until the load happens.
		Assert.Equal("menu", play.Get("scene"));
		Assert.Equal("6", play.Get("pref LoadSceneNumber"));
		Assert.Equal("Shop", play.Get("frames 100\nscene"));
	}

	[Fact]
	public void SaveIsKeptAcrossRuns()
	{
		Play first = new Play();
		first.Do("frames 60\nclick Like_btn");
		Play second = Play.Again(first);
		Assert.Equal("100", second.Get("frames 60\nget MoneyLabel UILabel text"));
		Assert.Equal("1", second.Get("get SAVES Save_score Area_1_LevelsUnlocked"));
	}
}
