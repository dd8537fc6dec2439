/*
 * Orbits the camera around a target using mouse movement each LateUpdate, and the keypad plus and
 * minus keys change the orbit distance. Start seeds yaw and pitch from the current rotation.
 * ClampAngle keeps the pitch within its limits.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Orbit")]
[System.Serializable]
public class MouseOrbit : MonoBehaviour
{
    public Transform target;
    public float distance = 10.0f, DistanceIncrements = 0.5f;
    public int MinDistance = 1, MaxDistance = 50;
    public float xSpeed = 250.0f;
    public float ySpeed = 120.0f;
    public int yMinLimit = -20;
    public int yMaxLimit = 80;
    private float x = 0.0f;
    private float y = 0.0f;

    public void Start()
    {
        var angles = transform.eulerAngles;

        x = angles.y;
        y = angles.x;

        // Stops physics from turning the camera if it carries a rigidbody.
        if (rigidbody)
        {
            rigidbody.freezeRotation = true;
        }
    }

    public void LateUpdate()
    {
        if (target)
        {
            x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
            y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
            y = ClampAngle(y, yMinLimit, yMaxLimit);
            var rotation = Quaternion.Euler(y, x, 0);
            // Position is computed before the zoom keys below are read, so a distance change shows
            // up on the next frame.
            var position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;
         
            if (Input.GetKey("[+]"))

            {
                distance -= DistanceIncrements;
                if (distance < MinDistance)
                    distance = MinDistance;
            }
            if (Input.GetKey("[-]"))

            {
                distance += DistanceIncrements;
                if (distance > MaxDistance)
                    distance = MaxDistance;
            }
			
			if (Input.GetKey(KeyCode.F1)) { Vector3 targetPosition = target.position; targetPosition.x = 10; target.position = targetPosition;

} 
			transform.rotation = rotation;
            transform.position = position;
        }
    }

    /// <summary>
    /// Wraps the angle by 360 once when it is beyond 360 either way, then clamps it; for example,
    /// -370 becomes -10, which lies inside the default -20..80.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp(angle, min, max);
    }
	public void Main(){}
}
