// Stand-in for the skinned-mesh flame effect: it records where each flame was fired.
using System.Collections.Generic;
using UnityEngine;

public class BackedSkinnedFlame : MonoBehaviour
{
	public readonly List<Vector3> fired = new List<Vector3>();

	public static BackedSkinnedFlame CreateInstance() { return new GameObject("BackedSkinnedFlame").AddComponent<BackedSkinnedFlame>(); }

	public void FireItUp(Vector3 position) { fired.Add(position); }
}
