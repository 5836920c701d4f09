// Stand-in for iTween (Pixelplacement's tweening library): MoveTo and MoveBy move an object
// linearly over "time" seconds over frames (pingPong runs back and forth until Stop), then send
// "oncomplete" to it.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }
	public enum LoopType { none, pingPong }

	Vector3 from, to;
	float time, elapsed;
	LoopType loop;
	string oncomplete;
	Transform lookTarget;

	public static void MoveTo(GameObject target, Hashtable args)
	{
		object position = args["position"];
		Launch(target, args, position is Transform t ? t.position : (Vector3)position);
	}

	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, target.transform.position + (Vector3)args["amount"]); }

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) Destroy(tween);
	}

	static void Launch(GameObject target, Hashtable args, Vector3 to)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = to;
		tween.time = System.Convert.ToSingle(args["time"] ?? 1f);
		tween.loop = args["looptype"] is LoopType l ? l : LoopType.none;
		tween.oncomplete = args["oncomplete"] as string;
		tween.lookTarget = args["looktarget"] as Transform;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		// Motion is linear (piecewise for pingPong) and any "easetype" argument is ignored, while
		// iTween's own default ease is easeOutExpo.
		float t = Mathf.Clamp01(elapsed / time);
		if (loop == LoopType.pingPong) t = 1 - Mathf.Abs(1 - Mathf.Repeat(elapsed / time, 2));
		transform.position = from + (to - from) * t;
		if (lookTarget != null) transform.LookAt(lookTarget);
		if (loop == LoopType.pingPong || elapsed < time) return;
		Destroy(this);
		if (oncomplete != null) gameObject.SendMessage(oncomplete, null, SendMessageOptions.DontRequireReceiver);
	}
}
