/*
 * Sets up a level when its scene starts. It loads the selected car and the current level's objects
 * from Resources, places the car, and shows only the parking spot the car must reach next. It then
 * refreshes the money and level labels. Level and car choices come from the shared Save_score
 * object, and mode flags from the GAME_SETTINGS object's Main component.
 */
using System;
using UnityEngine;

public class MainCarScript : MonoBehaviour
{
	private void Start()
	{
		this.saves.FlashBackUsed = false;
		this.saves.StarsCollected = 0;
		PlayerPrefs.SetInt("ActivateFlashBack", 0);
		GameObject carMaterials = GameObject.Find("CAR_MATERIALS");
		this.GameSettings = GameObject.Find("GAME_SETTINGS");
		this.LevelObjects = GameObject.Find("LevelObjects");
		// Collected before HideParkingSpots runs, because FindGameObjectsWithTag skips inactive
		// objects. The array therefore still holds the spots that get disabled.
		this.ParkingSpotArray = GameObject.FindGameObjectsWithTag("ParkingSpot");
		UnityEngine.Object carPrefab = Resources.Load("Cars/Car_" + this.saves.SelectedCar, typeof(GameObject));
		this.TempCar = (GameObject)UnityEngine.Object.Instantiate(carPrefab);
		// Runs before the spots are hidden, since GameObject.Find cannot locate a disabled spot by
		// name.
		this.SetCarPosition();
		this.AddLevelObjects();
		this.HideParkingSpots();
		// Comes after hiding all spots so the target spot ends up active.
		this.ShowParkingSpot();
		this.saves.Pause = false;
		GameObject moneyLabel = GameObject.Find("MoneyLabel");
		moneyLabel.GetComponent<UILabel>().text = this.saves.Money.ToString();
		GameObject levelLabel = GameObject.Find("LevelLabel");
		// Pads single digits: level 7 shows "07", level 12 shows "12".
		if (this.saves.current_lvl < 10)
		{
			levelLabel.GetComponent<UILabel>().text = "0" + this.saves.current_lvl.ToString();
		}
		else
		{
			levelLabel.GetComponent<UILabel>().text = this.saves.current_lvl.ToString();
		}
		this.saves.TotalLevelsPlayed++;
		this.saves.save_on_android();
	}

	/// <summary>
	/// Activates the spot named after the level and the next parking number. Level 3 with
	/// TimesParked 0 enables "parking_spot_3_1".
	/// </summary>
	public void ShowParkingSpot()
	{
		for (int i = 0; i < this.ParkingSpotArray.Length; i++)
		{
			if (this.ParkingSpotArray[i].name == "parking_spot_" + this.saves.current_lvl + "_" + (this.TempCar.GetComponent<ParkingSpot>().TimesParked + 1))
			{
				this.ParkingSpotArray[i].gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Leaves every spot as it is when MakeSpotsVisible is set or no settings object exists.
	/// </summary>
	public void HideParkingSpots()
	{
		if (this.GameSettings != null && !this.GameSettings.GetComponent<Main>().MakeSpotsVisible)
		{
			for (int i = 0; i < this.ParkingSpotArray.Length; i++)
			{
				this.ParkingSpotArray[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// PlayArea 2 at level 5 loads "Levels/Level_2/LevelObjects_5". The instance sits at the origin
	/// except in the scene named GameLevel, which uses a fixed offset.
	/// </summary>
	public void AddLevelObjects()
	{
		Debug.Log("Levels/Level_" + this.saves.PlayArea + "/LevelObjects_" + this.saves.current_lvl);
		UnityEngine.Object levelPrefab = Resources.Load("Levels/Level_" + this.saves.PlayArea + "/LevelObjects_" + this.saves.current_lvl, typeof(GameObject));
		this.TempLevel = (GameObject)UnityEngine.Object.Instantiate(levelPrefab);
		this.TempLevel.transform.position = new Vector3(0f, 0f, 0f);
		if (Application.loadedLevelName == "GameLevel")
		{
			this.TempLevel.transform.position = new Vector3(-6.746f, 4.85f, -46.678f);
		}
	}

	/// <summary>
	/// From level 2 on, the car starts at the previous level's spot: "_1" in Parking mode and "_2"
	/// otherwise. Level 4 in Parking mode therefore uses "parking_spot_3_1". Only the yaw is
	/// copied.
	/// </summary>
	private void SetCarPosition()
	{
		if (this.saves.current_lvl > 1)
		{
			if (this.GameSettings.GetComponent<Main>().GameMode_Parking)
			{
				this.TempCar.transform.position = GameObject.Find("parking_spot_" + (this.saves.current_lvl - 1) + "_1").transform.position;
				Vector3 eulerAngles = this.TempCar.transform.rotation.eulerAngles;
				eulerAngles.y = GameObject.Find("parking_spot_" + (this.saves.current_lvl - 1) + "_1").transform.rotation.eulerAngles.y;
				this.TempCar.transform.eulerAngles = eulerAngles;
			}
			else
			{
				this.TempCar.transform.position = GameObject.Find("parking_spot_" + (this.saves.current_lvl - 1) + "_" + 2).transform.position;
				Vector3 eulerAngles = this.TempCar.transform.rotation.eulerAngles;
				eulerAngles.y = GameObject.Find("parking_spot_" + (this.saves.current_lvl - 1) + "_" + 2).transform.rotation.eulerAngles.y;
				this.TempCar.transform.eulerAngles = eulerAngles;
			}
		}
		else
		{
			this.TempCar.transform.position = GameObject.Find("Car").transform.position;
			Vector3 eulerAngles = this.TempCar.transform.rotation.eulerAngles;
			eulerAngles.y = GameObject.Find("Car").transform.rotation.eulerAngles.y;
			this.TempCar.transform.eulerAngles = eulerAngles;
		}
	}

	public Save_score saves;

	public bool ActivateFlashBack;

	[HideInInspector]
	public bool FlashBackCrash;

	[HideInInspector]
	public bool FlashBackDrive;

	[HideInInspector]
	public bool FBD;

	public Texture2D APzero;

	[HideInInspector]
	public GameObject[] ParkingSpotArray;

	[HideInInspector]
	public GameObject LevelObjects;

	private GameObject GameSettings;

	[HideInInspector]
	public GameObject TempCar;

	[HideInInspector]
	public GameObject TempLevel;
}
