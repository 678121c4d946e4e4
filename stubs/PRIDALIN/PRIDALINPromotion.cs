// Stand-in for the cross-promotion service. There is no promotion server here, so it never has
// More-button textures: it never raises onLoadedMoreButtonTextures and CanShowMoreBtn() answers false.
// The promotional-input flag follows EnablePromotionalInteraction and DisablePromotionInteraction.
// See README.md.
using System;
using UnityEngine;

namespace PRIDALIN.Promotion
{
	public class PRIDALINPromotion : MonoBehaviour
	{
		public static PRIDALINPromotion Instance;

		public Action onLoadedMoreButtonTextures;

		bool m_inputDisabled = true;

		void Awake()
		{
			if (Instance == null)
			{
				Instance = this;
				DontDestroyOnLoad(gameObject);
			}
			else if (Instance != this) Destroy(gameObject);
		}

		public bool IsPromotionalInputDisabled { get { return m_inputDisabled; } }

		/// <summary>No texture ever loads here for the renderer to show.</summary>
		public void SetMoreBtnRenderer(Renderer moreBtnRenderer) { }

		public bool CanShowMoreBtn() { return false; }

		public void EnablePromotionalInteraction(Camera alertCamera) { m_inputDisabled = false; }

		public void DisablePromotionInteraction() { m_inputDisabled = true; }
	}

	/// <summary>What the promotion service hands the start alert.</summary>
	public class AlertData
	{
		public string gameName, url, buttonNoText, buttonYesText, backGroundMessage;
		public Color headerTextColor, buttonTextColor, headerColor, buttonColor, backGroundColor, backGroundTextColor;
	}

	/// <summary>A promoted game, only held as a field type by the start alert.</summary>
	[Serializable]
	public class PRIDALINPromotionElement { }
}
