/*
 * Moves the truck's 2D rigidbody by touch. Holding a finger accelerates it with a force that ramps
 * up, releasing brakes it, and a crash freezes it. Each GUI pass reports the truck's x position,
 * scaled by ten, to guihandle as the distance. The static Crashed flag, cleared in Start and set
 * by restart, gates all touch control.
 */
using UnityEngine;

public class Drivescript : MonoBehaviour 
{
	private float speedfactor;
	public float slowFactor = 1500;
	public static bool Crashed = false;
	private float slowtimer;
	public GameObject Background; 
	public bool reset;
	public Vector3 StartingPos = new Vector3();
	public guihandle handle;
	bool drive;

	
	// Use this for initialization
	void Start () 
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Outside the Windows editor, driving is armed from the start.
		if(Application.platform != RuntimePlatform.WindowsEditor)
		{
			drive = true;
		}

		Crashed = false;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		controls();
	}
	
	/// <summary>
	/// Escape always returns to scene 0. Touch control runs only while not crashed and off the
	/// Windows editor, and having no touches at all means brake.
	/// </summary>
	private void controls()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(0);	
		}
		if(!Crashed)
		{
			if(Application.platform != RuntimePlatform.WindowsEditor)
			{
				if(Input.touchCount > 0)
				{
					if(drive)
					{
						drivefoward();
					}
					else
					{
						// While drive is false, touches do nothing until the first touch ends,
						// which arms driving for later frames.
						if(Input.touches[0].phase == TouchPhase.Ended)
						{
							drive = true;	
						}	
					}
				}
				else
				{
					stop();	
				}	
			}
		}
	}

	/// <summary>
	/// Freezes the truck and sets Crashed so controls ignores touches. It also stops every updown
	/// obstacle in the scene.
	/// </summary>
	public void restart()
	{
		gameObject.rigidbody2D.velocity = Vector2.zero;
		Crashed = true;
		GA.API.Design.NewEvent("PlayerDeath",gameObject.transform.position);
		foreach(updown obstacle in GameObject.FindObjectsOfType<updown>())
		{
			obstacle.Stop();	
		}
	}

	private void OnApplicationPause()
	{
		GA.API.Design.NewEvent("PlayerPausesApp");
	}
	
	/// <summary>
	/// speedfactor climbs by frame time and is pinned at 0.25 once past 0.24; at 0.25 with a 1/60 s
	/// frame the force is about 1/60 × 4000 × 0.25 ≈ 16.7.
	/// </summary>
	private void drivefoward()
	{
		slowtimer = 0;
		speedfactor+= Time.deltaTime;
		if(speedfactor > 0.24f)
		{
			speedfactor = 0.25f;	
		}
		
		gameObject.rigidbody2D.AddForce(new Vector2((Time.smoothDeltaTime*4000*speedfactor),0));
	}
	
	/// <summary>
	/// Below 0.07 the truck is snapped to rest, and between 0.07 and 0.33 it coasts. Faster than
	/// that, slowtimer grows more negative each frame, by 1500 × 1/60 = 25 with the default
	/// slowFactor, so braking strengthens the longer the finger stays off.
	/// </summary>
	private void stop()
	{
		if (rigidbody2D.velocity.x < 0.07f)
		{
			rigidbody2D.velocity = new Vector2(0,0);
			return;
		}
		if(rigidbody2D.velocity.x < 0.33f)
		{
			return;	
		}
		slowtimer -= Time.deltaTime*slowFactor;
		gameObject.rigidbody2D.AddForce(new Vector2(slowtimer,0));
		speedfactor = 0;
		
	}

	void OnGUI()
	{
		handle.getupdate(gameObject.transform.position.x*10);
	}
}
