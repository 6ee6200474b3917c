// Stand-in for the NGUI library: widgets keep what they show, tweens move over their duration as
// frames run, and Localization reads the project's Resources/Localization.txt.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int width;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UIButton : MonoBehaviour
{
	public string normalSprite = "";
	public bool isEnabled = true;
}

/// <summary>
/// Unlike NGUI's UITweener, which also has a play style (once, loop or ping-pong), a delay and
/// finish callbacks, this one always runs once from 0 to 1 and then disables itself.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public bool ignoreTimeScale = true;
	float factor;

	public void PlayForward()
	{
		enabled = true;
		Apply(factor);
	}

	public void ResetToBeginning()
	{
		factor = 0;
		Apply(0);
	}

	protected void Update()
	{
		factor = duration > 0 ? factor + (ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime) / duration : 1;
		if (factor >= 1)
		{
			factor = 1;
			enabled = false;
		}
		Apply(factor);
	}

	protected abstract void Apply(float t);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Apply(float t) { transform.localPosition = Vector3.Lerp(from, to, t); }
}

public class TweenScale : UITweener
{
	public Vector3 from, to;

	protected override void Apply(float t) { transform.localScale = Vector3.Lerp(from, to, t); }

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = go.GetComponent<TweenScale>() ?? go.AddComponent<TweenScale>();
		tween.from = go.transform.localScale;
		tween.to = scale;
		tween.duration = duration;
		tween.ResetToBeginning();
		tween.enabled = true;
		return tween;
	}
}

public static class Localization
{
	static Dictionary<string, string> values;

	/// <summary>The text for key in Resources/Localization.txt ("KEY,English" lines); a missing key comes back as itself.</summary>
	public static string Get(string key)
	{
		if (values == null)
		{
			values = new Dictionary<string, string>();
			foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.txt")))
			{
				int comma = line.IndexOf(',');
				if (comma > 0)
					values[line.Substring(0, comma)] = line.Substring(comma + 1);
			}
		}
		string value;
		return values.TryGetValue(key, out value) ? value : key;
	}
}
