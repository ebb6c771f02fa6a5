/*
 * Shows an interstitial ad if one is ready, otherwise requests one; Escape loads build index 0.
 */
using UnityEngine;

public class ShowAd : MonoBehaviour 
{
	void Start()
	{
		if(AdManager.InterstitialHazirMi())
		{
			AdManager.InterstitialGoster();
		}
		else
		{
			AdManager.InterstitialReklamAl();
		}
	}

	void Update()
	{
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel (0);
		}
	}
}
