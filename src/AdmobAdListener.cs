/*
 * Bridges AdMob agent events into the game. On enable it subscribes a handler to each of the
 * twelve banner and interstitial events of AdmobAdAgent, and on disable it removes the same
 * twelve. Most handlers only log, and only when debug is on. The two that act work with
 * InterAddHanderler: a received interstitial sets its adLoaded flag, and a dismissed one stamps
 * its Lastad time and requests the next interstitial.
 */
using UnityEngine;

public class AdmobAdListener : MonoBehaviour {
	public bool debug = true;
	/// <summary>
	/// Static, so the flag passed by ref to RetainGameObject is shared by every listener instance.
	/// </summary>
	private static bool _instanceFound = false;
	
	/// <summary>
	/// AdmobAd.Instance() is called in Awake, which runs before any Start in the scene, such as
	/// InterAddHanderler's interstitial request.
	/// </summary>
	void Awake(){
		AdmobAdAgent.RetainGameObject(ref _instanceFound, gameObject, null);
		AdmobAd.Instance();
	}
	
	void OnEnable(){
		AdmobAdAgent.OnReceiveAd += OnReceiveAd;
		AdmobAdAgent.OnFailedToReceiveAd += OnFailedToReceiveAd;
		AdmobAdAgent.OnPresentScreen += OnPresentScreen;
		AdmobAdAgent.OnDismissScreen += OnDismissScreen;
		AdmobAdAgent.OnLeaveApplication += OnLeaveApplication;
		AdmobAdAgent.OnReceiveAdInterstitial += OnReceiveAdInterstitial;
		AdmobAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
		AdmobAdAgent.OnPresentScreenInterstitial += OnPresentScreenInterstitial;
		AdmobAdAgent.OnDismissScreenInterstitial += OnDismissScreenInterstitial;
		AdmobAdAgent.OnLeaveApplicationInterstitial += OnLeaveApplicationInterstitial;
		AdmobAdAgent.OnAdShown += OnAdShown;
		AdmobAdAgent.OnAdHidden += OnAdHidden;
	}
	
	/// <summary>
	/// Removing each handler mirrors OnEnable, so a disabled or destroyed listener gets no more
	/// agent events.
	/// </summary>
	void OnDisable(){
		AdmobAdAgent.OnReceiveAd -= OnReceiveAd;
		AdmobAdAgent.OnFailedToReceiveAd -= OnFailedToReceiveAd;
		AdmobAdAgent.OnPresentScreen -= OnPresentScreen;
		AdmobAdAgent.OnDismissScreen -= OnDismissScreen;
		AdmobAdAgent.OnLeaveApplication -= OnLeaveApplication;
		AdmobAdAgent.OnReceiveAdInterstitial -= OnReceiveAdInterstitial;
		AdmobAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
		AdmobAdAgent.OnPresentScreenInterstitial -= OnPresentScreenInterstitial;
		AdmobAdAgent.OnDismissScreenInterstitial -= OnDismissScreenInterstitial;
		AdmobAdAgent.OnLeaveApplicationInterstitial -= OnLeaveApplicationInterstitial;
		AdmobAdAgent.OnAdShown -= OnAdShown;
		AdmobAdAgent.OnAdHidden -= OnAdHidden;
	}
	
	void OnReceiveAd(){
		if(debug){
			Debug.Log(this.GetType().ToString() + " - OnReceiveAd() Fired.");
		}
	}
	void OnFailedToReceiveAd(string err){
		if(debug){
			Debug.Log(this.GetType().ToString() + " - OnFailedToReceiveAd() Fired. Error: " + err);
		}
	}
	void OnPresentScreen(){
		if(debug){
			Debug.Log(this.GetType().ToString() + " - OnPresentScreen() Fired.");
		}
	}
	void OnDismissScreen(){
		if(debug){
			Debug.Log(this.GetType().ToString() + " - OnDismissScreen() Fired.");
		}
	}
	void OnLeaveApplication(){
		if(debug){
			Debug.Log(this.GetType().ToString() + " - OnLeaveApplication() Fired.");
		}
	}
	void OnReceiveAdInterstitial(){
		// Expects an InterAddHanderler in the loaded scene; its ShowAD shows an interstitial only
		// once this flag is true.
		FindObjectOfType<InterAddHanderler>().adLoaded = true;
		if(debug){
			Debug.Log(this.GetType().ToString() + " - OnReceiveAdInterstitial() Fired.");
		}
	}
	void OnFailedToReceiveAdInterstitial(string err){
		if(debug){
			Debug.Log(this.GetType().ToString() + " - OnFailedToReceiveAdInterstitial() Fired. Error: " + err);
		}
	}
	void OnPresentScreenInterstitial(){
		if(debug){
			Debug.Log(this.GetType().ToString() + " - OnPresentScreenInterstitial() Fired.");
		}
	}
	/// <summary>
	/// Dismissal starts the addgap wait and requests the next interstitial right away.
	/// </summary>
	void OnDismissScreenInterstitial(){
		// Lastad is taken from Time.time, the same clock ShowAD subtracts it from.
		FindObjectOfType<InterAddHanderler>().Lastad = Time.time;
		AdmobAd.Instance().LoadInterstitialAd(true);
		if(debug){
			Debug.Log(this.GetType().ToString() + " - OnDismissScreenInterstitial() Fired.");
		}
	}
	
	void OnLeaveApplicationInterstitial(){
		if(debug){
			Debug.Log(this.GetType().ToString() + " - OnLeaveApplicationInterstitial() Fired.");
		}
	}
	void OnAdShown(){
		if(debug){
			Debug.Log(this.GetType().ToString() + " - OnAdShown() Fired.");
		}
	}
	void OnAdHidden(){
		if(debug){
			Debug.Log(this.GetType().ToString() + " - OnAdHidden() Fired.");
		}
	}
}
