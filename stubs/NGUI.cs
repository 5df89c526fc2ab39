// Stand-in for NGUI (not NGUI itself): a label's text, a texture's image and a tween that only counts
// time, with nothing drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UITexture : MonoBehaviour
{
	public Texture2D mainTexture;
}

/// <summary>
/// Runs for duration seconds, from a later frame on, then calls callWhenFinished on eventReceiver.
/// </summary>
public class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;
	public float tweenFactor;
	private int direction;

	public void PlayForward() { direction = 1; }

	public void PlayReverse() { direction = -1; }

	void Update()
	{
		if(direction == 0)
		{
			return;
		}
		tweenFactor += direction * Time.deltaTime / duration;
		if(tweenFactor >= 1 || tweenFactor <= 0)
		{
			tweenFactor = direction > 0 ? 1 : 0;
			direction = 0;
			if(eventReceiver != null)
			{
				eventReceiver.SendMessage(callWhenFinished);
			}
		}
	}
}
