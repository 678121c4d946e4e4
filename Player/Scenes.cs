using PRIDALIN;
using PRIDALIN.Ads;
using PRIDALIN.Promotion;
using UnityEngine;
using static SceneKit;

/// <summary>
/// The scene list Application.LoadLevel loads from (HomeScreen is index 0) and the builders that stand in
/// for the scene files: each creates the scene's scripts, the objects the code finds or compares by name,
/// the children it indexes and the buttons that send its messages; every other reference gets a blank
/// placeholder.
/// </summary>
public static partial class Scenes
{
	/// <summary>Registers the scenes, loads HomeScreen and then the scene asked for, one frame each.</summary>
	public static void Start(string scene)
	{
		Engine.AddScene("HomeScreen", HomeScreen);
		Engine.AddScene("PlaneSelection", PlaneSelection);
		Engine.AddScene("LevelSelection", LevelSelection);
		Engine.AddScene("PlaneControl", PlaneControl);
		Engine.AddScene("FreeFlow", FreeFlow);
		Engine.AddScene("PuzzleDrive", PuzzleDrive);
		Engine.AddScene("BurningPlane", BurningPlane);
		Engine.AddScene("PlaneSimulator", PlaneSimulator);
		Engine.AddScene("AirportCare", AirportCare);
		Engine.AddScene("CargoSorting", CargoSorting);
		Engine.AddScene("FoodView", FoodView);
		Engine.AddScene("BodyShop", BodyShop);
		Engine.AddScene("DressUp", DressUp);
		Engine.AddScene("Mechanic", Mechanic);
		Engine.LoadScene("HomeScreen");
		Engine.Step();
		if (scene == "HomeScreen") return;
		Engine.LoadScene(scene);
		Engine.Step();
	}

	/// <summary>The objects that persist: sounds, the More button, the ad and promotion services, the start alert.</summary>
	static void HomeScreen()
	{
		MainCamera();
		SoundManager sounds = Script<SoundManager>("SoundManager");
		foreach (string source in new[] { "Vocal_AudioSource", "Fx_AudioSource", "Button_AudioSource", "BG_AudioSource", "Extra_AudioSource" })
		{
			AudioSource audio = new GameObject(source).AddComponent<AudioSource>();
			audio.transform.parent = sounds.transform;
			typeof(SoundManager).GetField(source).SetValue(sounds, audio);
		}
		sounds.Button_AudioSource.clip = new AudioClip("buttonTap", 0.2f);
		sounds.BG_AudioSource.clip = new AudioClip("backgroundMusic", 60);
		sounds.BG_AudioSource.loop = true;
		Fill(sounds, ("particles", 4), ("appreciationSounds", 17));
		GameObject more = Obj("MoreBtn", -104.48f, 4.23f);
		more.AddComponent<MoreDontDestroy>();
		more.AddComponent<MoreBtnEvent>();
		WebserviceDemo web = Script<WebserviceDemo>("WebserviceDemo");
		web.MoreBtn = more;
		web.moreBtnRenderr = more.GetComponent<Renderer>();
		Script<PRIDALINAdmanager>("PRIDALINAdmanager");
		Script<PRIDALINPromotion>("PRIDALINPromotion");
		StartAlert();
	}

	/// <summary>The promotion dialog, with the children its OnDrawGizmos looks up, well away from the game.</summary>
	public static PRIDALINStartAlert StartAlert()
	{
		GameObject alert = new GameObject("PRIDALINStartAlert");
		alert.transform.position = new Vector3(0, 200, 0);
		Camera cam = new GameObject("Camera").AddComponent<Camera>();
		cam.transform.parent = alert.transform;
		cam.transform.localPosition = new Vector3(0, 0, -10);
		Transform common = new GameObject("CommonParent").transform;
		common.parent = alert.transform;
		common.localPosition = Vector3.zero;
		Text("PRIDALINStartAlert_Title_Text", 0, 3, common);
		Text("PRIDALINStartAlert_Message", 0, 0, common);
		Obj("PRIDALINStartAlert_UpperPanel", 0, 3, common, 1);
		Obj("PRIDALINStartAlert_BG", 0, 0, common, 2);
		Transform btns = new GameObject("Btns").transform;
		btns.parent = common;
		btns.localPosition = Vector3.zero;
		Text("Label_Text", 0, 0, Obj("PRIDALINStartAlert_No_Btn", -2, -3, btns).transform);
		Text("Label_Text", 0, 0, Obj("PRIDALINStartAlert_Yes_Btn", 2, -3, btns).transform);
		PRIDALINStartAlert script = alert.AddComponent<PRIDALINStartAlert>();
		script.MaxMessageSize = 2;
		// The editor fills the references from these children through OnDrawGizmos.
		alert.SendMessage("OnDrawGizmos");
		return script;
	}

	static void PlaneSelection()
	{
		MainCamera();
		PlaneSelectionScript script = Script<PlaneSelectionScript>("PlaneSelectionScript");
		script.buttonsObjs = new GameObject("buttonsObjs").transform;
		for (int i = 0; i < 5; i++)
		{
			Button("Plane" + (i + 1), script, -4 + 2 * i, 0, script.buttonsObjs);
		}
		script.backBtn = Button("BackBtn", script, -5.5f, 4.18f).transform;
		script.backBtn.gameObject.AddComponent<ButtonRepositionXX>().Reposition = true;
		BTN localization = Obj("LocaliztionBtn", 5.5f, 4.18f, null, -1).AddComponent<BTN>();
		localization.Button_Reference = script.gameObject;
		localization.Button_Scale = new Vector3(0.9f, 0.9f, 1);
		Obj("PRIDALINMultiLanguageMenu", 0, 0, null, -2).AddComponent<PRIDALINMultiLanguageMenu>();
		script.tapParticles = new GameObject("tapParticles").AddComponent<ParticleSystem>();
		Fill(script);
	}

	/// <summary>The activity list: its code in this project is only LevelScreenScript (ScrollId, and LevelPlayed on a new install).</summary>
	static void LevelSelection()
	{
		Script<LevelScreenScript>("LevelScreenScript");
	}
}
