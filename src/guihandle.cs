/*
 * Drives the in-game HUD and the taunt line shown above the road. Start fills the 41 taunts, hides
 * the lose screen and shows the game UI. Drivescript calls getupdate on every GUI pass with the
 * distance, and LevelScroler calls changetext each time it lays down a new level segment. A taunt
 * change is a two-step fade: changetext fades the label one way, then two calls to aplphaback swap
 * in the next line, fade back and free the sequence for the next change. Lose hands the distance
 * to the defeat screen.
 */
using UnityEngine;

public class guihandle : MonoBehaviour 
{
	public GameObject GameUI;
	public GameObject LoseScreen;
	public UILabel DistanceLable;
	public UILabel textlbl;
	public UITweener TextAlpha;
	public UITweener GameUIAlpha;
	/// <summary>
	/// Index into Mytext of the line on screen; it only rises, and changetext refuses to start a
	/// change once it reaches 40, the last slot.
	/// </summary>
	public int textnumber;
	public int distance;
	/// <summary>
	/// played and playing together track one fade cycle: playing blocks new cycles, and played
	/// tells aplphaback whether it is on the first or second call.
	/// </summary>
	private bool played;
	private bool playing;
	private string[] Mytext = new string[41];




	// Use this for initialization
	void Start () 
	{
	setuptext();	
	LoseScreen.SetActive(false);
	GameUI.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	/// <summary>
	/// The defeat screen's labels are filled before it is activated, then the game UI tween plays
	/// forward.
	/// </summary>
	public void Lose()
	{
		LoseScreen.GetComponent<DefeatScreenHandeler>().getData(distance);
		LoseScreen.SetActive(true);
		
		GameUIAlpha.PlayForward();
	}
	
	public void getupdate(float _distance)
	{
		// The cast truncates, so a truck at x = 12.37 arrives as 123.7 and shows 123.
		distance = (int)_distance;
		DistanceLable.text = distance.ToString();
		// The taunt is rewritten on every pass, so the label always tracks textnumber.
		textlbl.text = Mytext[textnumber];
	}
	
	public void playerDeath(int level, Vector3 position)
	{
		// Sends a PlayerFailed analytics event with value 0 at the given position.
		GA.API.Design.NewEvent("PlayerFailed",0,position);
	}
	
	public void changetext()
	{
		if(playing == false)
		{
			// Stopping at 40 keeps the increment in aplphaback inside the 41-entry array.
			if(textnumber != 40)
			{
				TextAlpha.PlayForward();
				played = false;
				playing = true;
			}
		}
	}
	
	public void aplphaback()
	{
		
		// On the first call of a cycle it moves to the next line while the label is faded, then
		// reverses the fade. On the second call it clears playing so changetext may start another
		// cycle.
		if(played == false)
		{
			textnumber ++;
			textlbl.text = Mytext[textnumber];
			TextAlpha.PlayReverse();
			played = true;
		}
		else
		{
			playing = false;	
		}
	}
	
	private void setuptext()
	{
		Mytext[0] = "Welcome to Pixel Truck! Tap and hold to accelerate and release to stop.";
		Mytext[1] = "This game will get harder over time, there is no end to the road your on.";
		Mytext[2] = "Think it's too easy? Just wait...";
		Mytext[3] = "I'm being kind to you at the moment.";
		Mytext[4] = "Things may get unpredictable at times.";
		Mytext[5] = "Obstacles will change constantly.";
		Mytext[6] = "Be careful now..";
		Mytext[7] = "Thought you were a goner, I'll have to mix it up a little bit. ";
		Mytext[8] = "I hope you weren′t expecting me to give you an easy time because we′re buddies.";
		Mytext[9] = "Seriously, I′m gonna turn up the heat. ";
		Mytext[10] = "This is it for you, lights out.";
		Mytext[11] = "All good things must come to an end. ";
		Mytext[12] = "Wow how did you beat that last one?";
		Mytext[13] = "You must be cheating or something.";
		Mytext[14] = "I must say, I'm pretty proud of you. Not many have achieved what you have.";
		Mytext[15] = "Just kidding, I hate you.";
		Mytext[16] = "You're really frustrating me now.";
		Mytext[17] = "You're not ready for this, just give up. Really its okay.";
		Mytext[18] = "You've pushed me too far, this is it. The final showdown. You think you got what it takes? Bring it on!";
		Mytext[19] = "You're in for a surprise.";
		Mytext[20] = "This level is brutal. I doubt you can handle it.";
		Mytext[21] = "Oh wait no, it was this level that is really hard... right?";
		Mytext[22] = "Hehe you're making me a bit nervous... You can stop playing now.";
		Mytext[23] = "Thought I'd give you a break this time, no worries buddy.";
		Mytext[24] = "Hehe I hope you weren't getting too confident!";
		Mytext[25] = "Are you ready for more punishment?";
		Mytext[26] = "This journey is far from over..";
		Mytext[27] = "We're just getting warmed up.";
		Mytext[28] = "Things are changing fast, adjust with the times my friend.";
		Mytext[29] = "I have a feeling this doesn′t look familiar to you.";
		Mytext[30] = "You're getting the hang of things, I′ll be sure to make it harder for the next one.";
		Mytext[31] = "You know I can′t go easy on you After this long.";
		Mytext[32] = "Good luck, you′ll need it.";
		Mytext[33] = "You've now entered the impossible phase of the game.";
		Mytext[34] = "Give up now.";
		Mytext[35] = "Please give up now...";
		Mytext[36] = "MUAHAHAHAHAHAHAHAAHAHAHAHA";
		Mytext[37] = "Seems your better than I thought I'll have to just get more devious";
		Mytext[38] = "";
		Mytext[39] = "";
		Mytext[40] = "";
	}

}
