/*
 * Cycles the scene through four times of day, each a pair of city and sky objects, switching every
 * SectionLength seconds of level time. Each switch activates the next pair and hides the previous
 * one. It also carries the city pieces' positions across so the scrolled skyline stays in place.
 */
using UnityEngine;

public class Timerotate : MonoBehaviour {

	
	public GameObject Day;
	public GameObject Evening;
	public GameObject Morining;
	public GameObject Night;
	public GameObject DaySky;
	public GameObject EveningSky;
	public GameObject MoriningSky;
	public GameObject NightSky;


	public float SectionLength = 10;
	
	/// <summary>
	/// Starts at 0 but is incremented before the switch, so the first change, after 10 s by
	/// default, goes to evening. The order is evening, night and morning, then the default case
	/// resets to 0 and shows day.
	/// </summary>
	private int timeofday;
	private float Sectionstart;
	
	// Use this for initialization
	void Start ()
	{
		Sectionstart = Time.timeSinceLevelLoad;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if((Time.timeSinceLevelLoad - Sectionstart) >= SectionLength)
		{
			changetod();
			Sectionstart = Time.timeSinceLevelLoad;
		}
	}
	
	private void changetod()
	{
		timeofday ++;
		switch(timeofday)
		{
			case 0:
				DaySky.SetActive(true);
				MoriningSky.SetActive(false);
				swichtimes(Day,Morining);
				break;
			case 1:
				EveningSky.SetActive(true);
				DaySky.SetActive(false);
				swichtimes(Evening,Day);
				break;
			case 2:
				NightSky.SetActive(true);
				EveningSky.SetActive(false);
				swichtimes(Night,Evening);
				break;
			case 3:
				MoriningSky.SetActive(true);
				NightSky.SetActive(false);
				swichtimes(Morining,Night);
				break;
			default:
				timeofday = 0;
				DaySky.SetActive(true);
				MoriningSky.SetActive(false);
				swichtimes(Day,Morining);
				break;
		}
	}
	
	private void swichtimes(GameObject active, GameObject deactive)
	{
		// Positions are copied into the incoming set before it is shown and back into the outgoing
		// set afterwards, so both sets of City1 and City2 end at the same place.
		active.transform.FindChild("City1").transform.position = deactive.transform.FindChild("City1").transform.position;
		active.transform.FindChild("City2").transform.position = deactive.transform.FindChild("City2").transform.position;
		active.SetActive(true);
		deactive.SetActive(false);
		deactive.transform.FindChild("City1").transform.position = active.transform.FindChild("City1").transform.position;
		deactive.transform.FindChild("City2").transform.position = active.transform.FindChild("City2").transform.position;
		
	}
}
