// Stand-in for the ad service: it shows no ad. See README.md.
using UnityEngine;

namespace PRIDALIN.Ads
{
	public class PRIDALINAdmanager : MonoBehaviour
	{
		public static PRIDALINAdmanager Instance;

		void Awake()
		{
			if (Instance == null)
			{
				Instance = this;
				DontDestroyOnLoad(gameObject);
			}
			else if (Instance != this) Destroy(gameObject);
		}

		public void ShowAds(bool show) { }

		public void ShowBannerAd() { }
	}
}
