// The game scenes GameLevel and GameLevel2..4 and the level prefabs Levels/Level_A/LevelObjects_L:
// the spawn point "Car" with its camera rig, the parking spots of every level, the HUD under
// "UI Root" and the touch controls; each level prefab holds two coins, an obstacle, the ground and
// two AI cars with their waypoints.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Builds one shared layout for all four GameLevel scenes, since Build sends GameLevel through
	/// GameLevel4 here. What differs per level comes from the Levels/Level_ resources, which
	/// MakeResource builds with LevelObjects when they are loaded.
	/// </summary>
	static void GameLevel()
	{
		// The UI camera is kept for hud.UIcam below. UiCamera puts it 100 units behind UiOrigin,
		// so the widgets placed around UiOrigin lie in front of it.
		Camera ui = UiCamera();
		Obj("EasyTouch").AddComponent<EasyTouch>();
		GameObject spawn = Obj("Car");
		spawn.AddComponent<MainCarScript>();
		// The rig nests Car Camera Rig1, Pivot and Pivot under the spawn point. pivot is the inner
		// Pivot, and Main Camera is its child, so the camera moves with the rig.
		GameObject pivot = Obj("Pivot", Obj("Pivot", Obj("Car Camera Rig1", spawn)));
		pivot.AddComponent<TouchCameraOrbit>().enabled = false;
		GameObject camera = Obj("Main Camera", pivot);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		Obj("LevelObjects");
		Obj("FlareSetup");
		// Makes 25 levels times 2 spots, 50 in all, each a trigger with HIT1 and HIT2 trigger
		// children at its origin. For example, level 3, k 2 sits at (60, 0, 20), turned 180
		// degrees.
		for (int level = 1; level <= 25; level++)
		{
			for (int k = 1; k <= 2; k++)
			{
				GameObject spot = Obj("parking_spot_" + level + "_" + k);
				spot.tag = "ParkingSpot";
				spot.transform.position = new Vector3(level * 20f, 0f, k * 10f);
				spot.transform.eulerAngles = new Vector3(0f, k * 90f, 0f);
				Trigger(spot);
				Trigger(Obj("HIT1", spot));
				Trigger(Obj("HIT2", spot));
			}
		}

		GameObject root = Obj("UI Root");
		HUD_CameraScript hud = root.AddComponent<HUD_CameraScript>();
		// Fills each public AudioClip field of HUD_CameraScript with a clip named after the field,
		// so a new clip field is filled without changing this loop.
		foreach (System.Reflection.FieldInfo f in typeof(HUD_CameraScript).GetFields())
		{
			if (f.FieldType == typeof(AudioClip))
			{
				f.SetValue(hud, Clip(f.Name));
			}
		}
		// Starts disabled; PauseMenuScript subscribes to EasyTouch.On_TouchStart only in OnEnable,
		// so until it is enabled it receives no touches.
		root.AddComponent<PauseMenuScript>().enabled = false;
		hud.UIcam = ui;
		hud.PauseMenu = Obj("PauseMenu", root);
		hud.PauseMenu.SetActive(false);
		hud.GearBoxParking = new Texture2D("GearBoxParking");
		hud.GearBoxGo = new Texture2D("GearBoxGo");
		hud.GearBoxBack = new Texture2D("GearBoxBack");
		hud.NGUIwheel = Widget<UITexture>("SteeringWheel", root).gameObject;
		// Same scheme as Button: half the screen size is subtracted from (200, 180) around
		// UiOrigin. The 200 by 200 collider is the wheel's touch area.
		hud.NGUIwheel.transform.position = UiOrigin + new Vector3(200f - Screen.width / 2f, 180f - Screen.height / 2f, 0f);
		hud.NGUIwheel.AddComponent<BoxCollider>().size = new Vector3(200f, 200f, 1f);
		Widget<UITexture>("gasbg", root).height = 200;
		Widget<UITexture>("brakebg", root).height = 200;
		// Each Button call takes the next slot, so the order of these calls decides where the
		// buttons sit on the UI camera's screen.
		Button("GasButton", root);
		Button("BrakeButton", root);
		hud.GearBoxO = Button("GearBox", root);
		// The gear box starts on the GearBoxParking texture.
		hud.GearBoxO.AddComponent<UITexture>().mainTexture = hud.GearBoxParking;
		Widget<UITexture>("bg", Button("CamTop", root));
		foreach (string name in new[] { "PauseButton", "LightSwitch", "more_btn" })
		{
			Button(name, root);
		}
		foreach (string name in new[] { "MoneyLabel", "LevelLabel", "TimeLabel", "CollectedStarsLabel", "HealthText" })
		{
			Widget<UILabel>(name, root);
		}
		Widget<UITexture>("HealthBar", root).width = 300;

		// GameOverScreen holds the result and score labels and three buttons, and starts inactive.
		// Its children cannot be found by GameObject.Find until it is shown.
		level_complete end = root.AddComponent<level_complete>();
		end.GameOverScreen = Obj("GameOverScreen", root);
		end.GameOverScreen.AddComponent<Highscore>();
		end.ResultLabel = Widget<UILabel>("ResultLabel", end.GameOverScreen).gameObject;
		end.ScoreLabel = Widget<UILabel>("EndScoreLabel", end.GameOverScreen).gameObject;
		end.NextLevelButton = Button("NextLevelButton", end.GameOverScreen);
		Button("RestartButton", end.GameOverScreen);
		Button("LevelSelectButton", end.GameOverScreen);
		end.GameOverScreen.SetActive(false);

		// The running score starts at 1000 and shows on ScoreLabel under UI Root, a different
		// label from EndScoreLabel on the game over screen.
		score_counter counter = Obj("ScoreCounterScript").AddComponent<score_counter>();
		counter.current_score = 1000;
		counter.NGUIlabel = Widget<UILabel>("ScoreLabel", root).gameObject;
		Obj("GoogleGamesManager").AddComponent<GoogleScript>();
		GameObject tutorial = Obj("NGUI_Tutorial", root);
		TutorialScript steps = tutorial.AddComponent<TutorialScript>();
		steps.Tut_1 = Obj("Tut_1", tutorial);
		steps.Tut_2 = Obj("Tut_2", tutorial);
		steps.Tut_3 = Obj("Tut_3", tutorial);
		LoadingScreen(root);
	}

	/// <summary>
	/// Adds a BoxCollider marked isTrigger, so the object reports overlaps through the trigger
	/// messages and does not block movement.
	/// </summary>
	static Collider Trigger(GameObject go)
	{
		BoxCollider collider = go.AddComponent<BoxCollider>();
		collider.isTrigger = true;
		return collider;
	}

	/// <summary>Levels/Level_A/LevelObjects_L.</summary>
	static GameObject LevelObjects(int level)
	{
		// The root comes from GameObject.Prefab, not from Obj, so it is added to built by hand.
		// MakeResource calls Wire after this, and Wire then reaches the scripts on the root too.
		GameObject root = GameObject.Prefab("LevelObjects_" + level);
		built.Add(root);
		for (int i = 1; i <= 2; i++)
		{
			// Two coins tagged Coin, at local (5, 0, 30) and (10, 0, 30), each a trigger.
			GameObject coin = Obj("PickUpCoin", root);
			coin.tag = "Coin";
			coin.transform.localPosition = new Vector3(5f * i, 0f, 30f);
			Trigger(coin);
		}
		Obj("PickupShowObject", root);
		Obj("Wall", root).AddComponent<BoxCollider>();
		Obj("LevelGround", root).AddComponent<BoxCollider>();

		GameObject basic = Obj("AI_Car_1", root);
		basic.AddComponent<CarAI_Basic>();
		Waypoints(root, 1, level);
		GameObject advanced = Obj("AI_Car_2", root);
		// AI_Car_2 sits 50 units along z from AI_Car_1, matching the offset that Waypoints gives
		// car 2's path.
		advanced.transform.localPosition = new Vector3(0f, 0f, 50f);
		CarAI_Advanced ai = advanced.AddComponent<CarAI_Advanced>();
		ai.FrontLeftWheel = Obj("FrontLeftWheel", advanced).AddComponent<WheelCollider>();
		ai.FrontRightWheel = Obj("FrontRightWheel", advanced).AddComponent<WheelCollider>();
		ai.RearLeftWheel = Obj("RearLeftWheel", advanced).AddComponent<WheelCollider>();
		ai.RearRightWheel = Obj("RearRightWheel", advanced).AddComponent<WheelCollider>();
		Waypoints(root, 2, level);
		return root;
	}

	/// <summary>AI_Waypoints_AI_N: four waypoints round a square; the second moves aside for this level.</summary>
	static void Waypoints(GameObject root, int car, int level)
	{
		GameObject list = Obj("AI_Waypoints_AI_" + car, root);
		Vector3[] corners = { new Vector3(0f, 0f, 20f), new Vector3(20f, 0f, 20f), new Vector3(20f, 0f, 0f), new Vector3(0f, 0f, 0f) };
		for (int i = 0; i < corners.Length; i++)
		{
			GameObject point = Obj("AI_Waypoint_" + (i + 1), list);
			// Offsets car N's square by N times 50 minus 50 along z. For car 2, the corner (20, 0,
			// 20) becomes (20, 0, 70).
			point.transform.localPosition = corners[i] + new Vector3(0f, 0f, car * 50f - 50f);
			Waypoint waypoint = point.AddComponent<Waypoint>();
			// Only AI_Waypoint_2 avoids obstacles. The flag LVL_<level> is set by reflection, so
			// Waypoint needs a public field of that name for every level loaded; otherwise
			// GetField returns null and SetValue throws.
			if (i == 1)
			{
				waypoint.ObstacleAvoider = true;
				waypoint.avoider = new Vector3(0f, 0f, 3f);
				typeof(Waypoint).GetField("LVL_" + level).SetValue(waypoint, true);
			}
		}
	}
}
