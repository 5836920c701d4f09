using System;
using UnityEngine;
using Xunit;

// The engine stand-in is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine, as a fresh scene.</summary>
public abstract class SceneTest
{
	protected SceneTest() { Host.Reset(); }

	/// <summary>An object as a scene holds it: its fields are set before Awake runs.</summary>
	protected static T Make<T>(string name, Action<T> setup = null, Transform parent = null) where T : Component
	{
		var go = new GameObject(name);
		go.SetActive(false);
		if (parent != null) go.transform.parent = parent;
		T component = go.AddComponent<T>();
		setup?.Invoke(component);
		go.SetActive(true);
		return component;
	}
}
