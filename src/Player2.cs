/*
 * Drives a second car around the same looped waypoints, with the same lane, crash and recovery
 * logic as Player. Its speed stays at startSpeed until a crash resets it to breakResetSpeed. The
 * waypoints are read in Awake and left active, nothing is drawn on screen, and Break throws the
 * car with an upward push at a fixed world point. FixedUpdate steers toward
 * TargetPositionForWaypoint, advances the index near each target and decides whether to call
 * Break.
 */
using UnityEngine;

[System.Serializable]
public class Player2 : MonoBehaviour{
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
	
    /// <summary>
    /// Looks the waypoints up before Player's Start deactivates them; FindObjectOfType skips
    /// inactive objects.
    /// </summary>
    public void Awake(){
        waypoints = ((WaypointScript)FindObjectOfType(typeof(WaypointScript))).waypoints;
    }

    /// <summary>
    /// Speed is set only here and in Break, since no input changes it.
    /// </summary>
    public void Start(){
        speed = startSpeed;
        tr = transform;

        if (!rigidbody){
            Debug.Log("Please assign a rigidbody to the player object");
            return;
        }
    }

    public void FixedUpdate(){
        breakTime -= Time.deltaTime;
        Quaternion targetRotation = Quaternion.LookRotation(TargetPositionForWaypoint(currentWaypoint) - tr.position);

		// Fire1 toggles between lanes 0 and 1 only while the current waypoint is 17, and
		// bChangedLane limits this to one change per press.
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

            // accel grows by accelerationSpeed per second: at 4 per second it reaches the default
            // cap of 4 after one second, and it drops to 0 whenever speed is 0.
            if (speed > 0)
                accel = Mathf.Min(maxAcceleration, accel + (Time.deltaTime * accelerationSpeed));
            else
                accel = 0;
            
            moveSpeed = CalculateMoveSpeed();
            realSpeed = CalculateRealSpeed();

            tr.rotation = Quaternion.Lerp(tr.rotation, targetRotation, Time.deltaTime * rotationSpeed);           
            // moveSpeed already divides by the distance to the target, so the Lerp covers roughly
            // speed*accel*deltaTime per step, for example 14*4*0.02 = 1.12 units.
            tr.position = Vector3.Lerp(tr.position, TargetPositionForWaypoint(currentWaypoint), moveSpeed * Time.deltaTime);
        } else if (!(breakTime > 0.0f)) {
            tr.eulerAngles = new Vector3(tr.eulerAngles.x, tr.eulerAngles.y, 0);
            
            if (isFixing){
                // The car climbs vertically to fixVector's height first, then moves toward
                // fixVector while facing its current target.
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
                // With the fix point reached, the car descends until it reaches the previous
                // waypoint's target height, then snaps there and drives again.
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

        // Reaching the target within movePadding advances the waypoint and clears isBroken, even
        // during a recovery.
        if (Vector3.Distance(tr.position, TargetPositionForWaypoint(currentWaypoint)) < movePadding)
        {
            currentWaypoint = NextWaypoint();
            isBroken = false;
        }

        Quaternion previousDirection = Quaternion.LookRotation(TargetPositionForWaypoint(currentWaypoint) - TargetPositionForWaypoint(PreviousWaypoint()));
        Quaternion nextDirection = Quaternion.LookRotation(TargetPositionForWaypoint(NextWaypoint()) - TargetPositionForWaypoint(currentWaypoint));

        // This is the turn angle at the current waypoint, between the incoming and outgoing
        // segments.
        float directionDifference = Quaternion.Angle(previousDirection, nextDirection);
        Quaternion directionToGo = Quaternion.LookRotation(TargetPositionForWaypoint(NextWaypoint()) - TargetPositionForWaypoint(currentWaypoint));

        bool distanceWithinBreaking = Vector3.Distance(tr.position, TargetPositionForWaypoint(currentWaypoint)) < breakDistance;
        bool hasEnoughSpeedForBreaking = realSpeed > breakForce;
        bool hasEnoughRotationForBreaking = directionDifference > breakRotation;

        // Breaks when the car faces more than 175 degrees from the next segment, or when a turn
        // sharper than breakRotation is taken above breakForce within breakDistance.
        if (!isBroken)
            if(Quaternion.Angle(tr.rotation, directionToGo) > 175 || (hasEnoughRotationForBreaking && hasEnoughSpeedForBreaking && distanceWithinBreaking))
                Break();
    }

    public void Break(){
        // Advancing first makes PreviousWaypoint the waypoint the car was aiming at, which becomes
        // the raised recovery point.
        currentWaypoint = NextWaypoint();

        isBroken = true;
        isFixing = true;
        breakTime = breakIncrement;
        fixVector = TargetPositionForWaypoint(PreviousWaypoint());
        fixVector.y += fixRaiseHeight;

        rigidbody.isKinematic = false;
        
        // Adds an upward velocity change of realSpeed at world point (1,-1,0), so unless the
        // center of mass lies there, the push also adds spin.
        rigidbody.AddForceAtPosition(Vector3.up * realSpeed, Vector3.right - Vector3.up, ForceMode.VelocityChange);
        rigidbody.AddRelativeForce(Vector3.forward * realSpeed, ForceMode.VelocityChange);

        speed = breakResetSpeed;
        realSpeed = 0;
    }
    
    /// <summary>
    /// Lane 0 returns the raw waypoint; other lanes offset x and z sideways by
    /// trackWidth*carPosition along the segment's horizontal normal and take y from the midpoint to
    /// the next waypoint.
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
    /// Indices wrap at both ends of the array, so the track loops.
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

    /// <summary>
    /// speed scaled by accel/maxAcceleration, so speed 14 at half ramp gives 7.
    /// </summary>
    public float CalculateRealSpeed(){
        return speed * (accel / maxAcceleration);
    }
    
    public float CalculateMoveSpeed(){
        return speed * (accel / Vector3.Distance(tr.position, TargetPositionForWaypoint(currentWaypoint)));
    }
    
    public void OnGUI(){
    }
	public void Main(){}
}
