/*
 * Shows a promotion pop-up with a title, message and Yes/No buttons, coloured from an AlertData.
 * Show stores the data, fills texts and colours through SetUp, slides the panel in when
 * promotional input is disabled, and turns ads off. Close hands input back, turns ads and the
 * banner on and slides the panel out, and Action closes and then opens the data's URL. CanInteract
 * is false while either slide runs, so Close and Action do nothing mid-animation.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN.Ads;

namespace PRIDALIN.Promotion{

	public class PRIDALINStartAlert : PRIDALINSingleton<PRIDALINStartAlert> {
		public TextMesh Title;
		public TextMesh Message;
		public TextMesh No;
		public TextMesh Yes;

		public Renderer TitleRenderer;
		public Renderer ButtonRenderer;
		public  Renderer MainBGRenderer;
		public float MaxMessageSize;

		public Transform CommonParent;

		public Camera ThisCamera;

		public static PRIDALINStartAlert Instance;

		bool CanInteract = true;
		public bool DataLoaded;

		public PRIDALINPromotionElement AssignedElement;

		public AlertData alertdata;
		bool isFirstTime = true;

		/// <summary>
		/// In the editor this fills unassigned references by looking up fixed child names, so the
		/// hierarchy must keep those names.
		/// </summary>
		void OnDrawGizmos () {
			if (ThisCamera == null) {
				ThisCamera = transform.FindChild ("Camera").GetComponent<Camera> ();
			}
			if (CommonParent == null) {
				CommonParent = transform.FindChild ("CommonParent");
			}
			if (this.Title == null) {
				this.Title = transform.FindChild ("CommonParent").FindChild ("PRIDALINStartAlert_Title_Text").GetComponent<TextMesh> ();
				this.Message = transform.FindChild ("CommonParent").FindChild ("PRIDALINStartAlert_Message").GetComponent<TextMesh> ();
				this.No = transform.FindChild ("CommonParent").FindChild ("Btns").FindChild ("PRIDALINStartAlert_No_Btn").FindChild ("Label_Text").GetComponent<TextMesh> ();
				this.Yes = transform.FindChild ("CommonParent").FindChild ("Btns").FindChild ("PRIDALINStartAlert_Yes_Btn").FindChild ("Label_Text").GetComponent<TextMesh> ();

				this.TitleRenderer = transform.FindChild ("CommonParent").FindChild ("PRIDALINStartAlert_UpperPanel").GetComponent<Renderer> ();
				this.ButtonRenderer = transform.FindChild ("CommonParent").FindChild ("Btns").FindChild ("PRIDALINStartAlert_No_Btn").GetComponent<Renderer> ();
				this.MainBGRenderer = transform.FindChild ("CommonParent").FindChild ("PRIDALINStartAlert_BG").GetComponent<Renderer> ();
		
			}
		}

		/// <summary>
		/// The first instance claims the static Instance; any later one removes this component and
		/// leaves its GameObject in place.
		/// </summary>
		void Awake () {
			if (Instance == null)
			{
				Instance = this;
			}
			else if (Instance != this)
			{
				Destroy(this);
			}
		}

		void Start () {
			// The alert starts hidden and survives scene loads until Show activates it.
			gameObject.SetActive (false);
			DontDestroyOnLoad (gameObject);
			PRIDALINHandling.MakeChildOfPRIDALIN (transform);
		}

		IEnumerator AnimateToShow() {
			CanInteract = false;

			Vector3 StartPoint = new Vector3 (0, 35, -1.651632f);
		
			CommonParent.localPosition = StartPoint;

			// The panel waits half a second above the view before sliding; WaitForSeconds and
			// Time.time both follow the game's time scale.
			yield return new WaitForSeconds (0.5f);
			float TimeStarted = Time.time;

			while (Time.time - TimeStarted < 1) {
				// Each frame covers deltaTime*20 of the remaining distance: at 60 fps that is a
				// third, so after one second about (2/3)^60 of the gap is left, which is
				// negligible.
				CommonParent.localPosition = Vector3.Lerp (CommonParent.localPosition, new Vector3 (0, 0, -1.651632f), Time.deltaTime * 20);
				yield return new WaitForEndOfFrame ();
			}
			CanInteract = true;
		}

		//Close
		public void Close() {
			if (CanInteract) {
				PRIDALINPromotion.Instance.DisablePromotionInteraction();
				PRIDALINAdmanager.Instance.ShowAds(true);
				PRIDALINAdmanager.Instance.ShowBannerAd();
				StartCoroutine (AnimateToHide ());
			}
		}

		public void Action() {
			if (CanInteract) {
				// Close starts the hide coroutine, which clears CanInteract before its first
				// yield, but the URL on the next line is still opened.
				Close ();
				Debug.Log ("Alert yes :" + alertdata.url);
				Application.OpenURL (alertdata.url);
			}
		}

		IEnumerator AnimateToHide() {
			CanInteract = false;
			// The one-second limit here uses real time, unlike the show animation, while the
			// per-frame step still uses Time.deltaTime.
			float TimeStarted = Time.realtimeSinceStartup;
			Vector3 StartPoint = new Vector3 (0, 0, -1.651632f);
			Vector3 Target = new Vector3 (0, 30, -1.651632f);
			CommonParent.localPosition = StartPoint;

			while (Time.realtimeSinceStartup - TimeStarted < 1) {
				CommonParent.localPosition = Vector3.Lerp (CommonParent.localPosition, Target, Time.deltaTime * 20);
				yield return new WaitForEndOfFrame ();
			}
			CanInteract = true;
			gameObject.SetActive (false);
		}

		public void SetUp(AlertData alertData) {
			// Reads the alertdata field rather than the parameter, so it relies on Show assigning
			// the field first.
			Title.text = alertdata.gameName;

			No.text = alertData.buttonNoText;
			Yes.text = alertData.buttonYesText;
		

			string No_BtnName = "PRIDALINStartAlert_No_Btn";
			string Yes_BtnName = "PRIDALINStartAlert_Yes_Btn";

			No.name = No_BtnName;
			Yes.name = Yes_BtnName;

			Debug.Log ("Alert message : " + alertdata.backGroundMessage);

			// Messages that are null or shorter than 4 characters fall back to the default text;
			// any longer message gets a line break after every period.
			if (alertData.backGroundMessage == null || alertData.backGroundMessage.Length < 4) {
				Message.text = "FREE for Limited Time!!\nDownload Now?";
			} else {
				try{
					Message.text = alertData.backGroundMessage.Replace(".",".\n");
				
				}catch{
					Message.text = "FREE for Limited Time!!\nDownload Now?";
				}
			}

			try{
				Title.color = alertData.headerTextColor;
				Yes.color = No.color = alertData.buttonTextColor;

				
				// sharedMaterial changes the material asset itself, so every renderer using that
				// material takes the new colour.
				TitleRenderer.sharedMaterial.color = alertData.headerColor;
				ButtonRenderer.sharedMaterial.color = alertData.buttonColor;
				MainBGRenderer.sharedMaterial.color = alertData.backGroundColor;

				Message.color = alertData.backGroundTextColor;
			}catch(System.Exception exp) {
				print (exp.Message + "," + exp.StackTrace);

				Title.color = Yes.color = No.color = Color.white;
				
				TitleRenderer.sharedMaterial.color = new Color (0, 0, 1, 1);
				ButtonRenderer.sharedMaterial.color = new Color (0, 0, 1, 1);
				MainBGRenderer.sharedMaterial.color = new Color (0.8627451f, 1f, 1f, 1);
			}
			
		}
		public void Show(AlertData alertData) {
			try{
				alertdata = alertData;
				SetUp(alertData);
				// When promotional input is already enabled the panel is not shown, yet ads are
				// still turned off below.
				if (PRIDALINPromotion.Instance.IsPromotionalInputDisabled) {
					PRIDALINPromotion.Instance.EnablePromotionalInteraction (ThisCamera);
					gameObject.SetActive (true);
					StartCoroutine (AnimateToShow ());
				}
				PRIDALINAdmanager.Instance.ShowAds (false);
			}catch(System.Exception ex) {
				Debug.Log (ex.Message + "," + ex.StackTrace);
				PRIDALINAdmanager.Instance.ShowAds (true);
				PRIDALINAdmanager.Instance.ShowBannerAd ();
			}
		}

		/// <summary>
		/// Word-wraps a TextMesh to a world width: words are added one at a time and the renderer's
		/// width is measured after each, and when it exceeds TextMaxLength the last word moves to a
		/// new line. If "Download now" fits but "Download now free" does not, the text becomes
		/// "Download now " followed by a line break and "free".
		/// </summary>
		public void SetText(TextMesh txtMesh, float TextMaxLength) { 
			string Text = txtMesh.text;
			string[] textArray = Text.Split(' ');
			string TextHolder = string.Empty;
			for (int i = 0; i < textArray.Length; i++)
			{
				string s = textArray[i].Trim();
				if (i == 0)
				{
					TextHolder = textArray[0];
					Text = TextHolder;
					txtMesh.text = Text;
				}
				if (i > 0)
				{
					TextHolder += " " + s;
					Text = TextHolder;
					txtMesh.text = Text;
				}
				float TextLength = txtMesh.GetComponent<Renderer>().bounds.size.x;
				if (TextLength > TextMaxLength)
				{
					// Cutting s.Length characters removes the word but keeps the space before it.
					TextHolder = TextHolder.Substring(0, TextHolder.Length - s.Length);
					TextHolder += "\n" + s;
					Text = TextHolder;
					txtMesh.text = Text;
				}
			}
		}
		/// <summary>
		/// Drops the first character, such as '#', then reads six hex digits as RRGGBB; "000" alone
		/// is accepted and gives black, and alpha stays 1 from Color.white. For "#FF8000" the
		/// result is r 1, g 128/255 ≈ 0.502, b 0.
		/// </summary>
		Color HexToColor(string Hex) {
			Hex = Hex.Substring(1).ToUpper();
			
			if (Hex == "000")
				return new Color(0f, 0f, 0f, 1f);
			
			string R = Hex.Substring(0, 2);
			string G = Hex.Substring(2, 2);
			string B = Hex.Substring(4, 2);
			Color MainColor = Color.white;
			
			MainColor.r = HexToInt(R) / 255f;
			MainColor.g = HexToInt(G) / 255f;
			MainColor.b = HexToInt(B) / 255f;
			
			return MainColor;
		}
		/// <summary>
		/// Two digits combine as first*16+second, so "80" gives 8*16+0 = 128.
		/// </summary>
		int HexToInt(string hex) {
			char digit1 = hex[0];
			char digit2 = hex[1];
			
			return HexDigitToInt(digit1) * 16 + HexDigitToInt(digit2);
		}
		/// <summary>
		/// Letters count up from 'A' as 10, so 'F' gives 15; this depends on upper-case input,
		/// which HexToColor supplies.
		/// </summary>
		int HexDigitToInt(char hexChar) {
			if (char.IsDigit(hexChar))
				return int.Parse(hexChar.ToString());
			else {
				return (hexChar + 10) - 'A';
			}
		}
	}
}
