/*
 * Streams an endless road by keeping three level segments from LevelHandle spread ahead of the
 * van, recycling whichever falls more than 50 units behind it. Each recycle places the next level
 * 92 units ahead and tells guihandle to change its taunt. The road strip follows the van. With
 * main set, as on the menu, nothing is streamed.
 */
using UnityEngine;

public class LevelScroler : MonoBehaviour {
	
	public GameObject Van;
	
	public GameObject Road;
	
	public LevelHandle levels;

	public guihandle handle;
	
	public bool main;
	
	private float VanLocation;
	
	private GameObject loadedlevel1;
	
	private GameObject loadedlevel2;
	
	private GameObject loadedlevel3;
	
	/// <summary>
	/// Number of the next level to place; Start lays out levels 1 to 3 itself, so streaming begins
	/// at 4.
	/// </summary>
	private int lv=4;

	private Vector3 backloc = new Vector3();

	private float width = 49.79f;

	// Use this for initialization
	void Start ()
	{
		backloc = GameObject.Find("City1").transform.position;
		VanLocation = Van.transform.position.x;
		if(main)
		{
			return;	
		}
		else
		{
			loadedlevel1 = levels.getlevel(1);
			loadedlevel2 = levels.getlevel(2);
			loadedlevel3 = levels.getlevel(3);
			loadedlevel1.transform.position = new Vector3(VanLocation+2,0,0);
			loadedlevel2.transform.position = new Vector3(VanLocation+42,0,0);
			loadedlevel3.transform.position = new Vector3(VanLocation+92,0,0);
			loadedlevel1.SetActive(true);
			loadedlevel2.SetActive(true);
			loadedlevel3.SetActive(true);

		}

	}
	
	// Update is called once per frame
	void Update ()
	{
		VanLocation = Van.transform.position.x;
		if(main)
		{
			return;	
		}
		else
		{
			// The else-if chain recycles at most one segment per frame.
			if(loadedlevel1.transform.position.x < (VanLocation-50))
			{
				loadedlevel1 = loadnext(loadedlevel1);	
			}
			else if(loadedlevel2.transform.position.x < (VanLocation-50))
			{
				loadedlevel2 = loadnext(loadedlevel2);	
			}
			else if(loadedlevel3.transform.position.x < (VanLocation-50))
			{
				loadedlevel3 = loadnext(loadedlevel3);	
			}
		Road.transform.position = new Vector3(VanLocation, -1.2f,0);
		}
	}
	
	private GameObject loadnext(GameObject level)
	{
		level.SetActive(false);
		level = levels.getlevel(lv);
		lv++;
		// After level 40 the count wraps to 10, so levels 10 to 40 repeat and the levels below 10
		// appear only on the first pass.
		if(lv > 40)
		{
			lv = 10;	
		}
		level.transform.position = new Vector3(VanLocation+92,0,0);
		level.SetActive(true);
		handle.changetext();
		return level;
	}

	/// <summary>
	/// Twice the background width: 2 × 49.79 = 99.58.
	/// </summary>
	public float calcBaground()
	{
		return width*2;	
	}

	void OnApplicationPause(bool pauseStatus)
	{
		if(pauseStatus)
		{
			// On pause, the backgrounds are re-centred on the van: with width 49.79, City1 goes
			// 24.895 behind and City2 24.895 ahead, keeping the y and z read in Start.
			GameObject.Find("City1").transform.position = new Vector3(VanLocation-(width/2),backloc.y, backloc.z);
			GameObject.Find("City2").transform.position = new Vector3(VanLocation+(width/2),backloc.y, backloc.z);
			GameObject.Find("City3").transform.position = new Vector3(VanLocation,backloc.y, backloc.z);
		}
	}

	
}
