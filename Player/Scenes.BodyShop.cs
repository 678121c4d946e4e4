using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
	/// <summary>
	/// The body shop: the plane's five parts; on the right the part buttons (_Button_Eyes ..
	/// _Button_Wheels, each in a container that slides in to the origin) and the design buttons
	/// _Button_SubMenu1..5 (each in a SubMenu container that slides out and back); the flying sticker.
	/// </summary>
	static void BodyShop()
	{
		MainCamera();
		BodyShop shop = Script<BodyShop>("BodyShop");
		shop.PlaneWithCenterDoor = Group("PlaneWithCenterDoor", -8, 0).gameObject;
		string[] parts = { "A_Eyes", "A_UperBody", "A_Window", "A_LowerBody", "A_Wheel" };
		for (int i = 0; i < 5; i++)
		{
			typeof(BodyShop).GetField(parts[i]).SetValue(shop, Sprite(parts[i], -2, 2 - i, shop.PlaneWithCenterDoor.transform));
		}
		string[] menus = { "_eyesMainMenu", "_uperBodyMainMenu", "_windowMainMenu", "_lowerBodyMainMenu", "_wheelMainMenu" };
		string[] buttons = { "_Button_Eyes", "_Button_UperBody", "_Button_Window", "_Button_LowerBody", "_Button_Wheels" };
		float[] rows = { 2.2f, 0.9f, -0.39f, -1.69f, -2.98f };
		shop.SubMenu = new GameObject[5];
		shop.Sub_Button = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			Transform menu = Group(menus[i], 3, 0);
			typeof(BodyShop).GetField(menus[i]).SetValue(shop, menu.gameObject);
			Button(buttons[i], shop, 5.5f, rows[i], menu);
			shop.SubMenu[i] = Group("SubMenu" + i, 0, 0).gameObject;
			shop.Sub_Button[i] = Button("_Button_SubMenu" + (i + 1), shop, 3.5f, rows[i], shop.SubMenu[i].transform);
		}
		shop.EyeButtonTrnsform = Engine.FindAny("_Button_Eyes").transform;
		shop.SticketAnimation = Sprite("SticketAnimation", 0, -20, null, -3);
		shop.settingBtns = Settings("settingBtns", shop, out shop.settingPanel, out shop.sound).gameObject;
		shop.levelBtnScalingObj = shop.settingPanel[0].GetChild(0).gameObject;
		Fill(shop, ("EyesTexture", 5), ("UperBodyTexture", 5), ("WindowTexture", 5), ("LowerBodyTexture", 5), ("WheelTexture", 5),
			("SubMenu_EyesTexture", 5), ("SubMenu_UperBodyTexture", 5), ("SubMenu_WindowTexture", 5), ("SubMenu_LowerBodyTexture", 5),
			("SubMenu_WheelTexture", 5), ("menuIndex", 5), ("subMenuIndex", 5), ("VocalClip", 5), ("particleCompletion", 2));
	}
}
