// The garage scene (CustomizeMenu) and the Resources it loads: the car prefabs Cars/Car_1..17,
// Materials/* and Decals/Car_N. Art is a blank placeholder named as the scripts parse it.
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Builds the CustomizeMenu scene. The cars it shows are loaded as Resources Cars/Car_N, which
	/// MakeResource builds with Car below.
	/// </summary>
	static void Garage()
	{
		GameObject customCam = Obj("CustomCam");
		GameObject main = Obj("Main Camera", customCam);
		main.tag = "MainCamera";
		main.AddComponent<Camera>();
		UiCamera();
		GameObject root = Obj("UI Root");
		CustomizeMenu menu = root.AddComponent<CustomizeMenu>();
		menu.CustomCam = customCam;
		// The counts match what the builders make: 17 car prefabs and Bought_Car fields, and 14
		// wheel models on each wheel.
		menu.TotalCarAmmount = 17;
		menu.TotalPaintAmmount = 10;
		menu.TotalDecalAmmount = 7;
		menu.TotalWheelAmmount = 14;
		menu.TotalGlassAmmount = 10;
		menu.TotalNeonAmmount = 10;
		// Only public fields are visited. A field whose name starts with Car_Cost_ gets 100 times
		// its number minus 1: Car_Cost_1 costs 0 and Car_Cost_5 costs 400. Substring(9) skips the
		// 9 characters of Car_Cost_, so the rest must parse as a number and the field must be an
		// int. Other Texture2D and AudioClip fields are named after the field.
		foreach (FieldInfo f in typeof(CustomizeMenu).GetFields())
		{
			if (f.Name.StartsWith("Car_Cost_"))
			{
				f.SetValue(menu, 100 * (int.Parse(f.Name.Substring(9)) - 1));
			}
			else if (f.FieldType == typeof(Texture2D))
			{
				f.SetValue(menu, new Texture2D(f.Name));
			}
			else if (f.FieldType == typeof(AudioClip))
			{
				f.SetValue(menu, Clip(f.Name));
			}
		}
		menu.SelectMenu = Obj("SelectMenu", root);
		// These seven buttons continue the slot count, so they take the first screen places of
		// this scene.
		foreach (string name in new[] { "SelectCarMenu", "SelectLicensePlateMenu", "SelectGlassMenu", "SelectPaintMenu", "SelectWheelMenu", "SelectDecalsMenu", "SelectPlay" })
		{
			Button(name, menu.SelectMenu);
		}
		menu.CarMenu = Obj("CarMenu", root);
		Button("PreviousCar", menu.CarMenu);
		Button("NextCar", menu.CarMenu);
		menu.PaintMenu = Obj("PaintMenu", root);
		menu.SelectedBody_1 = Button("SelectedBody_1", menu.PaintMenu);
		foreach (string name in new[] { "PreviousPaint", "NextPaint", "PreviousDecal", "NextDecal" })
		{
			Button(name, menu.PaintMenu);
		}
		menu.WheelMenu = Obj("WheelMenu", root);
		Button("SelectWheelB", menu.WheelMenu);
		Button("SelectWheelColorB", menu.WheelMenu);
		foreach (string name in new[] { "PreviousWheel", "NextWheel", "PreviousWheelColor", "NextWheelColor" })
		{
			Button(name, menu.WheelMenu);
		}
		menu.GlassMenu = Obj("GlassMenu", root);
		Button("SelectGlassB", menu.GlassMenu);
		Button("PreviousGlass", menu.GlassMenu);
		Button("NextGlass", menu.GlassMenu);
		menu.NeonMenu = Obj("NeonMenu", root);
		Button("SelectNeonB", menu.NeonMenu);
		menu.LicensePlateMenu = Obj("LicensePlateMenu", root);
		// savedAs names the key the input's value is kept under.
		menu.LicensePlateInput = Widget<UIInput>("LicensePlateInput", menu.LicensePlateMenu).gameObject;
		menu.LicensePlateInput.GetComponent<UIInput>().savedAs = "LicensePlateInput";
		menu.PlateUnlock = Obj("PlateUnlock", menu.LicensePlateMenu);
		menu.PlateLock = Obj("PlateLock", menu.LicensePlateMenu);
		// LicensePlateUnlock is a child of PlateLock, so it is active, and can be found or
		// clicked, only while PlateLock is.
		Button("LicensePlateUnlock", menu.PlateLock);
		menu.IconHolder = Obj("IconHolder", root);
		menu.Icon_Left = Button("Icon_Left", menu.IconHolder);
		menu.Icon_Right = Button("Icon_Right", menu.IconHolder);
		// Each icon Icon_1 to Icon_6 gets a Background texture and a Locked child. It is stored
		// through reflection, so CustomizeMenu must have a public field Icon_<i> for each one, or
		// SetValue throws on the null field.
		for (int i = 1; i <= 6; i++)
		{
			GameObject icon = Button("Icon_" + i, menu.IconHolder);
			Widget<UITexture>("Background", icon);
			Obj("Locked", icon);
			typeof(CustomizeMenu).GetField("Icon_" + i).SetValue(menu, icon);
		}
		menu.Icon_Unlock = Button("Icon_Unlock", root);
		Widget<UILabel>("CostLabel", menu.Icon_Unlock);
		menu.DoneB = Button("DoneButton", root);
		// Each dialog starts hidden, but its buttons still take slots, so adding a button to a
		// dialog moves every later button on screen.
		menu.NMM = Dialog("NMM", root, "Money_Yes", "Money_No");
		menu.RGO = Dialog("RGO", root, "Rate_Yes", "Rate_Later", "Rate_Never");
		menu.SpecialOffer = Dialog("SpecialOffer", root, "OfferBG", "OfferQuit");
		menu.LimitedOffer = Dialog("LimitedOffer", root, "LimitedBG", "LimitedQuit");
		menu.Lock = Obj("Lock", root);
		menu.Unlock = Obj("Unlock", root);
		menu.APzero = new Texture2D("APzero");
		foreach (string name in new[] { "Shop_btn", "more_btn", "BackButton" })
		{
			Button(name, root);
		}
		Widget<UILabel>("MoneyLabel", root);
		// GoogleScript's saves field is filled when Wire runs after the scene is built.
		Obj("GoogleGamesManager").AddComponent<GoogleScript>();
		LoadingScreen(root);
	}

	/// <summary>A dialog that starts hidden, with its buttons.</summary>
	static GameObject Dialog(string name, GameObject parent, params string[] buttons)
	{
		// The buttons are made before the dialog is deactivated, so they are its inactive children
		// from the start.
		GameObject dialog = Obj(name, parent);
		foreach (string button in buttons)
		{
			Button(button, dialog);
		}
		dialog.SetActive(false);
		return dialog;
	}

	/// <summary>
	/// Cars/Car_N: the car with its controller, audio, parking script and Rigidbody; Body with a
	/// MeshRenderer of two materials (body, glass); four wheels, each holding the 14 wheel models
	/// and its collider; four neon lights, two license plates and two brake light flares.
	/// </summary>
	static GameObject Car(int id)
	{
		// Like LevelObjects, the root is added to built by hand so that Wire reaches the car's
		// scripts. Load caches the result, so each car id is built once per Reset.
		GameObject car = GameObject.Prefab("Car_" + id);
		built.Add(car);
		CarController controller = car.AddComponent<CarController>();
		CarUserControl control = car.AddComponent<CarUserControl>();
		CarAudio audio = car.AddComponent<CarAudio>();
		audio.ThrottleClip = Clip("Throttle");
		audio.skidClip = Clip("Skid");
		audio.StartEngine = Clip("StartEngine");
		audio.BrakeSound = Clip("BrakeSound");
		car.AddComponent<ParkingSpot>();
		car.AddComponent<Rigidbody>();
		control.Body = Obj("Body", car);
		// Material 0 is the body and material 1 the glass, matching BodyShaderNum 0 and
		// GlassShaderNum 1. Both go through Load, so every car shares the cached Material objects.
		control.Body.AddComponent<MeshRenderer>().materials = new[] { (Material)Load("Materials/Body_1"), (Material)Load("Materials/Glass_1") };
		control.Body.AddComponent<RenderCubemapReflection>();
		control.BodyShaderNum = 0;
		control.GlassShaderNum = 1;
		control.APzero = new Texture2D("APzero");
		for (int w = 1; w <= 4; w++)
		{
			GameObject wheel = Obj("Wheel_" + w, car);
			for (int m = 1; m <= 14; m++)
			{
				// The fourteen models are named Wheel_1 to Wheel_14, so each wheel holds a child
				// with the same name as a wheel, for example Wheel_1 under Wheel_1.
				GameObject model = Obj("Wheel_" + m, wheel);
				model.AddComponent<MeshRenderer>();
				model.AddComponent<RenderCubemapReflection>();
			}
			// Wheel w fills slot w minus 1. CarController steers slots 0 and 1 and drives slots 2
			// and 3, so Wheel_1 and Wheel_2 steer and Wheel_3 and Wheel_4 drive.
			controller.WheelColliders[w - 1] = Obj("WheelCollider", wheel).AddComponent<WheelCollider>();
			// One neon light is made per pass of the loop: NeonLight_1 to NeonLight_4, directly
			// under the car.
			Obj("NeonLight_" + w, car).AddComponent<MeshRenderer>();
		}
		Obj("TXT", Obj("LicensePlateFront", car)).AddComponent<TextMesh>();
		Obj("TXT", Obj("LicensePlateBack", car)).AddComponent<TextMesh>();
		control.LenseFlare_1 = Obj("LenseFlare_1", car);
		control.LenseFlare_2 = Obj("LenseFlare_2", car);
		return car;
	}
}
