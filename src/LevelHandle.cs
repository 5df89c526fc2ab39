using UnityEngine;

public class LevelHandle : MonoBehaviour 
{
	GameObject[] levels = new GameObject[40];
	
	// Use this for initialization
	void Start () 
	{
		// Expects objects named LEVEL1 to LEVEL40 in the scene; all start hidden.
		for(int i = 0; i < 40; i++)
			{
				levels[i] = GameObject.Find("LEVEL"+(i+1));
				levels[i].SetActive(false);
			}
	}
	
	/// <summary>
	/// Level numbers are 1-based, so valid input is 1 to 40.
	/// </summary>
	public GameObject getlevel(int level)
	{
		return levels[level-1];
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
