/*
 * Runs a tiger's idle behaviour as a task: a coroutine on Owner loops forever, playing one
 * TigerPlayAnimation after another, while Update reacts to string events queued in Owner.Events.
 * Window-click and cone events stop every coroutine on Owner, start a one-off sequence that sets
 * pauseLoopAnim, and restart the loop, which waits until the flag is cleared. Each animation is
 * started with this task as caller, so base.Update is what advances it and marks it Done. The loop
 * and the sequences both read currentAnimation's name to decide what to play next.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class TigerInGarageBehaviour : TigerTask
{
	/// <summary>
	/// One step of the idle cycle: an animation name and an optional audio name passed on to
	/// TigerPlayAnimation.
	/// </summary>
	public class TigerAction
	{
		public string anim;
		public string audio = string.Empty;
	}
	
	/// <summary>
	/// The animation started last by any coroutine here; its name picks the next step in the loop
	/// and in the event sequences.
	/// </summary>
	private TigerPlayAnimation currentAnimation;
	
	/// <summary>
	/// True while a hand-out or roar sequence runs; the loop yields one frame at a time until it is
	/// cleared.
	/// </summary>
	private bool pauseLoopAnim;
	
	/// <summary>
	/// The set cycled by the loop's last branch, swapped between Right and Left names on window
	/// clicks.
	/// </summary>
	private TigerAction[] animations;
	
	private bool tigerHit;
	
	/// <summary>
	/// Does not call base.Start, so Owner must already be set and this task is not added to any
	/// parent's SubTasks.
	/// </summary>
	public override void Start(TigerTask caller)
	{
		this.animations = new TigerAction[] 
		{ 
			new TigerAction(){ anim = "sit_idle1_Right", audio = string.Empty }, 
			new TigerAction(){ anim = "sit_idle3_Right", audio = string.Empty }, 
			new TigerAction(){ anim = "sit_idle5_Right", audio = string.Empty } 			
		};
		
		this.Owner.StartCoroutine(doLoopIdle());
	}
	
	private IEnumerator doLoopIdle()
	{
		// БЕСКОНЕЧНАЯ КРУТИЛКА		
		while ( true ) 
		{
			while ( this.pauseLoopAnim ) yield return null;
			
			// Waits out an animation another coroutine left running, such as the last step of a
			// hand-out, before choosing the next one.
			if ( this.currentAnimation != null && !this.currentAnimation.Done ) 
				yield return this.currentAnimation.WaitDone();
			
			if ( this.currentAnimation == null )
			{
				this.currentAnimation = new TigerPlayAnimation()
				{
					FadeTime = 0.2f,
					AnimName = "sit_idle1_Right",
					AudioName = String.Empty
				};
				
				this.currentAnimation.Start(this);
				yield return this.currentAnimation.WaitDone();
			}
			else if ( this.currentAnimation.AnimName == "sit_windowOut_SitToIdle_Right_HS" )
			{
				// Right window chain: SitToIdle is followed by the hand animation with TigerAttack
				// audio, then IdleToSit, then sit_idle1_Right; the branches below repeat this for
				// the left side.
				this.currentAnimation = new TigerPlayAnimation()
				{
					FadeTime = 0.2f,
					AnimName = "Car_sit_windowOut_Hand_Right_HS",
					AudioName = "TigerAttack"
				};
				
				this.currentAnimation.Start(this);
				yield return this.currentAnimation.WaitDone();
			}
			else if ( this.currentAnimation.AnimName == "Car_sit_windowOut_Hand_Right_HS" )
			{
				this.currentAnimation = new TigerPlayAnimation()
				{
					FadeTime = 0.2f,
					AnimName = "sit_windowOut_IdleToSit_Right_HS",
					AudioName = String.Empty
				};
				
				this.currentAnimation.Start(this);
				yield return this.currentAnimation.WaitDone();
			}
			else if ( this.currentAnimation.AnimName == "sit_windowOut_IdleToSit_Right_HS" )
			{
				this.currentAnimation = new TigerPlayAnimation()
				{
					FadeTime = 0.2f,
					AnimName = "sit_idle1_Right",
					AudioName = String.Empty
				};
				
				this.currentAnimation.Start(this);
				yield return this.currentAnimation.WaitDone();
			}
			else if ( this.currentAnimation.AnimName == "sit_windowOut_SitToIdle_Left_HS" )
			{
				this.currentAnimation = new TigerPlayAnimation()
				{
					FadeTime = 0.2f,
					AnimName = "Car_sit_windowOut_Hand_Left_HS",
					AudioName = "TigerAttack"
				};
				
				this.currentAnimation.Start(this);
				yield return this.currentAnimation.WaitDone();
			}
			else if ( this.currentAnimation.AnimName == "Car_sit_windowOut_Hand_Left_HS" )
			{
				this.currentAnimation = new TigerPlayAnimation()
				{
					FadeTime = 0.2f,
					AnimName = "sit_windowOut_IdleToSit_Left_HS",
					AudioName = String.Empty
				};
				
				this.currentAnimation.Start(this);
				yield return this.currentAnimation.WaitDone();
			}
			else if ( this.currentAnimation.AnimName == "sit_windowOut_IdleToSit_Left_HS" )
			{
				this.currentAnimation = new TigerPlayAnimation()
				{
					FadeTime = 0.2f,
					AnimName = "sit_idle1_Left",
					AudioName = String.Empty
				};
				
				this.currentAnimation.Start(this);
				yield return this.currentAnimation.WaitDone();
			}
			else
			{	
				// When the current name is not in the active set, Find returns null, IndexOf gives
				// -1 and the increment selects entry 0.
				TigerAction currentAction = this.animations.ToList().Find(item => item.anim == this.currentAnimation.AnimName);
				int i = Array.IndexOf(this.animations, currentAction);
				
				i++;
				
				// Example: sit_idle3_Right is index 1, so index 2, sit_idle5_Right, plays next;
				// from index 2 the increment reaches 3 and wraps to 0.
				if ( i >= this.animations.Length )
				{
					i = 0;
				}
				
				TigerAction action = this.animations[i];
				
				this.currentAnimation = new TigerPlayAnimation()
				{
					FadeTime = 0.2f,
					AnimName = action.anim,
					AudioName = action.audio
				};
				
				this.currentAnimation.Start(this);
				yield return this.currentAnimation.WaitDone();
			}
		} // конец крутилки
	}
	
	/// <summary>
	/// Turns to the left window: a name containing Right, LeftToRight included, first plays
	/// RightToLeft or waits for one already playing, then SitToIdle_Left; a plain left idle goes
	/// straight to SitToIdle_Left, and a left window name is left alone. The loop then carries on
	/// the left chain.
	/// </summary>
	private IEnumerator doHandOutLeft()
	{
		this.pauseLoopAnim = true;

		if ( this.currentAnimation.AnimName.Contains("Right") )
		{
			if ( this.currentAnimation.AnimName != "RightToLeft" )
			{
				// These steps leave FadeTime at 0 and AudioName null, so the crossfade has zero
				// length and no sound plays.
				this.currentAnimation = new TigerPlayAnimation()
				{
					AnimName = "RightToLeft"
				};
				
				this.currentAnimation.Start(this);
				yield return this.currentAnimation.WaitDone();
			}
			else
			{
				yield return this.currentAnimation.WaitDone();
			}
			
			this.currentAnimation = new TigerPlayAnimation()
			{
				AnimName = "sit_windowOut_SitToIdle_Left_HS"
			};
			
			this.currentAnimation.Start(this);
			yield return this.currentAnimation.WaitDone();	
		}
		else if ( this.currentAnimation.AnimName.Contains("Left") && !this.currentAnimation.AnimName.Contains("window") )
		{
			this.currentAnimation = new TigerPlayAnimation()
			{
				AnimName = "sit_windowOut_SitToIdle_Left_HS"
			};
			
			this.currentAnimation.Start(this);
			yield return this.currentAnimation.WaitDone();
		}
		
		
		// Reached only if the coroutine is not stopped first; a sequence started afterwards clears
		// the flag again.
		this.pauseLoopAnim = false;
	}
	
	/// <summary>
	/// Mirror of doHandOutLeft; names containing Left, RightToLeft included, take the turning
	/// branch.
	/// </summary>
	private IEnumerator doHandOutRight()
	{	
		this.pauseLoopAnim = true;
			
		if ( this.currentAnimation.AnimName.Contains("Left") )
		{
			if ( this.currentAnimation.AnimName != "LeftToRight" )
			{
				this.currentAnimation = new TigerPlayAnimation()
				{
					AnimName = "LeftToRight"
				};
				
				this.currentAnimation.Start(this);
				yield return this.currentAnimation.WaitDone();
			}
			else
			{
				yield return this.currentAnimation.WaitDone();
			}
			
			this.currentAnimation = new TigerPlayAnimation()
			{
				AnimName = "sit_windowOut_SitToIdle_Right_HS"
			};
			
			this.currentAnimation.Start(this);
			yield return this.currentAnimation.WaitDone();	
		}
		else if ( this.currentAnimation.AnimName.Contains("Right") && !this.currentAnimation.AnimName.Contains("window") )
		{
			this.currentAnimation = new TigerPlayAnimation()
			{
				AnimName = "sit_windowOut_SitToIdle_Right_HS"
			};
			
			this.currentAnimation.Start(this);
			yield return this.currentAnimation.WaitDone();
		}
		
		this.pauseLoopAnim = false;
	}
	
	/// <summary>
	/// Roars at the side the current name contains: SitToIdle, the roar with TigerAttack2, then
	/// IdleToSit with a 0.2 fade, after which the loop returns to that side's idle. Left is checked
	/// first, so RightToLeft roars on the left, and LeftToRight is only waited out.
	/// </summary>
	private IEnumerator doRoar()
	{	
		this.pauseLoopAnim = true;
		
		if ( this.currentAnimation.AnimName.Contains("Left") )
		{
			if ( this.currentAnimation.AnimName != "LeftToRight" )
			{					
				this.currentAnimation = new TigerPlayAnimation()
				{
					AnimName = "sit_windowOut_SitToIdle_Left_HS"
				};
				
				this.currentAnimation.Start(this);
				yield return this.currentAnimation.WaitDone();
				
				this.currentAnimation = new TigerPlayAnimation()
				{
					AnimName = "sit_windowOut_Roar_Left_HS",
					AudioName = "TigerAttack2"
				};
				
				this.currentAnimation.Start(this);
				yield return this.currentAnimation.WaitDone();
				
				this.currentAnimation = new TigerPlayAnimation()
				{
					FadeTime = 0.2f,
					AnimName = "sit_windowOut_IdleToSit_Left_HS",
					AudioName = String.Empty
				};
				
				this.currentAnimation.Start(this);
				yield return this.currentAnimation.WaitDone();
			}
			else
			{
				yield return this.currentAnimation.WaitDone();
			}
		}
		else if ( this.currentAnimation.AnimName.Contains("Right") )
		{
			if ( this.currentAnimation.AnimName != "LeftToRight" )
			{					
				this.currentAnimation = new TigerPlayAnimation()
				{
					AnimName = "sit_windowOut_SitToIdle_Right_HS"
				};
				
				this.currentAnimation.Start(this);
				yield return this.currentAnimation.WaitDone();
				
				this.currentAnimation = new TigerPlayAnimation()
				{
					AnimName = "sit_windowOut_Roar_Right_HS",
					AudioName = "TigerAttack2"
				};
				
				this.currentAnimation.Start(this);
				yield return this.currentAnimation.WaitDone();
				
				this.currentAnimation = new TigerPlayAnimation()
				{
					FadeTime = 0.2f,
					AnimName = "sit_windowOut_IdleToSit_Right_HS",
					AudioName = String.Empty
				};
				
				this.currentAnimation.Start(this);
				yield return this.currentAnimation.WaitDone();
			}
			else
			{
				yield return this.currentAnimation.WaitDone();
			}
		}
		
		
		this.pauseLoopAnim = false;
	}
		
	/// <summary>
	/// Handles at most one event from the head of Owner.Events per frame, after base.Update has
	/// advanced the running animation subtasks.
	/// </summary>
	public override void Update()
	{
		base.Update();
		
		if ( this.Owner.Events.Count > 0 )
		{
			if ( this.Owner.Events[0] == "left_window_clicked" )
			{
				this.Owner.Events.RemoveAt(0);
				// A left click that arrives while a sequence runs is removed without effect.
				if ( !this.pauseLoopAnim )
				{
					this.animations = new TigerAction[] 
					{ 
						new TigerAction(){ anim = "sit_idle1_Left", audio = string.Empty }, 
						new TigerAction(){ anim = "sit_idle3_Left", audio = string.Empty }, 
						new TigerAction(){ anim = "sit_idle5_Left", audio = string.Empty } 			
					};
					
					// Stops every coroutine on Owner, WaitDone pollers included; the hand-out
					// starts first and sets the pause before its first yield, so the fresh loop
					// waits for it.
					this.Owner.StopAllCoroutines();
					this.Owner.StartCoroutine(doHandOutLeft());
					this.Owner.StartCoroutine(doLoopIdle());
				}
			}
			else if ( this.Owner.Events[0] == "right_window_clicked" )
			{
				// Here the event is removed only when handled, so while paused it stays at the
				// head and holds back the events behind it.
				if ( !this.pauseLoopAnim )
				{
					this.animations = new TigerAction[] 
					{ 
						new TigerAction(){ anim = "sit_idle1_Right", audio = string.Empty }, 
						new TigerAction(){ anim = "sit_idle3_Right", audio = string.Empty }, 
						new TigerAction(){ anim = "sit_idle5_Right", audio = string.Empty } 			
					};
					
					this.Owner.Events.RemoveAt(0);
					
					this.Owner.StopAllCoroutines();
					this.Owner.StartCoroutine(doHandOutRight());
					this.Owner.StartCoroutine(doLoopIdle());
				}
			}
			else if ( this.Owner.Events[0] == "cone_collected" )
			{	
				// Handled even while paused, cutting off any running hand-out or roar.
				this.Owner.Events.RemoveAt(0);
				
				this.Owner.StopAllCoroutines();
				this.Owner.StartCoroutine(doRoar());
				this.Owner.StartCoroutine(doLoopIdle());
			}
			else
			{
				// An event with no reaction here is dropped, so the ones behind it are handled.
				this.Owner.Events.RemoveAt(0);
			}
		}
	}
	
	public override void End() {}
	
}
