/*
 * Drives one car and applies its saved customization in a Unity scene. Start derives the car's
 * number from its GameObject name, loads its decal textures, and on a first run writes the default
 * choices to PlayerPrefs. LoadCar then reads the saved choices back and SetCarCustomization
 * applies them to body and glass materials, neons, license plates and wheel variants. Outside the
 * customize scene, FixedUpdate feeds HUD throttle and steering to CarController each physics step
 * and handles brake flares and freezing. UnlockItem sets purchase flags, then saves and reloads
 * them under keys built from "Car_" and the car number.
 */
using System;
using UnityEngine;

/// <summary>
/// Makes Unity add a CarController alongside this component, so the GetComponent call in Awake
/// always finds one.
/// </summary>
[RequireComponent(typeof(CarController))]
public class CarUserControl : MonoBehaviour
{
    /// <summary>
    /// Steering (h) and throttle (v) read from the HUD each physics step and passed unchanged to
    /// CarController.Move.
    /// </summary>
    [HideInInspector]
    public float h, v;
    /// <summary>
    /// Set while a negative throttle is held and the car is not reversing; FixedUpdate turns the
    /// brake flares on from it.
    /// </summary>
    [HideInInspector]
    public bool Braking;
    /// <summary>
    /// Mirrors the per-car "_FirstSave" PlayerPrefs flag; Start clears it after the first default
    /// save.
    /// </summary>
    public bool FirstSave;
    
    private CarController car;

    [HideInInspector]
    public GameObject Wheel_1, Wheel_2, Wheel_3, Wheel_4;
    [HideInInspector]
    GameObject Icon_Unlock;
    GameObject HUD, SteerW;
    Texture2D[] TempCarDecals;
    GameObject LicensePlateFront, LicensePlateBack;
    /// <summary>
    /// Parsed in Start from characters 4 and 5 of the GameObject name, and part of every
    /// PlayerPrefs key this class reads or writes.
    /// </summary>
    int CarID;
    public Save_score saves;
    public RotatableGuiItem Steer;

    public Material BrakeShader;
    public GameObject Body, LenseFlare_1, LenseFlare_2;
    /// <summary>
    /// Indices into the Body renderer's material array: the slot that gets the paint material and
    /// the slot that gets the glass material.
    /// </summary>
    public int BodyShaderNum = 1, GlassShaderNum = 1;
    /// <summary>
    /// Decal texture used whenever the decal selection is 3 or below.
    /// </summary>
    public Texture2D APzero;
    public bool LightsOn = true;
    GameObject TempLight;

    [HideInInspector]
    public int SelectedPaint = 1, SelectedDecals = 1, SelectedWheels = 1, SelectedWheelsColor = 1, SelectedGlass = 1, SelectedNeon = 1;
    [HideInInspector]
    public int OriginalSelectedPaint = 1, OriginalSelectedDecals = 1, OriginalSelectedWheels = 1, OriginalSelectedWheelsColor = 1, OriginalSelectedGlass = 1, OriginalSelectedNeon = 1;

    [HideInInspector]
    public bool
        Bought_Paint_1 = true,Bought_Paint_2, Bought_Paint_3, Bought_Paint_4, Bought_Paint_5, Bought_Paint_6, Bought_Paint_7, Bought_Paint_8, Bought_Paint_9, Bought_Paint_10;
    [HideInInspector]
    public bool
        Bought_Decals_1 = true, Bought_Decals_2, Bought_Decals_3, Bought_Decals_4, Bought_Decals_5, Bought_Decals_6, Bought_Decals_7, Bought_Decals_8, Bought_Decals_9, Bought_Decals_10;
    [HideInInspector]
    public bool
        Bought_Wheels_1 = true,Bought_Wheels_2, Bought_Wheels_3, Bought_Wheels_4, Bought_Wheels_5, Bought_Wheels_6, Bought_Wheels_7, Bought_Wheels_8, Bought_Wheels_9, Bought_Wheels_10, Bought_Wheels_11, Bought_Wheels_12, Bought_Wheels_13, Bought_Wheels_14;
    [HideInInspector]
    public bool
        Bought_WheelsColor_1 = true, Bought_WheelsColor_2, Bought_WheelsColor_3, Bought_WheelsColor_4, Bought_WheelsColor_5, Bought_WheelsColor_6, Bought_WheelsColor_7, Bought_WheelsColor_8, Bought_WheelsColor_9, Bought_WheelsColor_10;
    [HideInInspector]
    public bool
        Bought_Glass_1 = true, Bought_Glass_2, Bought_Glass_3, Bought_Glass_4, Bought_Glass_5, Bought_Glass_6, Bought_Glass_7, Bought_Glass_8, Bought_Glass_9, Bought_Glass_10;
    [HideInInspector]
    public bool
        Bought_Neon_1 = true, Bought_Neon_2, Bought_Neon_3, Bought_Neon_4, Bought_Neon_5, Bought_Neon_6, Bought_Neon_7, Bought_Neon_8, Bought_Neon_9, Bought_Neon_10;

    /// <summary>
    /// Caches the CarController in Awake, so it is ready before Start and before the first
    /// FixedUpdate.
    /// </summary>
    void Awake()
    {
        car = GetComponent<CarController>();
    }
    void Start ()
    {
        // Cached for LightSwitch, which looks the object up again if this is null.
        TempLight = GameObject.Find("FlareSetup");
        if (Application.loadedLevelName == "CustomizeMenu")
        {
            // Only searched for in the customize scene.
            Icon_Unlock = GameObject.Find("UnlockBG");
        }
        LenseFlare_1.SetActive(false);
        LenseFlare_2.SetActive(false);
        HUD = GameObject.Find("UI Root");
        SteerW = GameObject.Find("SteeringWheel");
        // Tries a two-digit number first, then falls back to one digit. For a name such as
        // "Car_12", "12" parses to 12. For "Car_3(Clone)", "3(" fails and the single character "3"
        // gives 3. The name must be at least six characters long for the first Substring to
        // succeed.
        if (int.TryParse(gameObject.name.Substring(4, 2), out CarID)){CarID = CarID;}
        else{CarID = int.Parse(gameObject.name.Substring(4, 1));}

        // Decal textures come from a folder keyed by saves.SelectedCar, while the PlayerPrefs keys
        // use CarID.
        Texture2D[] TempDecals = Resources.LoadAll<Texture2D>("Decals/Car_" + saves.SelectedCar);
        // Thirteen slots, filled by the last digit of each texture name, so only slots 0 to 9 can
        // ever be filled.
        TempCarDecals = new Texture2D[13];

        // Slot 0 gets the first loaded texture, which needs at least one texture in the folder. A
        // texture whose name ends in 0 then replaces it.
        TempCarDecals[0] = TempDecals[0];
        for (int i = 0; i < TempDecals.Length; i++)
        {
            Debug.Log(int.Parse(TempDecals[i].name.Substring(TempDecals[i].name.Length - 1)));
            // The last character of each name picks the slot: "Decal_5" lands in slot 5. The name
            // must end in a digit or int.Parse throws, and two names ending in the same digit
            // leave the later one in the slot.
            TempCarDecals[int.Parse(TempDecals[i].name.Substring(TempDecals[i].name.Length - 1))] = TempDecals[i];
        }
        // PlayerPrefs.GetInt returns 0 for a missing key, so only an explicit stored 1 counts as a
        // first save.
        FirstSave = PlayerPrefs.GetInt("Car_" + CarID + "_FirstSave") == 1 ? true : false;
        if (FirstSave == true)
        {
            // The flag is cleared in memory and in PlayerPrefs before saving, so the default write
            // happens once per car.
            FirstSave = false;
            Debug.Log("First Save Car: " + CarID);
            PlayerPrefs.SetInt("Car_" + CarID + "_FirstSave", 0);
            // Writes the field defaults (every selection 1, item 1 of each category bought) so the
            // LoadCar call right after reads them back.
            SaveCar();
        }
        // The order matters: LoadCar must fill the selections before SetCarCustomization applies
        // them. SetCarCustomization also repeats FindWheels and DeactivateWheels itself.
        LoadCar();
        FindWheels();
        DeactivateWheels();
        SetCarCustomization();
    }
    void FixedUpdate ()
    {
        //Customze Menu
        if (Application.loadedLevelName != "CustomizeMenu")
        {
            // pass the input to the car!
            if (PlayerPrefs.GetInt("PopOpen") == 1)
            {
                // A stored "PopOpen" of 1 stops the wheels and freezes all rigidbody motion, and
                // takes precedence over pause and input.
                car.ProcessWheels(0f);
                rigidbody.constraints = RigidbodyConstraints.FreezeAll;
            }
            else
            {
                if (saves.Pause == false)
                {
                    // Clears any freeze from an earlier popup or pause step before the car is
                    // driven.
                    rigidbody.constraints = RigidbodyConstraints.None;
                    if (car.GoReverse == false)
                    {
                        if (Braking == true)
                        {
                            // The flares follow Braking from the previous physics step, because
                            // Braking is only updated further down.
                            LenseFlare_1.SetActive(true);
                            LenseFlare_2.SetActive(true);
                        }
                        else
                        {
                            LenseFlare_1.SetActive(false);
                            LenseFlare_2.SetActive(false);
                        }
                    }
                    else
                    {
                        // While reversing, the flares stay on whatever Braking holds.
                        LenseFlare_1.SetActive(true);
                        LenseFlare_2.SetActive(true);
                    }
                    // Input stops when the level is completed or failed. The car is not frozen
                    // then, so it keeps moving under physics with no new input.
                    if (saves.level_comp == false && saves.level_failed == false)
                    {
                        // Throttle and wheel angle come from the HUD_CameraScript on "UI Root",
                        // which is looked up again with GetComponent on every physics step.
                        v = HUD.GetComponent<HUD_CameraScript>().CarThrottle;
                        h = HUD.GetComponent<HUD_CameraScript>().wheelAngleScaledToOne;


                        if (car.GoReverse == false)
                        {
                            // Negative throttle while going forward counts as braking; zero or
                            // positive clears it.
                            if (v < 0)
                            {
                                Braking = true;
                            }
                            else
                            {
                                Braking = false;
                            }
                        }

                        // Both values go straight to CarController.Move.
                        car.Move(h, v);
                    }
                }
                else
                {
                    //Keep car still when paused
                    car.ProcessWheels(0f);
                    // Pausing uses the same stop-and-freeze as the popup case.
                    rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                }
            }
        }
        else if (Application.loadedLevelName == "CustomizeMenu")
        {
        }
    }

    /// <summary>
    /// Restores the Original selections and reapplies them. The Bought flags and PlayerPrefs are
    /// left untouched.
    /// </summary>
    public void BackToOriginal()
    {
        SelectedPaint = OriginalSelectedPaint;
        SelectedDecals = OriginalSelectedDecals;
        SelectedWheels = OriginalSelectedWheels;
        SelectedWheelsColor = OriginalSelectedWheelsColor;
        SelectedGlass = OriginalSelectedGlass;
        SelectedNeon = OriginalSelectedNeon;
        SetCarCustomization();
    }

    public void FindWheels()
    {
        // The children must be named "Wheel_1" to "Wheel_4". FindChild returns null for a missing
        // name, and reading .gameObject on that throws.
        Wheel_1 = transform.FindChild("Wheel_1").gameObject;
        Wheel_2 = transform.FindChild("Wheel_2").gameObject;
        Wheel_3 = transform.FindChild("Wheel_3").gameObject;
        Wheel_4 = transform.FindChild("Wheel_4").gameObject;
    }
    /// <summary>
    /// Hides every numbered variant under each of the four wheels so that SetCarCustomization can
    /// then show a single one.
    /// </summary>
    public void DeactivateWheels()
    {
        for (int W = 1; W <= 4; W++)
        {
            // Reads the public Wheel_1 to Wheel_4 fields by name through reflection, so those
            // fields must stay public and keep these names.
            GameObject Wheel = (GameObject)GetType().GetField("Wheel_" + W).GetValue(this);
            // Treats one child as something other than a variant: with 15 children it hides
            // "Wheel_1" through "Wheel_14". Each of those names must exist under the wheel.
            for (int i = 1; i <= Wheel.transform.childCount - 1; i++)
            {
                Wheel.transform.FindChild("Wheel_" + i).gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Rebuilds the car's look from the Selected fields. It first resets the wheel variants, then
    /// sets license text, body and glass materials, decal, reflections, neons and the chosen wheel,
    /// and finally regenerates reflections.
    /// </summary>
    public void SetCarCustomization()
    {
        Debug.Log("Customize car");
        //Find all wheels and deactivate
        FindWheels();
        DeactivateWheels();
        //Set License
        LicensePlateFront = transform.FindChild("LicensePlateFront").transform.FindChild("TXT").gameObject;
        LicensePlateBack = transform.FindChild("LicensePlateBack").transform.FindChild("TXT").gameObject;
        // Both plates show the same saves.LicensePlate text.
        LicensePlateFront.GetComponent<TextMesh>().text = saves.LicensePlate;
        LicensePlateBack.GetComponent<TextMesh>().text = saves.LicensePlate;
        GameObject Wheel;

        //Set painting
        Material[] body_materials = Body.GetComponent<MeshRenderer>().materials;
        // Unity's materials getter returns an array, so slots changed here only reach the renderer
        // when the array is assigned back further down.
        body_materials[BodyShaderNum] = Resources.Load<Material>("Materials/Body_" + SelectedPaint);
        body_materials[GlassShaderNum] = Resources.Load<Material>("Materials/Glass_" + SelectedGlass);

        //Set decals
        body_materials[BodyShaderNum].SetTexture("_DecalMap", null);
        body_materials[BodyShaderNum].SetTexture("_DecalMap", APzero);
        // Selections 1 to 3 keep APzero. Higher values map to decal slot SelectedDecals - 3, so
        // SelectedDecals 6 uses TempCarDecals[3].
        if (SelectedDecals - 3 > 0)
        {
            body_materials[BodyShaderNum].SetTexture("_DecalMap", TempCarDecals[SelectedDecals - 3]);
        }

        //Remove all cube reflections if turned off
        if (PlayerPrefs.GetInt("HighQualityCars") == 0)
        {
            body_materials[BodyShaderNum].SetTexture("_Cube", null);
            body_materials[GlassShaderNum].SetTexture("_Cube", null);
        }
        else
        {
            // Marks the body cubemap as not created, so the Regenerate call at the end rebuilds
            // it.
            Body.GetComponent<RenderCubemapReflection>().CubeMapCreated = false;
        }
        // Reassigning the array is what applies the new paint and glass materials to the renderer.
        Body.GetComponent<MeshRenderer>().materials = body_materials;

        //Set Neons
        for (int i = 1; i <= 4; i++)
        {
            // Neon 1 or lower hides all four neon renderers. Higher values show them with material
            // "Neon_" + SelectedNeon.
            if (SelectedNeon > 1)
            {
                transform.FindChild("NeonLight_" + i).gameObject.GetComponent<MeshRenderer>().enabled = true;
                transform.FindChild("NeonLight_" + i).gameObject.GetComponent<MeshRenderer>().material = Resources.Load<Material>("Materials/Neon_" + SelectedNeon);
            }
            else
            {
                transform.FindChild("NeonLight_" + i).gameObject.GetComponent<MeshRenderer>().enabled = false;
            }
        }

        //Set Wheels
        for (int W = 1; W <= 4; W++)
        {
            Wheel = (GameObject)GetType().GetField("Wheel_" + W).GetValue(this);

            // Only the selected variant is turned on, since DeactivateWheels has just hidden every
            // numbered variant.
            Wheel.transform.FindChild("Wheel_" + SelectedWheels).gameObject.SetActive(true);
            // The wheel color is a separate resource, "Materials/Wheel_" + SelectedWheelsColor,
            // applied to the active variant.
            Wheel.transform.FindChild("Wheel_" + SelectedWheels).gameObject.GetComponent<MeshRenderer>().material = Resources.Load<Material>("Materials/Wheel_" + SelectedWheelsColor);
            if (PlayerPrefs.GetInt("HighQualityCars") == 0)
            {
                // Reading .material here gives the renderer its own material instance, so clearing
                // _Cube affects only this wheel.
                Wheel.transform.FindChild("Wheel_" + SelectedWheels).gameObject.GetComponent<MeshRenderer>().material.SetTexture("_Cube", null);
                Wheel.transform.FindChild("Wheel_" + SelectedWheels).GetComponent<RenderCubemapReflection>().enabled = false;
            }
            else
            {
                Wheel.transform.FindChild("Wheel_" + SelectedWheels).GetComponent<RenderCubemapReflection>().enabled = true;
                // The reflection component is enabled before Regenerate is called on it.
                Wheel.transform.FindChild("Wheel_" + SelectedWheels).GetComponent<RenderCubemapReflection>().Regenerate();
            }
        }

        //Refresh reflections
        if (PlayerPrefs.GetInt("HighQualityCars") == 1)
        {
            // Runs after the new body materials are assigned, so the rebuilt reflection uses the
            // current body.
            Body.GetComponent<RenderCubemapReflection>().Regenerate();
        }
    }
    /// <summary>
    /// Writes the six selections and all sixty-four purchase flags for this CarID. The key format
    /// must match LoadCar exactly; note there is no separator between the car number and the field
    /// name.
    /// </summary>
    public void SaveCar()
    {
        int count = 0;
        //Save the items for the car
        PlayerPrefs.SetInt("Car_" + CarID + "SelectedPaint", SelectedPaint);
        PlayerPrefs.SetInt("Car_" + CarID + "SelectedDecals", SelectedDecals);
        PlayerPrefs.SetInt("Car_" + CarID + "SelectedWheels", SelectedWheels);
        PlayerPrefs.SetInt("Car_" + CarID + "SelectedWheelsColor", SelectedWheelsColor);
        PlayerPrefs.SetInt("Car_" + CarID + "SelectedGlass", SelectedGlass);
        PlayerPrefs.SetInt("Car_" + CarID + "SelectedNeon", SelectedNeon);


        //Save bought items
        count = 1;
        for (; count <= 10; count++)
        {
            // Reflection reads the public fields Bought_Paint_1 to Bought_Paint_10 by name and
            // stores true as 1 and false as 0. Each loop bound must match the number of declared
            // fields, or GetField returns null.
            PlayerPrefs.SetInt("Car_" + CarID + "Bought_Paint_" + count, (bool)GetType().GetField("Bought_Paint_" + count).GetValue(this) == true ? 1 : 0);
        }
        count = 1;
        for (; count <= 10; count++)
        {
            PlayerPrefs.SetInt("Car_" + CarID + "Bought_Decals_" + count, (bool)GetType().GetField("Bought_Decals_" + count).GetValue(this) == true ? 1 : 0);
        }
        count = 1;
        // Wheels has 14 flags, while every other category has 10.
        for (; count <= 14; count++)
        {
            PlayerPrefs.SetInt("Car_" + CarID + "Bought_Wheels_" + count, (bool)GetType().GetField("Bought_Wheels_" + count).GetValue(this) == true ? 1 : 0);
        }
        count = 1;
        for (; count <= 10; count++)
        {
            PlayerPrefs.SetInt("Car_" + CarID + "Bought_WheelsColor_" + count, (bool)GetType().GetField("Bought_WheelsColor_" + count).GetValue(this) == true ? 1 : 0);
        }
        count = 1;
        for (; count <= 10; count++)
        {
            PlayerPrefs.SetInt("Car_" + CarID + "Bought_Glass_" + count, (bool)GetType().GetField("Bought_Glass_" + count).GetValue(this) == true ? 1 : 0);
        }
        count = 1;
        for (; count <= 10; count++)
        {
            PlayerPrefs.SetInt("Car_" + CarID + "Bought_Neon_" + count, (bool)GetType().GetField("Bought_Neon_" + count).GetValue(this) == true ? 1 : 0);
        }
    }
    /// <summary>
    /// Reads back what SaveCar wrote. A missing key gives 0, so a car that was never saved loads
    /// every selection as 0 and every flag as false.
    /// </summary>
    public void LoadCar()
    {
        // A loaded selection of 0 reaches SetCarCustomization as-is and forms names such as
        // "Materials/Body_0".
        SelectedPaint = PlayerPrefs.GetInt("Car_" + CarID + "SelectedPaint");
        SelectedDecals = PlayerPrefs.GetInt("Car_" + CarID + "SelectedDecals");
        SelectedWheels = PlayerPrefs.GetInt("Car_" + CarID + "SelectedWheels");
        SelectedWheelsColor = PlayerPrefs.GetInt("Car_" + CarID + "SelectedWheelsColor");
        SelectedGlass = PlayerPrefs.GetInt("Car_" + CarID + "SelectedGlass");
        SelectedNeon = PlayerPrefs.GetInt("Car_" + CarID + "SelectedNeon");

        //Bought
        Bought_Paint_1 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Paint_1") == 1 ? true : false;
        Bought_Paint_2 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Paint_2") == 1 ? true : false;
        Bought_Paint_3 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Paint_3") == 1 ? true : false;
        Bought_Paint_4 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Paint_4") == 1 ? true : false;
        Bought_Paint_5 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Paint_5") == 1 ? true : false;
        Bought_Paint_6 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Paint_6") == 1 ? true : false;
        Bought_Paint_7 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Paint_7") == 1 ? true : false;
        Bought_Paint_8 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Paint_8") == 1 ? true : false;
        Bought_Paint_9 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Paint_9") == 1 ? true : false;
        Bought_Paint_10 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Paint_10") == 1 ? true : false;

        Bought_Decals_1 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Decals_1") == 1 ? true : false;
        Bought_Decals_2 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Decals_2") == 1 ? true : false;
        Bought_Decals_3 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Decals_3") == 1 ? true : false;
        Bought_Decals_4 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Decals_4") == 1 ? true : false;
        Bought_Decals_5 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Decals_5") == 1 ? true : false;
        Bought_Decals_6 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Decals_6") == 1 ? true : false;
        Bought_Decals_7 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Decals_7") == 1 ? true : false;
        Bought_Decals_8 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Decals_8") == 1 ? true : false;
        Bought_Decals_9 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Decals_9") == 1 ? true : false;
        Bought_Decals_10 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Decals_10") == 1 ? true : false;

        Bought_Wheels_1 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Wheels_1") == 1 ? true : false;
        Bought_Wheels_2 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Wheels_2") == 1 ? true : false;
        Bought_Wheels_3 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Wheels_3") == 1 ? true : false;
        Bought_Wheels_4 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Wheels_4") == 1 ? true : false;
        Bought_Wheels_5 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Wheels_5") == 1 ? true : false;
        Bought_Wheels_6 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Wheels_6") == 1 ? true : false;
        Bought_Wheels_7 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Wheels_7") == 1 ? true : false;
        Bought_Wheels_8 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Wheels_8") == 1 ? true : false;
        Bought_Wheels_9 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Wheels_9") == 1 ? true : false;
        Bought_Wheels_10 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Wheels_10") == 1 ? true : false;
        Bought_Wheels_11 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Wheels_11") == 1 ? true : false;
        Bought_Wheels_12 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Wheels_12") == 1 ? true : false;
        Bought_Wheels_13 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Wheels_13") == 1 ? true : false;
        Bought_Wheels_14 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Wheels_14") == 1 ? true : false;

        Bought_WheelsColor_1 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_WheelsColor_1") == 1 ? true : false;
        Bought_WheelsColor_2 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_WheelsColor_2") == 1 ? true : false;
        Bought_WheelsColor_3 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_WheelsColor_3") == 1 ? true : false;
        Bought_WheelsColor_4 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_WheelsColor_4") == 1 ? true : false;
        Bought_WheelsColor_5 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_WheelsColor_5") == 1 ? true : false;
        Bought_WheelsColor_6 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_WheelsColor_6") == 1 ? true : false;
        Bought_WheelsColor_7 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_WheelsColor_7") == 1 ? true : false;
        Bought_WheelsColor_8 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_WheelsColor_8") == 1 ? true : false;
        Bought_WheelsColor_9 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_WheelsColor_9") == 1 ? true : false;
        Bought_WheelsColor_10 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_WheelsColor_10") == 1 ? true : false;

        Bought_Glass_1 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Glass_1") == 1 ? true : false;
        Bought_Glass_2 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Glass_2") == 1 ? true : false;
        Bought_Glass_3 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Glass_3") == 1 ? true : false;
        Bought_Glass_4 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Glass_4") == 1 ? true : false;
        Bought_Glass_5 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Glass_5") == 1 ? true : false;
        Bought_Glass_6 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Glass_6") == 1 ? true : false;
        Bought_Glass_7 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Glass_7") == 1 ? true : false;
        Bought_Glass_8 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Glass_8") == 1 ? true : false;
        Bought_Glass_9 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Glass_9") == 1 ? true : false;
        Bought_Glass_10 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Glass_10") == 1 ? true : false;

        Bought_Neon_1 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Neon_1") == 1 ? true : false;
        Bought_Neon_2 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Neon_2") == 1 ? true : false;
        Bought_Neon_3 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Neon_3") == 1 ? true : false;
        Bought_Neon_4 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Neon_4") == 1 ? true : false;
        Bought_Neon_5 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Neon_5") == 1 ? true : false;
        Bought_Neon_6 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Neon_6") == 1 ? true : false;
        Bought_Neon_7 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Neon_7") == 1 ? true : false;
        Bought_Neon_8 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Neon_8") == 1 ? true : false;
        Bought_Neon_9 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Neon_9") == 1 ? true : false;
        Bought_Neon_10 = PlayerPrefs.GetInt("Car_" + CarID + "Bought_Neon_10") == 1 ? true : false;
    }
    /// <summary>
    /// Sets a single purchase flag chosen by category string and one-based ID. The categories are
    /// "Paint", "Glass", "Decal", "Wheel", "WheelsColor" and "Neon", and the match is
    /// case-sensitive.
    /// </summary>
    public void UnlockItem(string Type, int ID)
    {
        if (Type == "Paint")
        {
            if (ID == 1)
            {
                Bought_Paint_1 = true;
            }
            if (ID == 2)
            {
                Bought_Paint_2 = true;
            }
            if (ID == 3)
            {
                Bought_Paint_3 = true;
            }
            if (ID == 4)
            {
                Bought_Paint_4 = true;
            }
            if (ID == 5)
            {
                Bought_Paint_5 = true;
            }
            if (ID == 6)
            {
                Bought_Paint_6 = true;
            }
            if (ID == 7)
            {
                Bought_Paint_7 = true;
            }
            if (ID == 8)
            {
                Bought_Paint_8 = true;
            }
            if (ID == 9)
            {
                Bought_Paint_9 = true;
            }
            if (ID == 10)
            {
                Bought_Paint_10 = true;
            }
        }
        if (Type == "Glass")
        {
            if (ID == 1)
            {
                Bought_Glass_1 = true;
            }
            if (ID == 2)
            {
                Bought_Glass_2 = true;
            }
            if (ID == 3)
            {
                Bought_Glass_3 = true;
            }
            if (ID == 4)
            {
                Bought_Glass_4 = true;
            }
            if (ID == 5)
            {
                Bought_Glass_5 = true;
            }
            if (ID == 6)
            {
                Bought_Glass_6 = true;
            }
            if (ID == 7)
            {
                Bought_Glass_7 = true;
            }
            if (ID == 8)
            {
                Bought_Glass_8 = true;
            }
            if (ID == 9)
            {
                Bought_Glass_9 = true;
            }
            if (ID == 10)
            {
                Bought_Glass_10 = true;
            }
        }
        // Only decal IDs 1 to 7 set a flag here. IDs 8 to 10 change nothing, as does any unknown
        // category or ID.
        if (Type == "Decal")
        {
            if (ID == 1)
            {
                Bought_Decals_1 = true;
            }
            if (ID == 2)
            {
                Bought_Decals_2 = true;
            }
            if (ID == 3)
            {
                Bought_Decals_3 = true;
            }
            if (ID == 4)
            {
                Bought_Decals_4 = true;
            }
            if (ID == 5)
            {
                Bought_Decals_5 = true;
            }
            if (ID == 6)
            {
                Bought_Decals_6 = true;
            }
            if (ID == 7)
            {
                Bought_Decals_7 = true;
            }
        }
        if (Type == "Wheel")
        {
            if (ID == 1)
            {
                Bought_Wheels_1 = true;
            }
            if (ID == 2)
            {
                Bought_Wheels_2 = true;
            }
            if (ID == 3)
            {
                Bought_Wheels_3 = true;
            }
            if (ID == 4)
            {
                Bought_Wheels_4 = true;
            }
            if (ID == 5)
            {
                Bought_Wheels_5 = true;
            }
            if (ID == 6)
            {
                Bought_Wheels_6 = true;
            }
            if (ID == 7)
            {
                Bought_Wheels_7 = true;
            }
            if (ID == 8)
            {
                Bought_Wheels_8 = true;
            }
            if (ID == 9)
            {
                Bought_Wheels_9 = true;
            }
            if (ID == 10)
            {
                Bought_Wheels_10 = true;
            }
            if (ID == 11)
            {
                Bought_Wheels_11 = true;
            }
            if (ID == 12)
            {
                Bought_Wheels_12 = true;
            }
            if (ID == 13)
            {
                Bought_Wheels_13 = true;
            }
            if (ID == 14)
            {
                Bought_Wheels_14 = true;
            }
        }
        if (Type == "WheelsColor")
        {
            if (ID == 1)
            {
                Bought_WheelsColor_1 = true;
            }
            if (ID == 2)
            {
                Bought_WheelsColor_2 = true;
            }
            if (ID == 3)
            {
                Bought_WheelsColor_3 = true;
            }
            if (ID == 4)
            {
                Bought_WheelsColor_4 = true;
            }
            if (ID == 5)
            {
                Bought_WheelsColor_5 = true;
            }
            if (ID == 6)
            {
                Bought_WheelsColor_6 = true;
            }
            if (ID == 7)
            {
                Bought_WheelsColor_7 = true;
            }
            if (ID == 8)
            {
                Bought_WheelsColor_8 = true;
            }
            if (ID == 9)
            {
                Bought_WheelsColor_9 = true;
            }
            if (ID == 10)
            {
                Bought_WheelsColor_10 = true;
            }
        }
        if (Type == "Neon")
        {
            if (ID == 1)
            {
                Bought_Neon_1 = true;
            }
            if (ID == 2)
            {
                Bought_Neon_2 = true;
            }
            if (ID == 3)
            {
                Bought_Neon_3 = true;
            }
            if (ID == 4)
            {
                Bought_Neon_4 = true;
            }
            if (ID == 5)
            {
                Bought_Neon_5 = true;
            }
            if (ID == 6)
            {
                Bought_Neon_6 = true;
            }
            if (ID == 7)
            {
                Bought_Neon_7 = true;
            }
            if (ID == 8)
            {
                Bought_Neon_8 = true;
            }
            if (ID == 9)
            {
                Bought_Neon_9 = true;
            }
            if (ID == 10)
            {
                Bought_Neon_10 = true;
            }
        }
        // The save then reload runs even when no flag changed. The reload re-reads every field
        // from the values just written.
        SaveCar();
        LoadCar();
    }

    /// <summary>
    /// Toggles the "FlareSetup" object and keeps LightsOn matching its active state. If the object
    /// is still not found after the lookup, activeSelf throws.
    /// </summary>
    public void LightSwitch()
    {
        // Repeats the lookup when Start has not run yet, or when Unity reports the cached object
        // as destroyed.
        if (TempLight == null)
        {
            TempLight = GameObject.Find("FlareSetup");
        }
        if (TempLight.activeSelf == false)
        {
            TempLight.SetActive(true);
            LightsOn = true;
        }
        else
        {
            TempLight.SetActive(false);
            LightsOn = false;
        }
    }
}
