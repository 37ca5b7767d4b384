// Stand-ins for outside services and renderer parts that cannot be had here: analytics, ads,
// billing (always unpaid), the cube-map reflection renderer, the rotatable GUI item and the touch
// orbit camera. Each logs what it was asked and does nothing more.
using UnityEngine;

/// <summary>Analytics service stand-in: logs each event hit.</summary>
public class Analytics
{
	public static Analytics gua = new Analytics();

	public void sendEventHit(string category, string action, string label, int value)
	{
		Debug.Log("Analytics " + category + " | " + action + " | " + label + " | " + value);
	}
}

/// <summary>Ad service stand-in: logs and shows nothing.</summary>
public class AdmobAd
{
	static AdmobAd instance = new AdmobAd();
	public static int InterstitialsLoaded;

	public static AdmobAd Instance()
	{
		return instance;
	}

	public void Init(string code)
	{
		Debug.Log("AdmobAd Init " + code);
	}

	public void LoadInterstitialAd()
	{
		InterstitialsLoaded++;
		Debug.Log("AdmobAd LoadInterstitialAd");
	}
}

/// <summary>Billing stand-in: every purchase answers unpaid and grants nothing.</summary>
public static class Unibiller
{
	public static void initiatePurchase(string id)
	{
		Debug.Log("Unibiller purchase " + id + ": unpaid");
	}
}

/// <summary>Renderer part stand-in: no cube map is drawn.</summary>
public class RenderCubemapReflection : MonoBehaviour
{
	public bool CubeMapCreated;

	public void Regenerate()
	{
		CubeMapCreated = true;
	}
}

/// <summary>GUI plug-in part stand-in; the game only holds a field of this type.</summary>
public class RotatableGuiItem : MonoBehaviour
{
}

/// <summary>Free orbit camera stand-in; the game only switches it on and off.</summary>
public class TouchCameraOrbit : MonoBehaviour
{
}
