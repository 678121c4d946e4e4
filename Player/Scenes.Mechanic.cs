using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
	/// <summary>
	/// The mechanic: the five tools Obj1..Obj5 (cloth, repair tool, paint remover, brush, tyre tool) on the
	/// left, each dragged by its DragManagerVj; the plane's dirt, scratches, broken top and broken tyre; and
	/// the three views above the screen: the repair view (three bolt hints, the bolts PanelBolt1..5, the
	/// broken panel, the Spray), the tyre view (the pump and its Top button) and the sticker view
	/// (Sticker1..4).
	/// </summary>
	static void Mechanic()
	{
		MainCamera();
		MechanicScript mechanic = Script<MechanicScript>("MechanicScript");
		mechanic.objsFromPanel = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			mechanic.objsFromPanel[i] = Obj("Obj" + (i + 1), -6, 3 - 1.5f * i, null, -1);
			mechanic.objsFromPanel[i].AddComponent<DragManagerVj>();
		}
		mechanic.objDrag = mechanic.objsFromPanel[0].transform;
		mechanic.YellowDirt = new[] { Obj("YellowDirt0", -2, 1).transform, Obj("YellowDirt1", 0, 2).transform, Obj("YellowDirt2", 2, 1).transform };
		mechanic.PaintScratch = new[] { Obj("PaintScratch0", -3, -1).transform, Obj("PaintScratch1", -1, -1.5f).transform, Obj("PaintScratch2", 1, -1).transform };
		mechanic.Scratch = new[] { Obj("Scratch0", 3, -1).transform, Obj("Scratch1", 4, 0.5f).transform };
		mechanic.brokenTopObj = Obj("brokenTopObj", 0, 3.5f);
		mechanic.brokenTyreObj = Obj("brokenTyreObj", -1, -3.5f);

		mechanic.repairView = Group("repairView", 0, 10).gameObject;
		Transform repair = mechanic.repairView.transform;
		mechanic.topPanelBolts = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			mechanic.topPanelBolts[i] = Obj("topPanelBolts" + i, -2 + 2 * i, 3, repair, -3);
		}
		mechanic.brokenTopPanel = Obj("brokenTopPanel", 0, 0.5f, repair, -3);
		mechanic.draggableBolts = new Transform[5];
		for (int i = 0; i < 5; i++)
		{
			mechanic.draggableBolts[i] = Obj("PanelBolt" + (i + 1), -4 + 2 * i, -3, repair, -4).transform;
			mechanic.draggableBolts[i].gameObject.AddComponent<DragManagerVj>();
		}
		mechanic.sprayObj = Obj("Spray", 4, -3, repair, -4).transform;
		mechanic.sprayObj.gameObject.AddComponent<DragManagerVj>();
		mechanic.sprayObj.gameObject.SetActive(false);
		mechanic.tyreAirFillView = Group("tyreAirFillView", 0, 10).gameObject;
		mechanic.TopPump = Button("Top", mechanic, 0.975f, -0.112f, mechanic.tyreAirFillView.transform).transform;
		mechanic.stickerView = Group("stickerView", 0, 10).gameObject;
		for (int i = 1; i <= 4; i++)
		{
			Button("Sticker" + i, mechanic, -3 + 2 * (i - 1), 0, mechanic.stickerView.transform);
		}
		foreach (GameObject view in new[] { mechanic.repairView, mechanic.tyreAirFillView, mechanic.stickerView })
		{
			view.SetActive(false);
		}
		mechanic.settingBtns = Settings("settingBtns", mechanic, out mechanic.settingPanel, out mechanic.sound).gameObject;
		Fill(mechanic, ("Indication", 3), ("planeMat", 5), ("tyreMat", 5), ("brokenTyreMat", 5), ("brokenTopMat", 5), ("planeInPumpMat", 5),
			("planeInRepairMat", 5), ("distanceYellowDirt", 3), ("distancePaintScratch", 3), ("distanceScratch", 2), ("objPicked", 5),
			("yellowDirtCleaned", 3), ("paintScratchCleaned", 3), ("scratchCleaned", 3), ("boltMat", 5), ("stickerMat", 4), ("toolsDone", 2),
			("particleCompletion", 2));
	}
}
