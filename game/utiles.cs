using UnityEngine;

/// <summary>
/// Small scene and id helpers. Child searches go depth first through the descendants (not the
/// start object itself) and stop at the first name match; includeInactive false skips inactive
/// children and everything under them.
/// </summary>
public static class utiles
{
	public static GameObject findChildByName(GameObject parent, string name, bool includeInactive)
	{
		Transform child = parent == null ? null : findChild(parent.transform, name, includeInactive);
		return child == null ? null : child.gameObject;
	}

	/// <summary>Null when the parent is null, no child has the name, or that child lacks a T.</summary>
	public static T findChildByName<T>(GameObject parent, string name, bool includeInactive = false) where T : Component
	{
		return parent == null ? null : findChildByName<T>(parent.transform, name, includeInactive);
	}

	public static T findChildByName<T>(Transform parent, string name, bool includeInactive) where T : Component
	{
		Transform child = findChild(parent, name, includeInactive);
		return child == null ? null : child.GetComponent<T>();
	}

	static Transform findChild(Transform parent, string name, bool includeInactive)
	{
		foreach (Transform child in parent)
		{
			if (!includeInactive && !child.gameObject.activeSelf)
				continue;
			if (child.name == name)
				return child;
			Transform found = findChild(child, name, includeInactive);
			if (found != null)
				return found;
		}
		return null;
	}

	/// <summary>Every T on the object and its descendants, inactive ones included.</summary>
	public static T[] GetComponentsBy<T>(Transform root) where T : Component
	{
		return root.gameObject.GetComponentsInChildren<T>(true);
	}

	/// <summary>The first T on the object or one of its parents, or null.</summary>
	public static T GetComponetInParent<T>(Transform start) where T : Component
	{
		return start.gameObject.GetComponentInParent<T>();
	}

	/// <summary>Sets active or inactive every descendant with the name, inactive ones included.</summary>
	public static void enableChildrenByName(Transform parent, bool enable, string name)
	{
		foreach (Transform child in parent)
		{
			if (child.name == name)
				child.gameObject.SetActive(enable);
			enableChildrenByName(child, enable, name);
		}
	}

	/// <summary>
	/// The part of an id before its first '_', so "42_android" and "42_ios" are the same user; an
	/// id without '_' is returned whole.
	/// </summary>
	public static string GetFirstPartId(string id)
	{
		return id.Split('_')[0];
	}
}
