/*
 * Each ShowFullAd call creates and loads a new Google Mobile Ads interstitial. A coroutine then
 * polls IsLoaded once per frame and shows the ad once it is ready.
 */
using UnityEngine;
using System.Collections;

public class Reklam2 : MonoBehaviour
{
	
	GoogleMobileAds.Api.InterstitialAd reklamObjesi;
	
	public void ShowFullAd()
	{
		reklamObjesi =
			new GoogleMobileAds.Api.InterstitialAd("YOUR_AD_UNIT_ID");
		
		GoogleMobileAds.Api.AdRequest request =
			new GoogleMobileAds.Api.AdRequest.Builder().Build();
		
		reklamObjesi.LoadAd(request);
		
		StartCoroutine(ReklamiGoster());
	}
	
	IEnumerator ReklamiGoster()
	{
		while (!this.reklamObjesi.IsLoaded())
			
		{
			
			yield return null;
			
		}
		
		reklamObjesi.Show();
		
	}
}
