/*
 * Drives the garage scene through scripted runs: each test opens it with Garage, sends
 * newline-separated click, type and frame commands through Play, and reads labels, components and
 * prefs back as strings. Persistence is checked by starting a new run from an ended one with
 * Play.Again and opening the garage again.
 */
using UnityEngine;
using Xunit;

public class GarageTests
{
	/// <summary>A second run (the first made the save) that goes from the menu into the garage with this much money.</summary>
	static Play Garage(int money)
	{
		Play first = new Play();
		first.Do("frames 60");
		Play play = Play.Again(first);
		play.Do("frames 60");
		// Set before play_btn is clicked, so the garage opens with this balance.
		GameObject.Find("SAVES").GetComponent<Save_score>().Money = money;
		play.Do("click play_btn\nframes 120\nframes 2");
		Assert.Equal("CustomizeMenu", play.Get("scene"));
		return play;
	}

	static string BodyPaint(string car)
	{
		// Name of the Body mesh's first material, which the tests compare with the Body_N paint
		// names.
		return GameObject.Find(car).transform.Find("Body").GetComponent<MeshRenderer>().materials[0].name;
	}

	[Fact]
	public void BoughtPaintTakesTheMoneyAndStaysOnTheCar()
	{
		// 150 buys the paint that Icon_3 previews at 100, leaving 50; the paint and that balance
		// both survive a return to the menu and a new run.
		Play play = Garage(150);
		play.Do("click SelectPaintMenu\nclick Icon_3");
		Assert.Equal("100", play.Get("get CostLabel UILabel text"));
		Assert.Equal("Body_3", BodyPaint("Car_1(Clone)"));
		Assert.Equal("False", play.Get("get Car_1(Clone) CarAudio enabled"));
		Assert.Equal("50", play.Get("click Icon_Unlock\nget MoneyLabel UILabel text"));
		Assert.Equal("False", play.Get("get Icon_Unlock GameObject activeSelf"));
		play.Do("click BackButton\nclick BackButton\nframes 120");
		Assert.Equal("menu", play.Get("scene"));
		Play again = Play.Again(play);
		again.Do("frames 60\nclick play_btn\nframes 122");
		Assert.Equal("Body_3", BodyPaint("Car_1(Clone)"));
		Assert.Equal("50", again.Get("get MoneyLabel UILabel text"));
	}

	[Fact]
	public void LockedPickRevertsOnBack()
	{
		// With no money, the pick is only a preview: Back restores car 1, and an unbought paint
		// leaves its Body_1.
		Play play = Garage(0);
		play.Do("click SelectCarMenu\nclick Icon_2");
		Assert.Equal("True", play.Get("get Icon_Unlock GameObject activeSelf"));
		Assert.Equal("100", play.Get("get CostLabel UILabel text"));
		Assert.Equal("True", play.Get("get Car_2(Clone) GameObject activeSelf"));
		play.Do("click BackButton\nframes 1");
		Assert.Equal("1", play.Get("get SAVES Save_score SelectedCar"));
		Assert.NotNull(GameObject.Find("Car_1(Clone)"));
		Assert.Null(GameObject.Find("Car_2(Clone)"));
		play.Do("click SelectPaintMenu\nclick Icon_4\nclick BackButton");
		Assert.Equal("Body_1", BodyPaint("Car_1(Clone)"));
	}

	[Fact]
	public void WithoutMoneyTheDialogOpensAndLeadsToTheShop()
	{
		// 50 does not cover the Icon_5 wheels, so the NMM dialog opens; Money_Yes goes to the Shop
		// without charging anything.
		Play play = Garage(50);
		play.Do("click SelectWheelMenu\nclick Icon_5\nclick Icon_Unlock");
		Assert.Equal("True", play.Get("get NMM GameObject activeSelf"));
		Assert.Equal("False", play.Get("click Money_No\nget NMM GameObject activeSelf"));
		play.Do("click Icon_Unlock\nclick Money_Yes\nframes 120");
		Assert.Equal("Shop", play.Get("scene"));
		Assert.Equal("50", play.Get("get SAVES Save_score Money"));
	}

	[Fact]
	public void NextAndPreviousStepRoundTheCarsAndParts()
	{
		Play play = Garage(0);
		// From car 1, Next gives 2, and two Previous clicks wrap past 1 to 17, the last car.
		Assert.Equal("2", play.Get("click SelectCarMenu\nclick NextCar\nget SAVES Save_score SelectedCar"));
		Assert.Equal("17", play.Get("click PreviousCar\nclick PreviousCar\nget SAVES Save_score SelectedCar"));
		// Next from 17 wraps to car 1, the car that the rows below read.
		play.Do("click NextCar\nclick DoneButton");
		// Each row holds the menu clicks, the button suffix, the CarUserControl field and the
		// highest index, which Previous from 1 reaches; two Next clicks then wrap to 1 and 2.
		string[][] parts = { new[] { "SelectWheelMenu", "Wheel", "SelectedWheels", "14" }, new[] { "SelectWheelMenu\nclick SelectWheelColorB", "WheelColor", "SelectedWheelsColor", "10" },
			new[] { "SelectPaintMenu", "Paint", "SelectedPaint", "10" }, new[] { "SelectDecalsMenu", "Decal", "SelectedDecals", "7" }, new[] { "SelectGlassMenu", "Glass", "SelectedGlass", "10" } };
		foreach (string[] part in parts)
		{
			string get = "\nget Car_1(Clone) CarUserControl " + part[2];
			Assert.Equal(part[3], play.Get("click " + part[0] + "\nclick Previous" + part[1] + get));
			Assert.Equal("2", play.Get("click Next" + part[1] + "\nclick Next" + part[1] + get));
			play.Do("click BackButton\nclick BackButton");
		}
	}

	[Fact]
	public void PartsAreSavedPerCar()
	{
		// Buying car 2 leaves 300 - 100 = 200; its glass 2 is kept under a pref key that starts
		// with the car name, so car 1 keeps glass 1.
		Play play = Garage(300);
		play.Do("click SelectCarMenu\nclick Icon_2\nclick Icon_Unlock\nclick OfferBG\nframes 1");
		Assert.Equal("200", play.Get("get MoneyLabel UILabel text"));
		play.Do("click DoneButton\nclick SelectGlassMenu\nclick Icon_2\nclick Icon_Unlock\nframes 1");
		Assert.Equal("2", play.Get("get Car_2(Clone) CarUserControl SelectedGlass"));
		play.Do("click DoneButton\nclick SelectCarMenu\nclick Icon_1\nframes 1");
		Assert.Equal("1", play.Get("get Car_1(Clone) CarUserControl SelectedGlass"));
		play.Do("click Icon_2\nframes 1");
		Assert.Equal("2", play.Get("get Car_2(Clone) CarUserControl SelectedGlass"));
		Assert.Equal("1", play.Get("pref Car_2Bought_Glass_2"));
		Assert.Equal("0", play.Get("pref Car_1Bought_Glass_2"));
		play.Do("click DoneButton\nclick BackButton\nframes 120\nclick play_btn\nframes 122");
		Assert.NotNull(GameObject.Find("Car_2(Clone)"));
		Assert.Equal("2", play.Get("pref SelectedCar"));
	}

	[Fact]
	public void LicensePlateIsBoughtThenTypedOntoBothPlates()
	{
		// Text typed before the 100 unlock never reaches the plate; afterwards it shows on both
		// plates in the garage, in a new run and in level 1.
		Play play = Garage(100);
		play.Do("click SelectLicensePlateMenu\ntype LicensePlateInput NO1");
		Assert.Equal("", play.Get("frames 1\nget TXT TextMesh text"));
		play.Do("click LicensePlateUnlock\ntype LicensePlateInput ABC 123\nframes 1");
		Assert.Equal("0", play.Get("get MoneyLabel UILabel text"));
		Assert.Equal("ABC 123|ABC 123", Plates("Car_1(Clone)"));
		play.Do("click DoneButton\nclick BackButton\nframes 130\nclick play_btn\nframes 130");
		Assert.Equal("ABC 123|ABC 123", Plates("Car_1(Clone)"));
		play.Do("click SelectPlay\nframes 120");
		Assert.Equal("level_selection", play.Get("scene"));
		Play next = Play.Again(play);
		next.Do("frames 10\nclick play_btn\nframes 130");
		Assert.Equal("ABC 123", next.Get("get LicensePlateInput UIInput value"));
		Assert.Equal("ABC 123|ABC 123", Plates("Car_1(Clone)"));
		next.Do("click SelectPlay\nframes 122\nclick LevelButton_1\nframes 130");
		Assert.Equal("ABC 123|ABC 123", Plates(LevelTests.Car().name));
	}

	/// <summary>
	/// Joins the front and back plate texts with |, so one assertion covers both.
	/// </summary>
	static string Plates(string car)
	{
		Transform body = GameObject.Find(car).transform;
		return body.Find("LicensePlateFront").Find("TXT").GetComponent<TextMesh>().text + "|" + body.Find("LicensePlateBack").Find("TXT").GetComponent<TextMesh>().text;
	}
}
