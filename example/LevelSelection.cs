// The level selection scene: area windows, the "levels to unlock" labels and 25 level buttons.
using UnityEngine;

public static partial class Scenes
{
	static void LevelSelection()
	{
		// Cameras runs first so that the Find call for Main Camera below finds the camera it has
		// just made.
		Cameras();
		GameObject root = Obj("UI Root");
		Level_selection selection = root.AddComponent<Level_selection>();
		selection.cc = GameObject.Find("Main Camera").camera;
		selection.ClickSound = Clip("ClickSound");
		selection.TransitionSound = Clip("TransitionSound");
		GameObject[] windows = new GameObject[4];
		for (int i = 1; i <= 4; i++)
		{
			windows[i - 1] = Obj("W" + i, root);
			// Later windows get lower panel depths: W1 is at -1 and W4 at -4.
			windows[i - 1].AddComponent<UIPanel>().depth = -i;
			Button("Window_" + i, windows[i - 1]);
		}
		selection.W1 = windows[0];
		selection.W2 = windows[1];
		selection.W3 = windows[2];
		selection.W4 = windows[3];
		// LTU1 sits in W3 and LTU2 in W4.
		selection.LTU1 = Widget<UILabel>("LTU1", windows[2]).gameObject;
		selection.LTU2 = Widget<UILabel>("LTU2", windows[3]).gameObject;
		selection.BackgroundPicture = Widget<UITexture>("BackgroundPicture", root).gameObject;
		selection.Picture_1 = new Texture2D("Picture_1");
		selection.Picture_2 = new Texture2D("Picture_2");
		selection.Picture_3 = new Texture2D("Picture_3");
		selection.Picture_4 = new Texture2D("Picture_4");
		// The windows took slots 0 to 3, so LevelButton_i takes slot i plus 3. LevelButton_17
		// reaches slot 20 and starts the second row, at x offset 460 and y offset 420.
		for (int i = 1; i <= 25; i++)
		{
			GameObject level = Button("LevelButton_" + i, root);
			Widget<UILabel>("LVL", level);
			Widget<UILabel>("SCORE", level);
			Obj("Lock", level);
		}
		foreach (string name in new[] { "more_btn", "Shop_btn", "BackButton" })
		{
			Button(name, root);
		}
		Widget<UILabel>("MoneyLabel", root);
		LoadingScreen(root);
	}
}
