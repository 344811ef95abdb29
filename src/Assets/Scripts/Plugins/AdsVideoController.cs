/*
 * Drives Heyzap ads and Facebook startup: Awake starts Heyzap, prefetches a rewarded video and
 * initializes or activates the Facebook SDK, and Start prefetches an interstitial. The static show
 * methods fetch a new ad after each show so one is cached for next time. A completed rewarded
 * video adds 25 diamonds, with Vietnamese or English messages chosen by the system language.
 */
using Heyzap;
using UnityEngine;
using Facebook.Unity;
using mobile;
using UnityEngine.UI;
using System;
using UnityEngine.Purchasing;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class AdsVideoController : MonoBehaviour {
	
	/// <summary>
	/// Replaced with a new delegate on each ShowAds call, before the ad is shown.
	/// </summary>
	static HZIncentivizedAd.AdDisplayListener listener;
	
	private void Awake() {
		HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS) ;
		HZIncentivizedAd.Fetch();

		if (!FB.IsInitialized) {
			// Init finishes asynchronously; InitCallback then activates the app or logs the
			// failure.
			FB.Init (this.InitCallback, this.OnHideUnity);
		}
		else {
			// Already initialized, signal an app activation App Event
			FB.ActivateApp();
		}
	}

	private void Start () {
		RequestInterstitial ();
	}

	private void OnHideUnity (bool isGameShown) {
		
	}

	private void InitCallback () {
		if (FB.IsInitialized) {
			// Signal an app activation App Event
			FB.ActivateApp();
		} else {
			UnityEngine.Debug.Log("Failed to Initialize the Facebook SDK");
		}
	}

	public static void LoadUnityAds () {
		HZIncentivizedAd.Fetch();
	}

	public static void RequestInterstitial () {
		HZInterstitialAd.Fetch();
	}

	public static void ShowAdFull () {
		HZInterstitialAd.Show ();
		HZInterstitialAd.Fetch();
	}

	public static void ShowAds () 
	{
		// With no cached rewarded video the player only gets the failure message, and a new fetch
		// starts.
		if (HZIncentivizedAd.IsAvailable () == true) {
			
			listener = delegate (string adState, string adTag) {
				if (adState.Equals ("incentivized_result_complete")) {
						
					if(Application.systemLanguage == SystemLanguage.Vietnamese)
					{
						MobileNativeMessage message = new MobileNativeMessage  ("Chúc mừng", "Chúc mừng bạn đã nhận quà thành công!");
					}
					else
					{
						MobileNativeMessage message = new MobileNativeMessage  ("Congratulations", "The Gift has been received successfully!");
					}

					// Only a complete view pays out, for example 100 diamonds become 125; an
					// incomplete view gives nothing.
					GameStatic.Diamond += 25;
				}
				if (adState.Equals ("incentivized_result_incomplete")) {
					
					if(Application.systemLanguage == SystemLanguage.Vietnamese)
					{
						MobileNativeMessage message = new MobileNativeMessage  ("Lỗi", "Không hoàn thành Video! Xin thử lại");
					}
					else
					{
						MobileNativeMessage message = new MobileNativeMessage  ("Opps", "Not completed Ads! Please try again!");
					}
				}
			}
			;

			HZIncentivizedAd.SetDisplayListener(listener);

			HZIncentivizedAd.Show ();

			LoadUnityAds ();
		
		} else
		{
			if(Application.systemLanguage == SystemLanguage.Vietnamese)
			{
				MobileNativeMessage message = new MobileNativeMessage  ("Lỗi", "Không thể nhận video. Xin quay lại sau!");
			}
			else
			{
				MobileNativeMessage message = new MobileNativeMessage  ("Opps", "Faild to load ads! Please try again later!");
			}

			LoadUnityAds ();
		}
	}
}
