/*
 * Bounces an obstacle's 3D rigidbody up and down between minimum and maximum at a fixed speed,
 * with gravity off, until Drivescript's crash handling calls Stop.
 */
using UnityEngine;

public class updown : MonoBehaviour {
	
	public float minimum;
	public float maximum = 4;
	public float speed = 2;
	private Vector3 position = new Vector3();
	// Use this for initialization
	void Start ()
	{
	
		rigidbody.useGravity = false;
		// An obstacle starting above maximum is pulled down by 1.5 times the overshoot and sent
		// upward, so y = 6 with maximum 4 moves to y = 3.
		if(transform.position.y > maximum)
		{
			transform.Translate(0,-(transform.position.y-maximum)*1.5f,0);
			rigidbody.velocity = new Vector3(0,speed);
		}
		else
		{
			rigidbody.velocity = new Vector3(0,-speed);
		}
		position = transform.position;
	}
	
	private void onEnabled()
	{
		transform.position = position;
	}
	
	public void Stop()
	{
		rigidbody.velocity = Vector3.zero;
		// Disabling the component halts Update, so the bounce checks cannot restart the motion.
		enabled = false;
	}
	
	// Update is called once per frame
	void Update ()
	{	
		// Velocity is only reversed at the bounds; between them the body keeps whatever velocity
		// it has.
		if(transform.position.y > maximum)
		{
			rigidbody.velocity = new Vector3(0,-speed);
		}
		else if(transform.position.y < minimum)
		{
			rigidbody.velocity = new Vector3(0,speed);
		}
	}
}
