// Stand-in for the NGUI 3 widgets and tweens that the scripts use (not NGUI's code). A playing
// tween moves its value over its duration of simulated time, then sends callWhenFinished.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public int depth;
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public abstract class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once
	}

	public Style style;
	public float duration = 1f;
	public string callWhenFinished;
	float elapsed;
	bool playing;

	public void ResetToBeginning()
	{
		elapsed = 0;
	}

	public void Play()
	{
		playing = true;
	}

	void Update()
	{
		if (!playing) { return; }
		elapsed += Time.deltaTime;
		float factor = duration > 0 ? System.Math.Min(1f, elapsed / duration) : 1f;
		OnUpdate(factor);
		if (factor >= 1f) {
			playing = false;
			if (!string.IsNullOrEmpty(callWhenFinished)) {
				gameObject.SendMessage(callWhenFinished);
			}
		}
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	public float value;

	protected override void OnUpdate(float factor)
	{
		value = from + (to - from) * factor;
	}
}
