using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
	/// <summary>
	/// Airport cleaning. The five tools Obj1..Obj5 (the broom with its head as child 0, the screwdriver, the
	/// brush, and the clock and sign tools) sit on the left; nine dirt spots lie on the floor, the pile they
	/// sweep into (draggables[5], nine children of its own) is clickable only once it is full, and the bin
	/// is on the right. The clock's five wheels and the sign's four parts wait in hidden views of the shared
	/// panel above the screen, as do the songs panel and the ticket view.
	/// </summary>
	static void AirportCare()
	{
		Camera cam = MainCamera();
		AirportCare care = Script<AirportCare>("AirportCare");
		care.fromCamera = cam;
		care.draggables = new GameObject[15];
		for (int i = 0; i < 5; i++)
		{
			care.draggables[i] = Obj("Obj" + (i + 1), -6, 3 - 1.5f * i, null, -1);
		}
		Obj("broomHead", 0, 0, care.draggables[0].transform).SetActive(false);
		care.dirtObjs = new Transform[9];
		for (int i = 0; i < 9; i++)
		{
			care.dirtObjs[i] = Sprite("dirtObjs" + i, -4 + i, -3).transform;
		}
		care.dirtCollectionPos = Obj("dirtPile", -5, -4.2f, null, -0.5f).transform;
		care.dirtCollectionPos.GetComponent<Collider>().enabled = false;
		for (int i = 0; i < 9; i++)
		{
			Sprite("pileDirt" + i, 0, 0, care.dirtCollectionPos);
		}
		care.draggables[5] = care.dirtCollectionPos.gameObject;
		care.dustbinTopOpen = Obj("dustbinTopOpen", 5.5f, -3.5f).transform;
		care.dustbinTopClose = Obj("dustbinTopClose", 5.5f, -3.5f).transform;
		care.speakerObj = Button("BrokenSpeaker", care, 4, 3).transform;
		care.paintDirts = new[] { Obj("paintDirts0", -2, 1).transform, Obj("paintDirts1", 0, 1.5f).transform, Obj("paintDirts2", 2, 1).transform };
		care.clockObj = Obj("clockObj", -3, 3.5f).transform;
		care.brokenGlassLED = Obj("brokenGlassLED", 1, 3.5f).transform;

		care.commonPanel = Group("commonPanel", 0, 9.47f).gameObject;
		care.timeWheel = Group("timeWheel", 0, 0, care.commonPanel.transform).gameObject;
		Vector3[] seats = { new Vector3(-0.095f, 1.95f, -4.78f), new Vector3(-0.878f, 1.267f, -4.78f), new Vector3(-0.539f, 0.434f, -4.78f), new Vector3(0.319f, 0.78f, -4.78f), new Vector3(0.885f, 1.66f, -4.78f) };
		care.wheelDest = new Transform[5];
		for (int i = 0; i < 5; i++)
		{
			care.wheelDest[i] = Group("wheelDest" + i, seats[i].x, seats[i].y, care.timeWheel.transform, seats[i].z);
			care.draggables[6 + i] = Obj("wheel" + i, -4 + 2 * i, -3, care.timeWheel.transform, -4.78f);
		}
		care.LEDActivity = Group("LEDActivity", 0, 0, care.commonPanel.transform).gameObject;
		care.objsLEDDest = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			care.objsLEDDest[i] = Obj("objsLEDDest" + i, -3 + 2 * i, 2, care.LEDActivity.transform, -4).transform;
			care.draggables[11 + i] = Obj("LEDPart" + i, -3 + 2 * i, -3, care.LEDActivity.transform, -4.5f);
		}
		foreach (GameObject view in new[] { care.commonPanel, care.timeWheel, care.LEDActivity })
		{
			view.SetActive(false);
		}

		care.songsPanel = Group("songsPanel", 0, 9.47f).gameObject;
		for (int i = 1; i <= 6; i++)
		{
			Button("Song" + i, care, -5 + 2 * (i - 1), 1, care.songsPanel.transform);
		}
		Button("CloseBtn", care, 5, 3.5f, care.songsPanel.transform);
		care.songsPanel.SetActive(false);

		care.ticketActivityGO = Group("ticketActivityGO", 0, 9.47f).gameObject;
		Transform ticket = care.ticketActivityGO.transform;
		for (int i = 1; i <= 4; i++)
		{
			Button("PanelObj" + i, care, -6, 3 - 1.5f * (i - 1), ticket);
		}
		care.subPanel = new Transform[5];
		for (int i = 0; i < 5; i++)
		{
			care.subPanel[i] = Button("SubPanelObj" + (i + 1), care, 6, 3 - 1.5f * i, ticket).transform;
		}
		care.closeBtnTicketActivity = Button("CaptureCamera", care, 0, -3.5f, ticket);
		care.closeBtnTicketActivity.SetActive(false);
		care.closeBtnTicket = Button("CloseBtnTicketView", care, 5, -3.5f, ticket);
		care.closeBtnTicket.SetActive(false);
		care.WebCamTrans = Obj("WebCamTrans", 0, 0.5f, ticket, 0.5f).transform;
		care.WebCamTrans.gameObject.SetActive(false);
		care.ticketActivityGO.SetActive(false);

		care.settingBtns = Settings("settingBtns", care, out care.settingPanel, out care.sound).gameObject;
		Fill(care, ("dirtColl", 9), ("paintColl", 3), ("wheelsReached", 5), ("objsLEDReached", 4), ("mainGamePanel", 5), ("panelsUsed", 4),
			("indications", 9), ("selectedPos", 6), ("iconSelected", 6), ("extraGameBG", 6), ("characters", 5), ("charPos", 5),
			("panel1", 5), ("panel2", 5), ("panel3", 5), ("bigPlane", 5), ("panelColor", 5), ("particleCompletion", 2));
	}
}
