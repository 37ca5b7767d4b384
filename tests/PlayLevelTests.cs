/*
 * Tests level play in levels the LevelTests helpers start, mostly with the Park helper. Park
 * reports the car inside HIT1, HIT2 and a spot, runs one frame and returns the countdown label.
 * The tests cover the countdown and level completion, the ParkMultiple and CollectAndParking
 * modes, coins, crashes, health, the score timer, the end screen, the tutorial and achievement
 * output. Many checks read Save_score, ParkingSpot or Main fields directly. Some tests set those
 * fields before running commands to reach a case quickly.
 */
using UnityEngine;
using Xunit;

public class PlayLevelTests
{
	static Play Level(int level = 1, params string[] args)
	{
		return LevelTests.Level(level, args);
	}

	static Save_score Saves()
	{
		return LevelTests.Saves();
	}

	/// <summary>
	/// Parking state, including TimesParked and HealthAmmount, lives on a ParkingSpot component on
	/// the car object.
	/// </summary>
	static ParkingSpot Parking()
	{
		return LevelTests.Car().GetComponent<ParkingSpot>();
	}

	static string Park(Play play, string spot)
	{
		// All three stay triggers are sent because the countdown needs both HIT colliders and the
		// spot. Exiting them leaves the label empty.
		return play.Get("trigger stay HIT1\ntrigger stay HIT2\ntrigger stay " + spot + "\nframes 1\nget TimeLabel UILabel text");
	}

	[Fact]
	public void ParkingCountsDownThenCompletesTheLevel()
	{
		Play play = Level();
		// The interstitial counter is global, so tests compare against the value taken before the
		// action.
		int ads = AdmobAd.InterstitialsLoaded;
		Assert.Equal("3", Park(play, "parking_spot_1_1"));
		// Each step of the countdown takes 50 frames, and after "1" the label goes blank and the
		// car counts as parked.
		Assert.Equal("2", play.Get("frames 50\nget TimeLabel UILabel text"));
		Assert.Equal("1", play.Get("frames 50\nget TimeLabel UILabel text"));
		Assert.Equal("", play.Get("frames 50\nget TimeLabel UILabel text"));
		Assert.Equal(1, Parking().TimesParked);
		// One more frame passes before the saved completion, unlocks and money appear.
		play.Do("frames 1");
		Assert.True(Saves().level_comp);
		Assert.Equal(2, Saves().Area_1_LevelsUnlocked);
		Assert.Equal(1, Saves().Area_2_LevelsUnlocked);
		Assert.True(Saves().Area_1_Level_1_Score > 990);
		// Starting from empty prefs, money equals the level score plus a 100 bonus.
		Assert.Equal(Saves().Area_1_Level_1_Score + 100, Saves().Money);
		Assert.Equal("1", play.Get("pref nextspecialofftime"));
		Assert.Equal(ads + 1, AdmobAd.InterstitialsLoaded);
		HUD_CameraScript hud = GameObject.Find("UI Root").GetComponent<HUD_CameraScript>();
		// Exactly one of the three finish sound sources plays one shot.
		Assert.Equal(1, hud.FinishSoundSource1.oneShots + hud.FinishSoundSource2.oneShots + hud.FinishSoundSource3.oneShots);
	}

	[Fact]
	public void MovingOrLeavingTheSpotResetsTheCountdown()
	{
		Play play = Level();
		Park(play, "parking_spot_1_1");
		// Moving at speed 2 after 60 frames freezes the label at "2" and no park is counted.
		play.Do("frames 60\nspeed 2\nframes 100");
		Assert.Equal("2", play.Get("get TimeLabel UILabel text"));
		Assert.Equal(0, Parking().TimesParked);
		Assert.Equal("", play.Get("trigger exit parking_spot_1_1\nget TimeLabel UILabel text"));
		// Speed is set back to 0 before parking again, otherwise the countdown would not run.
		play.Do("speed 0\nframes 1");
		Assert.Equal("3", Park(play, "parking_spot_1_1"));
		Assert.Equal("", play.Get("trigger exit parking_spot_1_1\ntrigger exit HIT1\ntrigger exit HIT2\nframes 1\nget TimeLabel UILabel text"));
		// In the default mode, spot 1_2 does not start a countdown.
		Assert.Equal("", Park(play, "parking_spot_1_2"));
	}

	[Fact]
	public void ParkMultipleNeedsBothSpotsInOrder()
	{
		Play play = Level(1, "--mode", "ParkMultiple");
		// Sets the flag directly on Main in the persistent settings object to reach the pickup
		// case.
		GameObject.Find("GAME_SETTINGS").GetComponent<Main>().ChangeItemWhenParked = true;
		// In ParkMultiple the second spot gives no countdown until the first one is done.
		Assert.Equal("", Park(play, "parking_spot_1_2"));
		Park(play, "parking_spot_1_1");
		play.Do("frames 160");
		Assert.Equal(1, Parking().TimesParked);
		Assert.True(Saves().PickupShowObject_on);
		Assert.Null(GameObject.Find("PickupShowObject"));
		Assert.False(Saves().level_comp);
		// After the first park, spot 1_1 is deactivated and 1_2 becomes active.
		Assert.Equal("True", play.Get("get parking_spot_1_2 GameObject activeSelf"));
		Assert.Equal("False", play.Get("get parking_spot_1_1 GameObject activeSelf"));
		Park(play, "parking_spot_1_2");
		play.Do("frames 160");
		Assert.Equal(2, Parking().TimesParked);
		Assert.True(Saves().level_comp);
	}

	[Fact]
	public void CollectAndParkingWaitsForEveryCoin()
	{
		Play play = Level(1, "--mode", "CollectAndParking");
		Park(play, "parking_spot_1_1");
		// With coins left, 200 frames on the spot show no countdown and no park.
		play.Do("frames 200");
		Assert.Equal("", play.Get("get TimeLabel UILabel text"));
		Assert.Equal(0, Parking().TimesParked);
		Assert.Equal("1/2", play.Get("trigger enter PickUpCoin\nframes 1\nget CollectedStarsLabel UILabel text"));
		play.Do("trigger enter PickUpCoin\nframes 160");
		Assert.Equal(1, Parking().TimesParked);
		Assert.True(Saves().level_comp);
	}

	[Fact]
	public void CoinAddsScoreAndStarAndIsGone()
	{
		Play play = Level();
		int before = Saves().current_score;
		play.Do("trigger enter PickUpCoin\nframes 1");
		Assert.Equal("1/2", play.Get("get CollectedStarsLabel UILabel text"));
		Assert.Equal(1, Saves().StarsCollected);
		Assert.Equal("1", play.Get("pref AllStarsCollected"));
		// The coin adds at least 99, so a lower bound is checked rather than an exact score.
		Assert.True(Saves().current_score >= before + 99);
		// One of the two coins remains after the pickup.
		Assert.Single(GameObject.FindGameObjectsWithTag("Coin"));
		AudioSource star = GameObject.Find("UI Root").GetComponent<HUD_CameraScript>().StarSoundSource;
		Assert.Equal("StarSound", star.lastOneShot.name);
	}

	[Fact]
	public void CrashFailsTheLevelASecondLaterButTheGroundDoesNot()
	{
		Play play = Level();
		int ads = AdmobAd.InterstitialsLoaded;
		// Touching LevelGround never fails the level.
		play.Do("collide LevelGround\nframes 60");
		Assert.False(Saves().level_failed);
		// A wall crash fails the level between 45 and 55 frames later.
		string[] lines = play.Do("collide Wall\nframes 45");
		Assert.False(Saves().level_failed);
		lines = play.Do("frames 10");
		Assert.True(Saves().level_failed);
		Assert.Equal(1, Saves().TotalCarCrash);
		Assert.Contains("Achievement id_Crash1 100", lines);
		// The first failure loads no interstitial and only sets showadgameovern, and the crash
		// after the restart loads one.
		Assert.Equal(ads, AdmobAd.InterstitialsLoaded);
		Assert.Equal("1", play.Get("pref showadgameovern"));
		play.Do("frames 150\nclick RestartButton\nframes 130\ncollide Wall\nframes 60");
		Assert.Equal(ads + 1, AdmobAd.InterstitialsLoaded);
	}

	[Fact]
	public void HealthBarTakesThreeHits()
	{
		Play play = Level(1, "--health");
		play.Do("collide Wall\nframes 60");
		// One hit leaves 66 health and a bar 198 wide; the third hit reaches -2 and fails the
		// level.
		Assert.Equal(66, Parking().HealthAmmount);
		Assert.Equal("198", play.Get("get HealthBar UITexture width"));
		play.Do("collide Wall\nframes 60");
		Assert.False(Saves().level_failed);
		play.Do("collide Wall\nframes 60");
		Assert.Equal(-2, Parking().HealthAmmount);
		Assert.True(Saves().level_failed);
	}

	[Fact]
	public void ScoreCountsDownAndFreezesWhilePaused()
	{
		Play play = Level();
		play.Do("frames 55");
		Assert.Equal("998", play.Get("get ScoreLabel UILabel text"));
		play.Do("click PauseButton\nframes 100");
		Assert.Equal("998", play.Get("get ScoreLabel UILabel text"));
		// With tim1 forced to 1f, after Escape and 100 frames the label reads 0.
		GameObject.Find("ScoreCounterScript").GetComponent<score_counter>().tim1 = 1f;
		play.Do("key Escape\nframes 100");
		Assert.Equal("0", play.Get("get ScoreLabel UILabel text"));
	}

	[Fact]
	public void EndScreenLeadsToTheNextLevelAndKeepsTheBestScore()
	{
		Play play = Level();
		Park(play, "parking_spot_1_1");
		play.Do("frames 300");
		Assert.Equal("True", play.Get("get GameOverScreen GameObject activeSelf"));
		Assert.Equal("Level Complete", play.Get("get ResultLabel UILabel text"));
		int score = Saves().current_score;
		Assert.Equal(score.ToString(), play.Get("get EndScoreLabel UILabel text"));
		// num3 holds the tens digit, so a score of 1043 gives 1043 / 10 = 104 and 104 % 10 = 4.
		Assert.Equal((score / 10 % 10).ToString(), play.Get("get GameOverScreen Highscore num3"));
		play.Do("click NextLevelButton\nframes 130");
		Assert.Equal("02", play.Get("get LevelLabel UILabel text"));
		// The next level starts with the car placed at the position of parking_spot_1_1.
		Assert.Equal(Engine.FindAny("parking_spot_1_1").transform.position, LevelTests.Car().transform.position);

		// A higher stored score shows that finishing level 2 keeps the best score, 5000, on its
		// button.
		Saves().Area_1_Level_2_Score = 5000;
		Park(play, "parking_spot_2_1");
		play.Do("frames 300\nclick LevelSelectButton\nframes 130");
		Assert.Equal("level_selection", play.Get("scene"));
		// Level 1's score is shown padded to four digits.
		Assert.Equal(score.ToString("0000"), GameObject.Find("LevelButton_1").transform.Find("SCORE").GetComponent<UILabel>().text);
		Assert.Equal("5000", GameObject.Find("LevelButton_2").transform.Find("SCORE").GetComponent<UILabel>().text);
		Assert.False(GameObject.Find("LevelButton_3").transform.Find("Lock").gameObject.activeSelf);
	}

	[Fact]
	public void LastLevelUnlocksNoFurther()
	{
		// Level 25 leaves Area_1_LevelsUnlocked at 25 and hides NextLevelButton.
		Play play = Level(25);
		Park(play, "parking_spot_25_1");
		play.Do("frames 300");
		Assert.Equal(25, Saves().Area_1_LevelsUnlocked);
		Assert.Equal("False", play.Get("get NextLevelButton GameObject activeSelf"));
	}

	[Fact]
	public void TutorialStepsFollowGearGasAndCamera()
	{
		Play play = new Play();
		play.Do("frames 60\nclick play_btn\nframes 130");
		Assert.Equal("GameLevel", play.Get("scene"));
		Assert.Equal("True", play.Get("get Tut_1 GameObject activeSelf"));
		// Gas before the gear change does not advance the tutorial.
		play.Do("press GasButton\nframes 2\nrelease");
		Assert.Equal("True", play.Get("get Tut_1 GameObject activeSelf"));
		Assert.Equal("True", play.Get("click GearBox\nget Tut_2 GameObject activeSelf"));
		Assert.Equal("True", play.Get("press GasButton\nframes 2\nrelease\nget Tut_3 GameObject activeSelf"));
		Assert.Equal("False", play.Get("click CamTop\nget Tut_3 GameObject activeSelf"));

		// A run started by Level() does not show the tutorial.
		Play later = Level();
		Assert.Equal("False", later.Get("get Tut_1 GameObject activeSelf"));
	}

	[Fact]
	public void AchievementsAreReportedWithTheSettingsIds()
	{
		Play play = Level();
		// With four crashes stored, the next crash makes 5 and reports id_Crash5 but not
		// id_Crash10.
		Saves().TotalCarCrash = 4;
		Saves().FirstSpend = true;
		string[] lines = play.Do("collide Wall\nframes 60");
		Assert.Contains("Achievement id_Crash5 100", lines);
		Assert.Contains("Achievement id_SpendFirstMoney 100", lines);
		Assert.DoesNotContain("Achievement id_Crash10 100", lines);
		Assert.DoesNotContain("Achievement id_BuyLicensePlate 100", lines);
	}
}
