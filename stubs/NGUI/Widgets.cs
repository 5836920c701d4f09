// Stand-in for NGUI (Tasharen's UI library): the widgets, tweens and input hooks the game calls,
// holding their state; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	/// <summary>The widget's alpha.</summary>
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UITexture : UIWidget { }

public class UIButtonScale : MonoBehaviour
{
	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
}

public class UICamera : MonoBehaviour
{
	public static GameObject selectedObject;
}

public static class NGUITools
{
	/// <summary>Both ends included.</summary>
	public static int RandomRange(int min, int max) { return Random.Range(min, max + 1); }
}

/// <summary>Runs over its duration, then sends callWhenFinished to eventReceiver and turns itself off.</summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }
	public Method method;
	public float duration = 1;
	public string callWhenFinished;
	public GameObject eventReceiver;
	protected float factor;

	protected abstract void Sample(float value);

	void Update()
	{
		factor = duration > 0 ? Mathf.Clamp01(factor + Time.deltaTime / duration) : 1;
		float f = method == Method.EaseOut ? Mathf.Sin(factor * Mathf.PI * 0.5f) : method == Method.EaseIn ? 1 - Mathf.Cos(factor * Mathf.PI * 0.5f) : factor;
		Sample(f);
		if (factor < 1) return;
		enabled = false;
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
	}
}

public class TweenColor : UITweener
{
	public Color from, to;

	protected override void Sample(float value)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.color = Color.Lerp(from, to, value);
	}

	/// <summary>Tweens the object's widget from its current colour to the given one; as in NGUI, each Begin clears the finish callback.</summary>
	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor tween = go.GetComponent<TweenColor>() ?? go.AddComponent<TweenColor>();
		UIWidget widget = go.GetComponent<UIWidget>();
		tween.from = widget != null ? widget.color : Color.white;
		tween.to = color;
		tween.duration = duration;
		tween.factor = 0;
		tween.eventReceiver = null;
		tween.callWhenFinished = null;
		tween.enabled = true;
		return tween;
	}
}
