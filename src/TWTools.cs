using UnityEngine;

/// <summary>
/// Various helper functions shared by classes within this folder.
/// </summary>

public static class TWTools
{
	static public void SetActiveSelf (GameObject go, bool state) { go.SetActive(state); }

	/// <summary>
	/// Activates t. Its children are walked only if none is already active, so an existing
	/// active-child choice is kept.
	/// </summary>
	static void Activate (Transform t)
	{
		SetActiveSelf(t.gameObject, true);

		for (int i = 0, imax = t.GetChildCount(); i < imax; ++i)
		{
			Transform child = t.GetChild(i);
			if (child.gameObject.activeSelf) return;
		}

		for (int i = 0, imax = t.GetChildCount(); i < imax; ++i)
		{
			Transform child = t.GetChild(i);
			// Recursion applies the same rule at every depth.
			Activate(child);
		}
	}

	/// <summary>
	/// Hide all widgets.
	/// </summary>

	static void Deactivate (Transform t) { SetActiveSelf(t.gameObject, false); }

	/// <summary>
	/// Activate or deactivate the object and optionally all of its children.
	/// </summary>

	static public void SetActive (GameObject go, bool state)
	{
		if (state)
		{
			Activate(go.transform);
		}
		else
		{
			// Only the root is switched off; children keep their own activeSelf.
			Deactivate(go.transform);
		}
	}

	/// <summary>
	/// Create and add new child game object.
	/// </summary>

	static public GameObject AddChild (GameObject parent)
	{
		// With a null parent the new object stays at the scene root with default transform and
		// layer.
		GameObject go = new GameObject();

		if (parent != null)
		{
			Transform t = go.transform;
			// Local transform is reset after parenting so the child sits exactly on the parent and
			// takes its layer.
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	/// <summary>
	/// Instantiate an object and add it to the specified parent.
	/// </summary>

	static public GameObject AddChild (GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;

		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	/// <summary>
	/// Destroy the specified object, regardless of whether is is in edit or play mode.
	/// </summary>

	static public void Destroy (UnityEngine.Object obj)
	{
		if (obj != null)
		{
			// Destroy is not allowed outside play mode, so edit-mode calls must be immediate.
			if (Application.isPlaying)
			{
				Object.Destroy(obj);
			}
			else
			{
				Object.DestroyImmediate(obj);
			}
		}
	}

	/// <summary>
	/// Destroy the specified object immediately, regardless of whether is is in edit or play mode.
	/// </summary>

	static public void DestroyImmediate (UnityEngine.Object obj)
	{
		if (obj != null)
		{
			// In a build, Destroy is used instead, which waits until the end of the frame.
			if (Application.isEditor)
			{
				Object.DestroyImmediate(obj);
			}
			else
			{
				Object.Destroy(obj);
			}
		}
	}
}
