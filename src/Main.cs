using UnityEngine;

public class Main : MonoBehaviour
{
	
	
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		// Escape on the menu quits the app.
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
	
	public void playgame()
	{
		Application.LoadLevel(1);	
	}
}
