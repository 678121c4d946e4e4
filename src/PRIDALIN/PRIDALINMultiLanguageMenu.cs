using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// The language menu. Like the start alert it hides itself when the scene starts; Show brings it up.
	/// </summary>
	public class PRIDALINMultiLanguageMenu : MonoBehaviour
	{
		public static PRIDALINMultiLanguageMenu Instance;

		void Awake()
		{
			Instance = this;
		}

		void Start()
		{
			gameObject.SetActive(false);
		}

		public void Show()
		{
			gameObject.SetActive(true);
		}
	}
}
