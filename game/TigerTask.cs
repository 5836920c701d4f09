/*
 * Base for tiger tasks in a tree: Start links a task under its caller, Update walks the children,
 * and WaitDone lets coroutines wait for Done.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TigerTask
{
	public Tiger	Owner; 
	
	public TigerTask	Parent;
	
	public float	Progress;
	public bool		Done;
	
	public List<TigerTask> SubTasks = new List<TigerTask>();
	
	/// <summary>
	/// Polls Done once per frame on Owner; StopAllCoroutines on Owner ends the poll too.
	/// </summary>
	public Coroutine WaitDone()
	{
		return this.Owner.StartCoroutine(waitDone());
	}
	
	private IEnumerator waitDone()
	{
		while (true)
		{
			if ( this.Done ) yield break;
			yield return null;
		}
	}
	
	public virtual void Start(TigerTask caller) 
	{ 
		this.Owner = caller.Owner;
		
		this.Parent = caller;
		this.Parent.SubTasks.Add(this);
	}	
	
	public virtual void Update() 
	{
		for (int i = 0; i < this.SubTasks.Count; i++)
			this.SubTasks[i].Update();
	}
	
	public virtual void End()		{}
	
	public virtual void Cancel()	{}
	
	public virtual void Pause() {}
	
	public virtual void Resume() {}
}
