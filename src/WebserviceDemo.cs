/*
 * Shows the More button only when PRIDALINPromotion allows it, checking when this object is
 * enabled and again each time the promotion reports that the button's textures have loaded. With
 * no PRIDALINPromotion instance, Start loads scene 0 instead.
 */
using UnityEngine;
using PRIDALIN.Promotion;

public class WebserviceDemo : MonoBehaviour {

	public Renderer moreBtnRenderr;
	
	public GameObject MoreBtn;
	
	void Start () {
		if(!PRIDALINPromotion.Instance){
			Application.LoadLevel(0);
			return;
		}
		PRIDALINPromotion.Instance.SetMoreBtnRenderer(moreBtnRenderr);
	}

	void OnEnable(){
		MoreBtn.SetActive(false);
		if(PRIDALINPromotion.Instance){
			ShowMoreBtn();
			PRIDALINPromotion.Instance.onLoadedMoreButtonTextures += ShowMoreBtn;
		}
	}

	/// <summary>
	/// Pairs with the subscription in OnEnable, so the handler is not left attached after this
	/// object is disabled.
	/// </summary>
	void OnDisable(){

		if(PRIDALINPromotion.Instance){
			PRIDALINPromotion.Instance.onLoadedMoreButtonTextures -= ShowMoreBtn;
		}
	}

	void ShowMoreBtn () {
		if(PRIDALINPromotion.Instance.CanShowMoreBtn())
			MoreBtn.SetActive(true);
		
	}
}
