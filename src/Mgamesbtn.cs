/*
 * Chooses the store page for the platform reported by IAS.Instance.Platform and keeps it in the
 * static Link. pressed opens that link, and IASHolder uses it as its default advert link.
 * Platforms outside the three cases leave Link at its initial value.
 */
using UnityEngine;
using MELRATEC.Enums;


public class Mgamesbtn : MonoBehaviour {

	public Store Store = Store.GooglePlay;

	public string Googleplay = "https://play.google.com/store/apps/developer?id=Example+Studio";
	private string Apple = "http://appstore.com/examplestudio/";
	public string Amazon = "amzn://apps/android?s=examplestudio";

	public static string Link = "http://mobile.studio.example/";

	// Use this for initialization
	void Start () 
	{
		Store = IAS.Instance.Platform;
		switch(Store)
		{
			case Store.GooglePlay:
			Link = Googleplay;
				break;
			case Store.Amazon:
				Link = Amazon;
				break;
			case Store.Itunes:
				Link = Apple;
				break;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void pressed()
	{
		Application.OpenURL(Link);
	}
}
