/*
 * Opens level selection from the menu through the garage, with the save edited beforehand, and
 * checks lock states, scores, the countdown labels and the scene that each level opens.
 */
using UnityEngine;
using Xunit;

public class LevelSelectionTests
{
	/// <summary>A second run that goes from the menu through the garage into level selection.</summary>
	static Play Selection(System.Action<Save_score> change = null)
	{
		Play first = new Play();
		first.Do("frames 60");
		// Written with save_on_android before Play.Again, so the second run loads the change.
		if (change != null)
		{
			Save_score saves = GameObject.Find("SAVES").GetComponent<Save_score>();
			change(saves);
			saves.save_on_android();
		}
		Play play = Play.Again(first);
		play.Do("frames 60\nclick play_btn\nframes 120\nframes 2\nclick SelectPlay\nframes 122");
		Assert.Equal("level_selection", play.Get("scene"));
		return play;
	}

	static Transform Level(int num)
	{
		return GameObject.Find("LevelButton_" + num).transform;
	}

	[Fact]
	public void LevelsShowTheirScoreAndLockAndOpenTheirAreasScene()
	{
		// With Area_2_LevelsUnlocked at 3, level 3 of area two is open, and once Window_2 is
		// clicked the level 2 score shows as 0085.
		Play play = Selection(saves => { saves.Area_2_LevelsUnlocked = 3; saves.Area_2_Level_2_Score = 85; });
		Assert.Equal("28levels  to unlock", play.Get("get LTU1 UILabel text"));
		Assert.Equal("38levels  to unlock", play.Get("get LTU2 UILabel text"));
		Assert.Equal("12", Level(12).Find("LVL").GetComponent<UILabel>().text);
		Assert.False(Level(1).Find("Lock").gameObject.activeSelf);
		Assert.True(Level(2).Find("Lock").gameObject.activeSelf);
		play.Do("click Window_2");
		Assert.Equal("0085", Level(2).Find("SCORE").GetComponent<UILabel>().text);
		Assert.False(Level(3).Find("Lock").gameObject.activeSelf);
		play.Do("click LevelButton_3\nframes 120");
		Assert.Equal("GameLevel2", play.Get("scene"));
		Assert.Equal("3", play.Get("get SAVES Save_score current_lvl"));
	}

	[Fact]
	public void LockedLevelDoesNothingAndBackGoesToTheGarage()
	{
		Play play = Selection();
		Assert.Equal("30levels  to unlock", play.Get("get LTU1 UILabel text"));
		Assert.Equal("40levels  to unlock", play.Get("get LTU2 UILabel text"));
		// Level 2 is locked in a fresh save, so clicking it changes no scene; Escape returns to
		// the garage.
		play.Do("click LevelButton_2\nframes 120");
		Assert.Equal("level_selection", play.Get("scene"));
		play.Do("key Escape\nframes 120");
		Assert.Equal("CustomizeMenu", play.Get("scene"));
	}

	[Fact]
	public void AreaThreeOpensAtThirtyTwoLevelsAndAreaFourAtFortyTwo()
	{
		// The LTU labels count down to 32 and 42 levels unlocked in areas one and two together: 25
		// + 6 = 31 leaves 1, and at 32 LTU1 is empty and area three is unlocked.
		Play play = Selection(saves => { saves.Area_1_LevelsUnlocked = 25; saves.Area_2_LevelsUnlocked = 6; });
		Assert.Equal("1levels  to unlock", play.Get("get LTU1 UILabel text"));
		Play next = Selection(saves => { saves.Area_1_LevelsUnlocked = 25; saves.Area_2_LevelsUnlocked = 7; });
		Assert.Equal("", next.Get("get LTU1 UILabel text"));
		Assert.Equal("10levels  to unlock", next.Get("get LTU2 UILabel text"));
		Assert.Equal("1", next.Get("pref Area_3_LevelsUnlocked"));
		next.Do("click Window_3\nclick LevelButton_1\nframes 120");
		Assert.Equal("GameLevel3", next.Get("scene"));
	}
}
