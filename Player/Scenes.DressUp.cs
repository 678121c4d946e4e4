using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
	/// <summary>
	/// Dress-up: the character's five clothing pieces, the category buttons (skirtbutton .. shoesbutton)
	/// and the five option buttons (FirstSubOption .. FifthSubOption, the fourth named as its handler,
	/// ForthSuboption), which are also the menu slots whose materials change.
	/// </summary>
	static void DressUp()
	{
		MainCamera();
		DressUpScript dress = Script<DressUpScript>("DressUpScript");
		foreach (string piece in new[] { "skirtpos", "toppos", "cappos", "tiepos", "shoespos" })
		{
			typeof(DressUpScript).GetField(piece).SetValue(dress, Sprite(piece, -2, 0));
		}
		string[] categories = { "skirtbutton", "topbutton", "capbutton", "tiebutton", "shoesbutton" };
		string[] options = { "FirstSubOption", "SecondSubOption", "ThirdSubOption", "ForthSuboption", "FifthSubOption" };
		string[] fields = { "FirstSubOption", "SecondSubOption", "ThirdSubOption", "ForthSubOption", "FifthSubOption" };
		dress.mainPanelBtns = new Transform[5];
		dress.skirtmenu = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			dress.mainPanelBtns[i] = Button(categories[i], dress, -6, 3 - 1.5f * i).transform;
			dress.skirtmenu[i] = Button(options[i], dress, 4, 3 - 1.5f * i);
			typeof(DressUpScript).GetField(fields[i]).SetValue(dress, dress.skirtmenu[i]);
		}
		Transform[] panels;
		dress.settingBtns = Settings("settingBtns", dress, out panels, out dress.sound).gameObject;
		dress.settingPanel = panels;
		dress.levelbtngroup = panels[0].gameObject;
		dress.soundbtngroup = panels[1].gameObject;
		dress.sharebtngroup = panels[2].gameObject;
		dress.settingButton = dress.settingBtns.transform.GetChild(0).gameObject;
		Fill(dress, ("skirtmaterial", 5), ("topmaterial", 5), ("capmaterial", 5), ("tiematerial", 5), ("shoesmaterial", 5), ("mainPanel", 5), ("subPanel", 5));
	}
}
