/*
 * Fills the defeat screen with the final distance and the best distance, which is stored in
 * PlayerPrefs under Max_distance. It also offers retry, a return to the menu and a reset of the
 * record.
 */
using UnityEngine;

public class DefeatScreenHandeler : MonoBehaviour {
	
	public UILabel CurrentDistance;
	
	public UILabel RecordDistance;
	
	private int Record;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	
	public void getData(int Distance)
	{
		
		if(PlayerPrefs.HasKey("Max_distance"))
		{
			Record = PlayerPrefs.GetInt("Max_distance");
		}
		CurrentDistance.text = "FINAL DISTANCE: "+Distance.ToString();
		// A new best is saved at once: record 120 and distance 150 stores and shows 150, while a
		// tie leaves the record alone.
		if(Record < Distance)
		{
			Debug.Log("Distance "+Distance);
			Debug.Log("Record "+Record);
			Record = Distance;
			PlayerPrefs.SetInt("Max_distance",Distance);
			PlayerPrefs.Save();
		}
		RecordDistance.text = "RECORD DISTANCE: "+Record.ToString();
	}

	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void retry()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void MainMenu()
	{
		Application.LoadLevel(0);
	}
	
	public void PostToFacebook()
	{
		
	}

	/// <summary>
	/// Zeroes the stored best and both labels; the next getData reads the 0 back from PlayerPrefs.
	/// </summary>
	public void Reset()
	{
		PlayerPrefs.SetInt("Max_distance",0);
		PlayerPrefs.Save();
		CurrentDistance.text = "FINAL DISTANCE: 0";
		RecordDistance.text = "RECORD DISTANCE: 0";
	}

}
