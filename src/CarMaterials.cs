/*
 * Holds the material and decal texture sets for cars and keeps them as one object that survives
 * scene loads.
 */
using UnityEngine;

public class CarMaterials : MonoBehaviour
{
	/// <summary>
	/// The sizes are only defaults; arrays assigned in the Inspector replace them.
	/// </summary>
	public Material[] Car_Materials = new Material[10];
	public Material[] Car_Materials_Other = new Material[10];
	public Material[] Glass_Materials = new Material[5];
	public Material[] Wheel_Materials = new Material[10];
	public Material[] Neon_Materials = new Material[10];
	
	/// <summary>
	/// There is one decal array per car, from 1 to 17, with five slots each.
	/// </summary>
	public Texture2D[] Car_1_Decals = new Texture2D[5];
	public Texture2D[] Car_2_Decals = new Texture2D[5];
	public Texture2D[] Car_3_Decals = new Texture2D[5];
	public Texture2D[] Car_4_Decals = new Texture2D[5];
	public Texture2D[] Car_5_Decals = new Texture2D[5];
	
	public Texture2D[] Car_6_Decals = new Texture2D[5];
	public Texture2D[] Car_7_Decals = new Texture2D[5];
	public Texture2D[] Car_8_Decals = new Texture2D[5];
	public Texture2D[] Car_9_Decals = new Texture2D[5];
	public Texture2D[] Car_10_Decals = new Texture2D[5];

	public Texture2D[] Car_11_Decals = new Texture2D[5];
	public Texture2D[] Car_12_Decals = new Texture2D[5];
	public Texture2D[] Car_13_Decals = new Texture2D[5];
	public Texture2D[] Car_14_Decals = new Texture2D[5];
	public Texture2D[] Car_15_Decals = new Texture2D[5];

    public Texture2D[] Car_16_Decals = new Texture2D[5];
    public Texture2D[] Car_17_Decals = new Texture2D[5];
	
	void Awake ()
    {
		// An object that is not the one Find returns for "CAR_MATERIALS" removes itself, so
		// repeated scene loads keep a single set. Destroy is deferred, so the next line still runs
		// on it.
		if ( GameObject.Find("CAR_MATERIALS") != gameObject )
			Destroy(gameObject);
		
		DontDestroyOnLoad(transform.gameObject);
	}
}
