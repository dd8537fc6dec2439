/*
 * Drives a car around a looped list of waypoint transforms taken from a WaypointScript. The scroll
 * wheel sets the speed, and Fire1 switches lanes at waypoint 17. FixedUpdate lerps the car toward
 * TargetPositionForWaypoint and advances the index when the car is close. It calls Break when a
 * turn is taken too fast or the car faces backwards. After breakIncrement seconds of physics, it
 * lifts the car above the crash waypoint, moves it there and lowers it back onto the track.
 */
using UnityEngine;

[System.Serializable]
public class Player : MonoBehaviour{
    public static float trackWidth = 0.75f;
    Transform[] waypoints;
   
    public float startSpeed = 0.0f, accelerationSpeed = 4, maxAcceleration = 4, minimumSpeed = 0.0f, maximumSpeed = 14.0f, scrollSpeed = 20.0f, rotationSpeed = 40.0f, movePadding = 2.0f;
    public float breakForce = 12.0f, breakRotation = 20.0f, breakDistance = 4.0f, breakIncrement = 2.0f, breakResetSpeed = 0.0f;
    public float fixRaiseHeight = 3.0f, fixSpeed = 5.0f;
    public int carPosition = 0;
	
	float speed, realSpeed, moveSpeed, accel = 0;
    int currentWaypoint;

    float breakTime = 0.0f;
	
    Transform tr;
    bool isBroken = false, isFixing = false;
    Vector3 fixVector;

	bool bChangedLane = false;
	
    public void Start(){
        speed = startSpeed;
        tr = transform;

        if (!rigidbody){
            Debug.Log("Please assign a rigidbody to the player object");
            return;
        }

        waypoints = ((WaypointScript)FindObjectOfType(typeof(WaypointScript))).waypoints;

        // Hides the whole Waypoints hierarchy once its transforms have been read; the stored array
        // still gives their positions.
        GameObject.Find("Waypoints").SetActiveRecursively(false);
    }

    public void FixedUpdate(){
        breakTime -= Time.deltaTime;
        Quaternion targetRotation = Quaternion.LookRotation(TargetPositionForWaypoint(currentWaypoint) - tr.position);

        if (!isBroken)
            speed = Mathf.Clamp(speed - Input.GetAxis("Mouse ScrollWheel") * scrollSpeed, minimumSpeed, maximumSpeed);

		// A lane change is accepted only while heading to waypoint 17: lane 1 goes back to 0, and
		// any other lane moves up by one; bChangedLane allows one change per press.
		if (Input.GetButton ("Fire1") && !bChangedLane && currentWaypoint == 17)
		{
			if (carPosition == 1)
				carPosition -= 1;
			else
				carPosition += 1;
			bChangedLane = true;
		} 

		if (Input.GetButtonUp("Fire1"))
			bChangedLane = false;

        if (!isBroken){
            rigidbody.isKinematic = true;

            if (speed > 0)
                accel = Mathf.Min(maxAcceleration, accel + (Time.deltaTime * accelerationSpeed));
            else
                accel = 0;
            
            moveSpeed = CalculateMoveSpeed();
            realSpeed = CalculateRealSpeed();

			tr.rotation = Quaternion.Lerp(tr.rotation, targetRotation, Time.deltaTime * rotationSpeed);           
			// Because moveSpeed divides by the remaining distance, each step moves about
			// speed*accel*deltaTime; speed 14, accel 4 and deltaTime 0.02 give 1.12 units.
			tr.position = Vector3.Lerp(tr.position, TargetPositionForWaypoint(currentWaypoint), moveSpeed * Time.deltaTime);
        } else if (!(breakTime > 0.0f)) {
            tr.eulerAngles = new Vector3(tr.eulerAngles.x, tr.eulerAngles.y, 0);
            
            if (isFixing){
                // First the car rises straight up to fixVector's height, then it moves toward
                // fixVector while facing the current target.
                if (tr.position.y < fixVector.y){
                    tr.Translate(Vector3.up * fixSpeed * Time.deltaTime);
                } else {
                    tr.LookAt(fixVector);
                    tr.Translate(Vector3.forward * fixSpeed * Time.deltaTime);
                    tr.LookAt(TargetPositionForWaypoint(currentWaypoint));

                    if (Vector3.Distance(tr.position, fixVector) < 0.1f)
                        isFixing = false;
                }

                rigidbody.isKinematic = true;
            } else {
                // Once the fix point is reached, the car sinks until it is at or below the
                // previous waypoint's target height, then snaps onto it and resumes driving.
                tr.Translate(-Vector3.up * fixSpeed * Time.deltaTime);
                
                if (tr.position.y <= TargetPositionForWaypoint(PreviousWaypoint()).y)
                {
                    tr.position = TargetPositionForWaypoint(PreviousWaypoint());
                	isBroken = false;
                	isFixing = false;
                }
            }

            tr.eulerAngles = new Vector3(0, tr.eulerAngles.y, tr.eulerAngles.z);
        }

        // Coming within movePadding of the target advances the waypoint and also clears isBroken,
        // even in the middle of a recovery.
        if (Vector3.Distance(tr.position, TargetPositionForWaypoint(currentWaypoint)) < movePadding)
        {
            currentWaypoint = NextWaypoint();
            isBroken = false;
        }

        Quaternion previousDirection = Quaternion.LookRotation(TargetPositionForWaypoint(currentWaypoint) - TargetPositionForWaypoint(PreviousWaypoint()));
        Quaternion nextDirection = Quaternion.LookRotation(TargetPositionForWaypoint(NextWaypoint()) - TargetPositionForWaypoint(currentWaypoint));

        float directionDifference = Quaternion.Angle(previousDirection, nextDirection);
        Quaternion directionToGo = Quaternion.LookRotation(TargetPositionForWaypoint(NextWaypoint()) - TargetPositionForWaypoint(currentWaypoint));

        bool distanceWithinBreaking = Vector3.Distance(tr.position, TargetPositionForWaypoint(currentWaypoint)) < breakDistance;
        bool hasEnoughSpeedForBreaking = realSpeed > breakForce;
        bool hasEnoughRotationForBreaking = directionDifference > breakRotation;

        // Crashes if the car faces more than 175 degrees from the outgoing segment, or takes a
        // turn over breakRotation above breakForce within breakDistance; at full speed 14, any
        // corner sharper than 20 degrees within 4 units crashes.
        if (!isBroken)
            if(Quaternion.Angle(tr.rotation, directionToGo) > 175 || (hasEnoughRotationForBreaking && hasEnoughSpeedForBreaking && distanceWithinBreaking))
                Break();
    }

    public void Break(){
        // Advancing first makes PreviousWaypoint the waypoint the car was heading to, and that
        // waypoint, raised by fixRaiseHeight, becomes the recovery point.
        currentWaypoint = NextWaypoint();

        isBroken = true;
        isFixing = true;
        breakTime = breakIncrement;
        fixVector = TargetPositionForWaypoint(PreviousWaypoint());
        fixVector.y += fixRaiseHeight;

        rigidbody.isKinematic = false;

		Vector3 dt = rigidbody.transform.position - this.transform.position;
		rigidbody.AddForceAtPosition (dt.normalized, this.transform.position);
        rigidbody.AddRelativeForce(Vector3.forward * realSpeed, ForceMode.VelocityChange);

        speed = breakResetSpeed;
        realSpeed = 0;
    }
    
    /// <summary>
    /// Lane 0 returns the waypoint itself. Other lanes shift x and z sideways along the horizontal
    /// normal of the segment to the next waypoint by trackWidth*carPosition and take y from the
    /// segment midpoint. For example, waypoint (0,0,0) with next (0,2,10) in lane 1 gives
    /// (-0.75,1,0).
    /// </summary>
    public Vector3 TargetPositionForWaypoint(int index){
        if (carPosition == 0)
        {
            return waypoints[index].position;
        }
        else
        {
            Vector3 crossProduct = Vector3.Cross(waypoints[index].position - waypoints[NextWaypoint(index)].position, Vector3.up).normalized;
            Vector3 averageValueOfWaypoint = (waypoints[index].position + waypoints[NextWaypoint(index)].position) * 0.5f;
            Vector3 waypointWithDisplacement = averageValueOfWaypoint - (crossProduct * (trackWidth * carPosition));

            waypointWithDisplacement.x -= (averageValueOfWaypoint.x - waypoints[index].position.x);
            waypointWithDisplacement.z -= (averageValueOfWaypoint.z - waypoints[index].position.z);

            return waypointWithDisplacement;
        }
    }

    /// <summary>
    /// Next and previous indices wrap at the array ends, so the waypoints form a closed loop, and
    /// the int overloads do the same for any index.
    /// </summary>
    public int NextWaypoint(){
        int tmpWaypoint = currentWaypoint + 1;
        
        if (tmpWaypoint < waypoints.Length)
            return tmpWaypoint;

        return 0;
    }
    
    public int PreviousWaypoint(){
        int tmpWaypoint = currentWaypoint - 1;

        if (tmpWaypoint >= 0)
            return tmpWaypoint;

        return waypoints.Length - 1;
    }
    
    public int NextWaypoint(int index){
        int tmpWaypoint = index + 1;

        if (tmpWaypoint < waypoints.Length)
            return tmpWaypoint;

        return 0;
    }
    
    public int PreviousWaypoint(int index){
        int tmpWaypoint = index - 1;

        if (tmpWaypoint >= 0)
            return tmpWaypoint;

        return waypoints.Length - 1;
    }

    public float CalculateRealSpeed(){
        // Scales speed by the acceleration ramp; speed 14 with accel 2 of 4 gives 7.
        return speed * (accel / maxAcceleration);
    }
    
    public float CalculateMoveSpeed(){
        return speed * (accel / Vector3.Distance(tr.position, TargetPositionForWaypoint(currentWaypoint)));
    }
    
    public void OnGUI(){
        GUILayout.Label(" Speed = " + speed);
    }
	public void Main(){}
}
