using UnityEngine;

public class CollisionHandeler : MonoBehaviour {
	
	public guihandle handel;
	
	public Drivescript van;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	/// <summary>
	/// Any trigger contact counts as a crash; the lose screen is filled before the van is halted.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		handel.Lose();
		van.restart();
	}
}
