using UnityEngine;

public class FadeOutTexture : MonoBehaviour {
    public GameObject target;
    public Color fadeColor = Color.white;
    public float fadeSpeed = 1f;

    public void StartFading() {
        // Tweens the target, or this object when none is set, to fadeColor over fadeSpeed seconds.
        // Begun once: each Begin clears the finish callback set before it.
        TweenColor tween = TweenColor.Begin(target == null ? gameObject : target, fadeSpeed, fadeColor);
        tween.method = UITweener.Method.EaseOut;
        tween.callWhenFinished = "OnFadeOutDone";
        tween.eventReceiver = gameObject;
    }

    /// <summary>
    /// Called by the tween on finish; hides this object, not the target.
    /// </summary>
    public void OnFadeOutDone() {
        gameObject.SetActive(false);
    }
}
