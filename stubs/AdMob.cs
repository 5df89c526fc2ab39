// Stand-in for the AdMob plug-in (not AdMob itself): no advert network. An interstitial loads at once,
// and showing it prints it; the player closes it at once.
using System;
using UnityEngine;

public class AdmobAd
{
	private static AdmobAd instance;
	private bool interstitialLoaded;

	public static AdmobAd Instance()
	{
		if(instance == null)
		{
			instance = new AdmobAd();
		}
		return instance;
	}

	public void LoadInterstitialAd(bool isTesting)
	{
		interstitialLoaded = true;
		Raise(AdmobAdAgent.OnReceiveAdInterstitial);
	}

	public void ShowInterstitialAd()
	{
		if(!interstitialLoaded)
		{
			return;
		}
		interstitialLoaded = false;
		Console.WriteLine("AdMob interstitial shown");
		Raise(AdmobAdAgent.OnPresentScreenInterstitial);
		Raise(AdmobAdAgent.OnDismissScreenInterstitial);
	}

	private static void Raise(Action handler)
	{
		if(handler != null)
		{
			handler();
		}
	}
}

public static class AdmobAdAgent
{
	public static Action OnReceiveAd;
	public static Action<string> OnFailedToReceiveAd;
	public static Action OnPresentScreen;
	public static Action OnDismissScreen;
	public static Action OnLeaveApplication;
	public static Action OnReceiveAdInterstitial;
	public static Action<string> OnFailedToReceiveAdInterstitial;
	public static Action OnPresentScreenInterstitial;
	public static Action OnDismissScreenInterstitial;
	public static Action OnLeaveApplicationInterstitial;
	public static Action OnAdShown;
	public static Action OnAdHidden;
	private static GameObject retained;

	/// <summary>
	/// Keeps the first listener's object across levels; a later one is destroyed while that one lives.
	/// </summary>
	public static void RetainGameObject(ref bool found, GameObject gameObject, GameObject[] others)
	{
		if(found && !retained.destroyed)
		{
			GameObject.Destroy(gameObject);
			return;
		}
		found = true;
		retained = gameObject;
		GameObject.DontDestroyOnLoad(gameObject);
	}
}
