/*
 * Checks the driving scene. Level runs the menu once, then starts a new run directly in the
 * GameLevel scene at the chosen level. Each test then drives the controls with press, drag, click,
 * key and speed commands. Car, Wheel and Cam reach the spawned car, its wheel colliders and the
 * camera rig for direct assertions.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>A run that starts in a game scene on the save a first run made in the menu.</summary>
	public static Play Level(int level = 1, params string[] args)
	{
		Play first = new Play(args);
		first.Do("frames 60\nclick Like_btn");
		// The second run gets the caller's arguments followed by --scene GameLevel.
		string[] all = new string[args.Length + 2];
		args.CopyTo(all, 0);
		all[args.Length] = "--scene";
		all[args.Length + 1] = "GameLevel";
		Play play = Play.Again(first, all);
		// Set on the save before any frame of the new run is stepped.
		Saves().current_lvl = level;
		play.Do("frames 5");
		return play;
	}

	public static Save_score Saves()
	{
		return GameObject.Find("SAVES").GetComponent<Save_score>();
	}

	public static GameObject Car()
	{
		// The spawned car is held as TempCar by MainCarScript on the object named Car.
		return GameObject.Find("Car").GetComponent<MainCarScript>().TempCar;
	}

	static WheelCollider Wheel(int num)
	{
		// num counts from 1; in these tests wheels 1 and 2 steer and brake, and wheel 3 is driven.
		return Car().GetComponent<CarController>().WheelColliders[num - 1];
	}

	static Transform Cam()
	{
		return GameObject.Find("Main Camera").transform.parent;
	}

	[Fact]
	public void LevelStartSpawnsTheCarAndShowsOnlyTheNextSpot()
	{
		Play play = Level();
		Assert.Equal("Car_1(Clone)", Car().name);
		Assert.Equal(GameObject.Find("Car").transform.position, Car().transform.position);
		Assert.Equal("01", play.Get("get LevelLabel UILabel text"));
		Assert.Equal("True", play.Get("get parking_spot_1_1 GameObject activeSelf"));
		Assert.Equal("False", play.Get("get parking_spot_1_2 GameObject activeSelf"));
		Assert.Equal("1", play.Get("pref TotalLevelsPlayed"));
		Assert.NotNull(GameObject.Find("PickUpCoin"));

		// Level 3 spawns the car on parking_spot_2_1 facing 90 degrees; in ParkMultiple mode it
		// starts on parking_spot_2_2 and spot 3_1 is shown.
		Level(3);
		Assert.Equal(Engine.FindAny("parking_spot_2_1").transform.position, Car().transform.position);
		Assert.Equal(90f, Car().transform.eulerAngles.y, 2);
		Play multiple = Level(3, "--mode", "ParkMultiple");
		Assert.Equal(Engine.FindAny("parking_spot_2_2").transform.position, Car().transform.position);
		Assert.Equal("03", multiple.Get("get LevelLabel UILabel text"));
		Assert.Equal("True", multiple.Get("get parking_spot_3_1 GameObject activeSelf"));
	}

	[Fact]
	public void GearGasBrakeSteeringAndLights()
	{
		Play play = Level();
		play.Do("press GasButton\nframes 3\nrelease");
		// In gear 0 the gas gives no drive; one GearBox click selects gear 1, after which the gas
		// drives wheel 3 but not wheel 1.
		Assert.Equal(0f, Wheel(3).motorTorque);
		play.Do("click GearBox");
		Assert.Equal(1, Car().GetComponent<CarController>().GearMode);
		Assert.Equal("GearBoxGo", play.Get("get GearBox UITexture mainTexture").Split(' ')[0]);
		play.Do("press GasButton\nframes 3");
		Assert.True(Wheel(3).motorTorque > 0f);
		Assert.Equal(0f, Wheel(1).motorTorque);
		play.Do("release\npress BrakeButton\nframes 3");
		Assert.True(Wheel(1).brakeTorque > 0f);
		Assert.True(Car().transform.Find("LenseFlare_1").gameObject.activeSelf);
		// A sideways drag of 60 turns both front wheels by the same angle and leaves wheel 3
		// straight.
		play.Do("release\nframes 2\npress SteeringWheel\ndrag 60 0\nframes 2");
		Assert.True(Wheel(1).steerAngle < 0f || Wheel(1).steerAngle > 0f);
		Assert.Equal(Wheel(1).steerAngle, Wheel(2).steerAngle);
		Assert.Equal(0f, Wheel(3).steerAngle);
		play.Do("release\nclick LightSwitch");
		Assert.Equal("False", play.Get("get FlareSetup GameObject activeSelf"));
	}

	[Fact]
	public void GearChangeIsRefusedAtSpeed()
	{
		Play play = Level();
		// At speed 2 the gear stays at 0; at speed 0 it moves to 1, and at 0.5 to 2, which is
		// reverse.
		play.Do("speed 2\nclick GearBox");
		Assert.Equal(0, Car().GetComponent<CarController>().GearMode);
		play.Do("speed 0\nclick GearBox\nspeed 0.5\nclick GearBox");
		Assert.Equal(2, Car().GetComponent<CarController>().GearMode);
		Assert.True(Car().GetComponent<CarController>().GoReverse);
	}

	[Fact]
	public void CameraMovesToThePresetViewsThenOrbitsFreely()
	{
		Play play = Level();
		// The top view settles at a pitch of 53 to 56 degrees with orbit on; a drag turns orbit
		// off until the move ends, which is near 65 degrees of yaw after a sideways drag of -100
		// and near 0 after a vertical drag.
		play.Do("click CamTop\nframes 60");
		Assert.InRange(Cam().localEulerAngles.x, 53f, 56f);
		Assert.True(Cam().GetComponent<TouchCameraOrbit>().enabled);
		play.Do("press CamTop\ndrag -100 0\nrelease");
		Assert.False(Cam().GetComponent<TouchCameraOrbit>().enabled);
		play.Do("frames 80");
		Assert.InRange(Cam().localEulerAngles.y, 63.5f, 66.5f);
		Assert.True(Cam().GetComponent<TouchCameraOrbit>().enabled);
		play.Do("press CamTop\ndrag 0 -100\nrelease\nframes 80");
		Assert.InRange(Cam().localEulerAngles.y, 0f, 1.5f);
		Assert.True(Cam().GetComponent<TouchCameraOrbit>().enabled);
	}

	[Fact]
	public void PauseFreezesTheCarAndResumesByKeyOrTouch()
	{
		Play play = Level();
		// While paused, PopOpen is 1, the car is frozen and the gas gives no torque; Escape or a
		// second PauseButton click resumes with PopOpen 0 and no constraints.
		play.Do("click GearBox\npress GasButton\nframes 2\nrelease\nclick PauseButton\npress GasButton\nframes 3");
		Assert.Equal("1", play.Get("pref PopOpen"));
		Assert.Equal("True", play.Get("get PauseMenu GameObject activeSelf"));
		Assert.Equal("True", play.Get("get UI Root PauseMenuScript enabled"));
		Assert.Equal(RigidbodyConstraints.FreezeAll, Car().rigidbody.constraints);
		Assert.Equal(0f, Wheel(3).motorTorque);
		play.Do("release\nkey Escape\nframes 1");
		Assert.Equal("0", play.Get("pref PopOpen"));
		Assert.Equal("False", play.Get("get PauseMenu GameObject activeSelf"));
		Assert.Equal(RigidbodyConstraints.None, Car().rigidbody.constraints);
		play.Do("click PauseButton\nclick PauseButton\nframes 1");
		Assert.Equal("False", play.Get("get SAVES Save_score Pause"));
		Assert.Equal("0", play.Get("pref PopOpen"));
		Assert.Equal("False", play.Get("get UI Root PauseMenuScript enabled"));
		Assert.Equal("False", play.Get("get PauseMenu GameObject activeSelf"));
		Assert.Equal(RigidbodyConstraints.None, Car().rigidbody.constraints);
	}

	[Fact]
	public void EngineSoundStartsThenThrottleFollowsSpeed()
	{
		Play play = Level();
		AudioSource[] sources = Car().GetComponents<AudioSource>();
		Assert.Equal("StartEngine", sources[0].lastOneShot.name);
		// At speed 10 with the gas held, the fourth source reaches volume 0.75 and pitch 0.875;
		// pausing sets its volume to 0.
		play.Do("frames 60\nclick GearBox\nspeed 10\npress GasButton\nframes 3");
		AudioSource throttle = sources[3];
		Assert.Equal(0.75f, throttle.volume, 3);
		Assert.Equal(0.875f, throttle.pitch, 3);
		play.Do("release\nkey Escape\nframes 1");
		Assert.Equal(0f, throttle.volume);
		Vector3 home = Car().transform.position;
		// Resuming 1000 units away removes every AudioSource; back at home, the gas builds them
		// again, with 0.75 on the third.
		Car().transform.position = home + new Vector3(1000f, 0f, 0f);
		play.Do("key Escape\nframes 1");
		Assert.Empty(Car().GetComponents<AudioSource>());
		Car().transform.position = home;
		play.Do("press GasButton\nframes 3");
		Assert.Equal(0.75f, Car().GetComponents<AudioSource>()[2].volume, 3);
	}

	[Fact]
	public void AiCarsFollowTheirWaypoints()
	{
		Play play = Level();
		CarAI_Basic basic = GameObject.Find("AI_Car_1").GetComponent<CarAI_Basic>();
		Transform first = GameObject.Find("AI_Waypoints_AI_1").transform.GetChild(0);
		// The basic AI starts aimed at the first waypoint and closes on it within 20 frames.
		Assert.Equal(first.position, basic.Target);
		Vector3 start = basic.transform.position;
		play.Do("frames 20");
		Assert.True(Vector3.Distance(basic.transform.position, first.position) < Vector3.Distance(start, first.position));

		Transform second = GameObject.Find("AI_Waypoints_AI_1").transform.GetChild(1);
		basic.WaypointNumber = 1;
		basic.GetNextWaypoint();
		// Before LVL_1 is cleared on the second waypoint, the target sits 3 further along z; after
		// that it is the waypoint itself, and number 4 wraps to 1.
		Assert.Equal(second.position + new Vector3(0f, 0f, 3f), basic.Target);
		second.GetComponent<Waypoint>().LVL_1 = false;
		basic.WaypointNumber = 1;
		basic.GetNextWaypoint();
		Assert.Equal(second.position, basic.Target);
		basic.WaypointNumber = 4;
		basic.GetNextWaypoint();
		Assert.Equal(1, basic.WaypointNumber);

		CarAI_Advanced advanced = GameObject.Find("AI_Car_2").GetComponent<CarAI_Advanced>();
		// The advanced AI drives its front-left wheel with EngineTorque; after its target is
		// turned to 180 and 151 frames pass, the car faces 90 degrees on waypoint 2.
		Assert.Equal(advanced.EngineTorque, advanced.FrontLeftWheel.motorTorque);
		Transform target = advanced.Target;
		target.eulerAngles = new Vector3(0f, 180f, 0f);
		play.Do("frames 151");
		Assert.Equal(90f, advanced.transform.eulerAngles.y, 1);
		Assert.Equal(2, advanced.WaypointNumber);
	}
}
