/*
 * When the component is reset, fills the waypoints list from the Transforms found under this
 * object.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class WaypointScript : MonoBehaviour
{
	public Transform[] waypoints;

	public virtual void Reset()
	{
		UnityScript.Lang.Array array = new UnityScript.Lang.Array(new object[] { GetComponentsInChildren(typeof(Transform)) });
		array.RemoveAt(0);
		// Converts the collection to a built-in Transform array so it can be stored in the public
		// field.
		waypoints = (Transform[])array.ToBuiltin(typeof(Transform));
	}

	public virtual void Main()
	{
	}
}
