/*
 * Each frame, turns this object to face the target, then zeroes the x and z components of its
 * rotation quaternion.
 */
using UnityEngine;
 
[System.Serializable]
public class CameraLookAtScript : MonoBehaviour
{
    public Transform target;
    
    public void Update()
    {
		  transform.LookAt(target);
		Quaternion rotation = transform.rotation;
		rotation.x = 0;
		transform.rotation = rotation;
		rotation = transform.rotation;
		rotation.z = 0;
		transform.rotation = rotation;
    }
	public void Main(){}
}
