/*
 * Fetches an in-house advert image into a UITexture and opens its link on tap. Start picks a slot,
 * registers this holder as IASListener.currentload and asks the IAS component for an advert.
 * Update repeats the request every three seconds until GiveAd delivers a texture and a target
 * link.
 */
using UnityEngine;
using System;
using MELRATEC;
using MELRATEC.Enums;

public class IASHolder : MonoBehaviour
{
	public UITexture texture;
	
	public GameObject IASobject;
	
	private IAS InApp;
	
	public int slot = -1;
	
	public AdSize size = AdSize.Square;
	
	private string link = "http://www.studio.example";
	
	private bool haveadd;
	
	private float time;

	// Use this for initialization
	void Start ()
	{
		link = Mgamesbtn.Link;
		if(IASobject == null)
		{
			IASobject = GameObject.Find("IAS");
		}

		if(IASobject == null)
		{
			// With no IAS object, haveadd is set so Update never retries, and the link stays
			// Mgamesbtn.Link.
			haveadd = true;
			return;	
		}
		
		InApp = IASobject.GetComponent<IAS>();

		if(slot == 10)
		{
			addslot();	
		}
		else if(slot == -1)
		{
			// Next(0, 8) excludes its upper bound, so the slot is 0 to 7.
			slot = new System.Random().Next(0, 8);
		}

		IASListener.currentload = this;
		StartCoroutine(InApp.GetAdvert(slot, size));
		time = Time.time;
	}
	
	// Update is called once per frame
	void Update ()
	{
	if(!haveadd)
	{
		if(Time.time > time+3)
		{
			IASListener.currentload = this;
			StartCoroutine(InApp.GetAdvert(slot, size));
			time = Time.time;
		}
	}
	}

	private void addslot()
	{
		// Slot 10 means a shared rotating slot: getslot steps through 0 to 7 and wraps, so 3
		// becomes 4 and 7 becomes 0.
		if(IASListener.getslot >= 7)
		{
			IASListener.getslot = 0;
		}
		else
		{
			IASListener.getslot++;
		}
		slot = IASListener.getslot;
	}
	
	public void GiveAd(Texture2D addvert, string target)
	{
		texture.mainTexture = addvert;
		link = target;
		haveadd = true;
	}
	
	public void ToAdd()
	{
		GA.API.Design.NewEvent("PlayerUsesInHouseAdvert: "+link);
		Application.OpenURL(link);
	}
}
