/*
 * On Android the Escape key, which Unity reports for the back button, quits the app from the title
 * screen. From the game screen it shows an interstitial ad and sends the Title event instead.
 */
using UnityEngine;
using PrineVan.Common;
using PrineVan.Adsense;

public class BackKeyManager : MonoBehaviour {
	[SerializeField]
	private GameObject titleScreen;
	[SerializeField]
	private GameObject gameScreen;

	private void Update() 
	{
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			if (titleScreen.activeInHierarchy)
			{
				Application.Quit();
			}
			else if (gameScreen.activeInHierarchy)
			{
				SingletonMonoBehaviour<AdmobInterstitialManager>.Instance.Display();

				SingletonMonoBehaviour<EventManager>.Instance.SendEvent((int)GameEventType.Title,gameObject);
			}
		}
	}
}
