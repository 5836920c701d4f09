/*
 * Plays one named animation on Owner once, with an optional one-shot sound, and marks itself Done
 * when it ends so WaitDone callers resume.
 */
using System;
using UnityEngine;

//===========================================================================
//  Play animation on tiger revolution, or tiger home
//===========================================================================
public class TigerPlayAnimation : TigerTask
{
	// animation name
	public string  AnimName;
	// Audio file name
	public string  AudioName;
	
	// Animation fade time to and from
	public float   FadeTime;
	
	AnimationState anim;
	
	float elapsed;
	float animLength = 1;
	
	public override void Start(TigerTask caller)
	{
		base.Start(caller);		
		// A missing animation is logged and marked Done at once, so a waiting coroutine goes
		// straight on.
		this.anim = this.Owner.animation[AnimName];
		
		if ( anim == null ) 
		{
			Debug.LogError("Animation " + this.AnimName + " not found ");
			this.Done = true;
			return;
		}
		
		// Once stops the clip at its end, which Update then detects.
		this.anim.wrapMode = WrapMode.Once;
		this.Owner.animation.CrossFade(this.AnimName, this.FadeTime);
		animLength = anim.length;		
		Debug.Log("Play Animation " + this.AnimName);
		
		if ( !String.IsNullOrEmpty(this.AudioName) )
		{
			// AudioName is a Resources path; a missing clip is logged while the animation still
			// plays.
			AudioClip clip = Resources.Load<AudioClip>(AudioName);
			
			if ( clip != null )
				this.Owner.audio.PlayOneShot(clip);
			else
			{
				Debug.LogError("Audio " + this.AudioName + " not found");
			}
		}
	}
	
    public override void Update() 
	{		
		// Finished when the clip no longer plays or its time has reached its length.
		if (!this.Owner.animation.IsPlaying(this.AnimName))
        {
            this.Progress = 100;
            this.Done = true;
            return;
        }
		
        if (this.anim.time >= this.anim.length) 
        {
            this.Progress = 100;
            this.Done = true;
            return;
        }
	}
	
	public override void End() {}
}
