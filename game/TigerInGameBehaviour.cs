/*
 * Runs the tiger's seated idle animations as an endless coroutine on the owning Tiger and
 * interrupts them on window clicks. Each next clip is chosen from the one that just finished. A
 * window click restarts the coroutines with a hand-out routine. That routine holds the loop
 * through a shared flag, plays the turn and window clips, then lets the loop carry on from there.
 */
using System;
using System.Linq;
using System.Collections;

public class TigerInGameBehaviour : TigerTask {

	/// <summary>
	/// The clip playing now, or null before the first one; the loop and hand-out routines both
	/// replace it, and its name picks the next clip.
	/// </summary>
	private TigerPlayAnimation currentAnimation = null;
	/// <summary>
	/// Set while a hand-out routine controls the animation, so the loop only idles frame by frame.
	/// </summary>
	private bool pauseLoopAnim = false;

	public TigerInGameBehaviour() {	
	}

	public class TigerAction
	{
		public string anim;
		public string audio = string.Empty;
	}

	/// <summary>
	/// The caller is unused; the loop runs as a coroutine on Owner, which the Behaviour setter
	/// assigns before calling Start.
	/// </summary>
	public override void Start(TigerTask caller) {
		Owner.StartCoroutine(start());
	}

	IEnumerator start() {
		TigerAction[] animations = new TigerAction []{
			new TigerAction{anim = "sit_idle1_Right"},
			new TigerAction{anim = "sit_idle3_Right"},
			new TigerAction{anim = "RightToLeft"},
			new TigerAction{anim = "sit_idle1_Left"},
			new TigerAction{anim = "sit_idle3_Left"},
			new TigerAction{anim = "LeftToRight"},
		};
		
		while(true) {
			while(pauseLoopAnim)
				yield return null;
			// Waits for the clip in progress, including one left by a hand-out, before choosing
			// what follows it.
			if(currentAnimation != null)
				yield return currentAnimation.WaitDone();
			if(currentAnimation == null) {
				currentAnimation = new TigerPlayAnimation() {
					FadeTime = 0.2f,
					AnimName = "sit_idle1_Right",
					AudioName = string.Empty
				};
				currentAnimation.Start(this);
				yield return currentAnimation.WaitDone();
			} else if(currentAnimation.AnimName == "sit_windowOut_SitToIdle_Right") {
				// A right window-out runs sit-to-idle, hand, idle-to-sit, then sit_idle1_Right,
				// which puts the loop back in the cycle.
				currentAnimation = new TigerPlayAnimation() {
					FadeTime = 0.2f,
					AnimName = "Car_sit_windowOut_Hand_Right",
					AudioName = string.Empty
				};
				currentAnimation.Start(this);
				yield return currentAnimation.WaitDone();
			} else if(currentAnimation.AnimName == "Car_sit_windowOut_Hand_Right") {
				currentAnimation = new TigerPlayAnimation() {
					FadeTime = 0.2f,
					AnimName = "sit_windowOut_IdleToSit_Right",
					AudioName = string.Empty
				};
				currentAnimation.Start(this);
				yield return currentAnimation.WaitDone();
			} else if(currentAnimation.AnimName == "sit_windowOut_IdleToSit_Right") {
				currentAnimation = new TigerPlayAnimation() {
					FadeTime = 0.2f,
					AnimName = "sit_idle1_Right",
					AudioName = string.Empty
				};
				currentAnimation.Start(this);
				yield return currentAnimation.WaitDone();
			} else if(currentAnimation.AnimName == "sit_windowOut_SitToIdle_Left") {
				currentAnimation = new TigerPlayAnimation() {
					FadeTime = 0.2f,
					AnimName = "Car_sit_windowOut_Hand_Left",
					AudioName = string.Empty
				};
				currentAnimation.Start(this);
				yield return currentAnimation.WaitDone();
			} else if(currentAnimation.AnimName == "Car_sit_windowOut_Hand_Left") {
				currentAnimation = new TigerPlayAnimation() {
					FadeTime = 0.2f,
					AnimName = "sit_windowOut_IdleToSit_Left",
					AudioName = string.Empty
				};
				currentAnimation.Start(this);
				yield return currentAnimation.WaitDone();
			} else if(currentAnimation.AnimName == "sit_windowOut_IdleToSit_Left") {
				currentAnimation = new TigerPlayAnimation() {
					FadeTime = 0.2f,
					AnimName = "sit_idle1_Left",
					AudioName = string.Empty
				};
				currentAnimation.Start(this);
				yield return currentAnimation.WaitDone();
			} else {
				// A name missing from the table makes Find return null and IndexOf return -1, so
				// the cycle restarts at entry 0.
				TigerAction currentAction = animations.ToList().Find(item => item.anim == currentAnimation.AnimName);
				int i = Array.IndexOf(animations, currentAction);
				// Step and wrap: from LeftToRight at index 5, i becomes 6 and wraps to 0,
				// sit_idle1_Right.
				i++;
				if(i >= animations.Length)
					i = 0;
				TigerAction action = animations[i];
				currentAnimation = new TigerPlayAnimation() { 
					FadeTime = 0.2f,
					AnimName = action.anim,
					AudioName = action.audio
				};
				currentAnimation.Start(this);
				yield return currentAnimation.WaitDone();
			}
		}
	}
	
	/// <summary>
	/// Waits for the current clip, turns via RightToLeft if on the right, then plays the left
	/// sit-to-idle clip; the loop plays the hand and return clips.
	/// </summary>
	IEnumerator doHandOutLeft() {
		pauseLoopAnim = true;
		if(currentAnimation != null)
			yield return currentAnimation.WaitDone();
		// Any name with Right, window clips included, needs a turn first; a left window clip
		// already under way leaves the loop's sequence alone.
		if(currentAnimation.AnimName.Contains("Right")) {
			if(currentAnimation.AnimName != "RightToLeft") {
				currentAnimation = new TigerPlayAnimation() {
					AnimName = "RightToLeft"
				};
				currentAnimation.Start(this);
				yield return currentAnimation.WaitDone();
			} else {
				yield return currentAnimation.WaitDone();
			}
			currentAnimation = new TigerPlayAnimation() {
				AnimName = "sit_windowOut_SitToIdle_Left"
			};
			currentAnimation.Start(this);
			yield return currentAnimation.WaitDone();
		} else if(currentAnimation.AnimName.Contains("Left") && !currentAnimation.AnimName.Contains("window")) {
			currentAnimation = new TigerPlayAnimation() {
				AnimName = "sit_windowOut_SitToIdle_Left"
			};
			currentAnimation.Start(this);
			yield return currentAnimation.WaitDone();
		}
		// Releases the loop, which continues from the clip this routine left current.
		pauseLoopAnim = false;
	}

	/// <summary>
	/// Mirror of doHandOutLeft for the right window, turning via LeftToRight.
	/// </summary>
	IEnumerator doHandOutRight() {
		pauseLoopAnim = true;
		if(currentAnimation != null)
			yield return currentAnimation.WaitDone();
		if(currentAnimation.AnimName.Contains("Left")) {
			if(currentAnimation.AnimName != "LeftToRight") {
				currentAnimation = new TigerPlayAnimation() {
					AnimName = "LeftToRight"
				};
				currentAnimation.Start(this);
				yield return currentAnimation.WaitDone();
			} else {
				yield return currentAnimation.WaitDone();
			}
			currentAnimation = new TigerPlayAnimation() {
				AnimName = "sit_windowOut_SitToIdle_Right"
			};
			currentAnimation.Start(this);
			yield return currentAnimation.WaitDone();
		} else if(currentAnimation.AnimName.Contains("Right") && !currentAnimation.AnimName.Contains("window")) {
			currentAnimation = new TigerPlayAnimation() {
				AnimName = "sit_windowOut_SitToIdle_Right"
			};
			currentAnimation.Start(this);
			yield return currentAnimation.WaitDone();
		}
		pauseLoopAnim = false;
	}

	public override void Update () {
		base.Update ();
		// Only the first queued event is taken per frame; the rest wait for later frames.
		if (Owner.Events.Count > 0) {
			if (Owner.Events [0] == "left_window_clicked") {
				Owner.Events.RemoveAt (0);
				// Stopping every coroutine on Owner ends the running loop and any earlier hand-out
				// before both restart.
				Owner.StopAllCoroutines();
				// The hand-out starts first because StartCoroutine runs it to its first yield at
				// once, setting pauseLoopAnim before the new loop checks it.
				Owner.StartCoroutine(doHandOutLeft());
				Owner.StartCoroutine(start());
			} else if (Owner.Events [0] == "right_window_clicked") {
				Owner.Events.RemoveAt (0);
				Owner.StopAllCoroutines();
				Owner.StartCoroutine(doHandOutRight());
				Owner.StartCoroutine(start());
			} else {
				// An event with no reaction here is dropped, so the ones behind it are handled.
				Owner.Events.RemoveAt (0);
			}
		}
	}

	public override void End() {
	}
}
