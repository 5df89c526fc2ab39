using UnityEngine;

public class CheatScript : MonoBehaviour {

	public GameObject Colldetec;
	
	// Use this for initialization
	void Start () 
	{
		// Turns the collision detector on at scene start, then hides this object so it plays no
		// further part.
		Colldetec.SetActive(true);
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	public void Cheet()
	{
	}
}
