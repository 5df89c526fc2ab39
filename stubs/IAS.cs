// Stand-in for the studio's in-house advert service (IAS), not the service itself: every request is
// answered a frame later with a blank image of the asked size and a link that names the slot.
using System.Collections;
using UnityEngine;
using MELRATEC.Enums;

public class IAS : MonoBehaviour
{
	public static IAS Instance;

	/// <summary>
	/// The store that the service reports for this device.
	/// </summary>
	public Store Platform = Store.GooglePlay;

	void Awake()
	{
		Instance = this;
	}

	public IEnumerator GetAdvert(int slot, AdSize size)
	{
		yield return null;
		Texture2D advert = size == AdSize.Banner ? new Texture2D(320, 50) : new Texture2D(256, 256);
		IASListener.currentload.GiveAd(advert, "http://ias.studio.example/advert?slot=" + slot);
	}
}

public static class IASListener
{
	public static IASHolder currentload;
	public static int getslot;
}
