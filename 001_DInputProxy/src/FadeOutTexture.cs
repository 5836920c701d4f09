using UnityEngine;

public class FadeOutTexture : MonoBehaviour {
    public GameObject target;
    public Color fadeColor = Color.white;
    public float fadeSpeed = 1f;

    public void StartFading() {
        // Tweens the target, or this object when none is set, to fadeColor over fadeSpeed seconds.
        TweenColor.Begin(target == null ? gameObject : target, fadeSpeed, fadeColor).method = UITweener.Method.EaseOut;
        TweenColor.Begin(target == null ? gameObject : target, fadeSpeed, fadeColor).callWhenFinished = "OnFadeOutDone";
        TweenColor.Begin(target == null ? gameObject : target, fadeSpeed, fadeColor).eventReceiver = gameObject;
    }

    /// <summary>
    /// Called by the tween on finish; hides this object, not the target.
    /// </summary>
    public void OnFadeOutDone() {
        gameObject.SetActive(false);
    }
}
