using UnityEngine;

public class InterAddHanderler : MonoBehaviour {
	
	public bool adLoaded;
	public float Lastad;
	public float addgap = 60;
	private bool FirstTime = true;
	
	// Use this for initialization
	void Start ()
	{
		AdmobAd.Instance().LoadInterstitialAd(true);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnLevelWasLoaded(int level)
	{
		// The first scene load seen only clears FirstTime; later loads of any scene but 0 try to
		// show an ad.
		if(level != 0 && !FirstTime)
		{
			
			ShowAD();
			Debug.Log("Showing");
		}
		else
		{
			FirstTime = false;
			Debug.Log("Loaded");
		}
	}
	
	private void ShowAD()
	{
		
		if(this.adLoaded)
		{
			float AdTime = Time.time - Lastad;
			Debug.Log("Time: "+Time.time);
			Debug.Log("Lastad: "+Lastad);
			Debug.Log("AdTime: "+AdTime);
			// Shows an interstitial only if one is loaded and over addgap seconds have passed since
			// the last was dismissed.
			if(AdTime > addgap)
			{
				this.adLoaded = false;
				AdmobAd.Instance().ShowInterstitialAd();	
			}
		}
	}
}
