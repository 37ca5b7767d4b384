// Stand-in for the NGUI plug-in: widgets keep the values the scripts set; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight
	}

	public int width = 100;
	public int height = 100;
	public Pivot pivot = Pivot.Center;
	public Color color = Color.white;

	public Vector3 worldCenter
	{
		get { return transform.position; }
	}
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISprite : UIWidget
{
}

public class UIPanel : MonoBehaviour
{
	public int depth;
}

public class UIInput : MonoBehaviour
{
	public string savedAs;
	string text = string.Empty;
	bool started;

	/// <summary>The text, kept in PlayerPrefs under savedAs when that is set; the field starts from what is kept there.</summary>
	public string value
	{
		get
		{
			Start();
			return text;
		}
		set
		{
			started = true;
			text = value;
			if (!string.IsNullOrEmpty(savedAs))
			{
				PlayerPrefs.SetString(savedAs, value);
			}
		}
	}

	void Start()
	{
		if (!started && !string.IsNullOrEmpty(savedAs) && PlayerPrefs.HasKey(savedAs))
		{
			text = PlayerPrefs.GetString(savedAs);
		}
		started = true;
	}
}
