using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
	/// <summary>
	/// Cargo sorting: the boxes _BoxItem1.._BoxItem17 (the draggables) ride in on three holders (ids 0-4
	/// in box1, 5-11 in box2, 12-16 in box3), each beside its BoxItemPos slot marker, in two rows below the
	/// planes' loading areas.
	/// </summary>
	static void CargoSorting()
	{
		Camera cam = MainCamera();
		CargoSortingScript cargo = Script<CargoSortingScript>("CargoSortingScript");
		cargo.fromCamera = cam;
		cargo.box1 = Group("box1", 0, 0).gameObject;
		cargo.box2 = Group("box2", 0, 0).gameObject;
		cargo.box3 = Group("box3", 0, 0).gameObject;
		cargo.BoxItem = new GameObject[17];
		cargo.BoxItemPos = new GameObject[17];
		for (int i = 0; i < 17; i++)
		{
			Transform holder = (i < 5 ? cargo.box1 : i < 12 ? cargo.box2 : cargo.box3).transform;
			float x = i < 9 ? -6 + 1.5f * i : -5.25f + 1.5f * (i - 9), y = i < 9 ? -2.3f : -3.8f;
			cargo.BoxItemPos[i] = Group("BoxItemPos" + i, x, y, holder, -1).gameObject;
			cargo.BoxItem[i] = Obj("_BoxItem" + (i + 1), x, y, holder, -1);
			cargo.BoxItem[i].transform.localScale = new Vector3(1.65f, 1.65f, 1);
		}
		cargo.draggables = cargo.BoxItem;
		cargo.settingBtns = Settings("settingBtns", cargo, out cargo.settingPanel, out cargo.sound).gameObject;
		Fill(cargo, ("CargoItem", 6), ("TextureNo", 17), ("tickMark", 6), ("CargoSelectedItem", 6), ("wrongOnes", 4), ("particleCompletion", 2));
	}
}
