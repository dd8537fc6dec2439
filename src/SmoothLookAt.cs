/*
 * Turns this object toward a target each frame, after other updates have run, either snapping to
 * it or easing toward it at a damping rate.
 */
using System;
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Look At")]
[Serializable]
public class SmoothLookAt : MonoBehaviour
{
	public Transform target;

	public float damping = 6f;

	public bool smooth = true;

	public virtual void LateUpdate()
	{
		if (target)
		{
			if (smooth)
			{
				Quaternion to = Quaternion.LookRotation(target.position - transform.position);
				// The Slerp fraction is deltaTime*damping, so at 60 fps with damping 6 it closes
				// about a tenth of the remaining angle per frame.
				transform.rotation = Quaternion.Slerp(transform.rotation, to, Time.deltaTime * damping);
			}
			else
			{
				transform.LookAt(target);
			}
		}
	}

	public virtual void Start()
	{
		// Freezing physics rotation keeps the rigidbody from fighting the rotation set here.
		if (rigidbody)
		{
			rigidbody.freezeRotation = true;
		}
	}

	public virtual void Main()
	{
	}
}
