/*
 * Drives the race scene that Program.BuildRace makes through Program.Run commands and checks the
 * scripts from positions, rotations, drawn GUI lines and public fields. Each scene holds one
 * component of each script type, so the first match found in creation order is the only one. Loops
 * over frames carry caps, so a car that never arrives fails the test instead of running forever.
 */
using UnityEngine;
using Xunit;

public class RaceTests
{
    /// <summary>
    /// Unlike Object.FindObjectOfType this ignores whether the object is active, and it gives null
    /// when no component matches.
    /// </summary>
    static T Find<T>() where T : Component
    {
        foreach (GameObject go in GameObject.all)
            foreach (Component component in go.components)
                if (component is T)
                    return (T)component;
        return null;
    }

    static Transform[] Waypoints { get { return Find<WaypointScript>().waypoints; } }

    // Runs frames until the car is within 3 units of the point, on the track all the way.
    static void DriveTo(Transform car, Vector3 point)
    {
        for (int frame = 0; Vector3.Distance(car.position, point) > 3; frame++)
        {
            // A body that stops being kinematic counts as off the track; the cap of 500 frames at
            // 0.02 seconds each is 10 seconds of play.
            Assert.True(frame < 500 && car.rigidbody.isKinematic);
            Program.Run("wait 1");
        }
    }

    [Fact]
    public void ResetTakesTheChildrenInOrder()
    {
        Program.Load("race");
        WaypointScript script = Find<WaypointScript>();
        Assert.Equal(script.transform.children, script.waypoints);
    }

    [Fact]
    public void PlayerDrivesTheLoopAndTakesTheSharpCornerBelowBreakForce()
    {
        Program.Load("race");
        // Scroll input lasts only this one frame; the drawn speed line confirms the setting before
        // the car is driven.
        Program.Run("scroll -0.5");
        Assert.Contains(GUI.drawn, call => call.EndsWith(" Speed = 10"));
        Transform car = Find<Player>().transform;
        // Waypoint 12 is on the far side of the arc, so driving on from there to waypoint 1
        // carries the car through the 90 degree corner at waypoint 0 without crashing.
        DriveTo(car, Waypoints[12].position);
        DriveTo(car, Waypoints[1].position);
    }

    [Fact]
    public void SpeedIsClampedToItsRange()
    {
        Program.Load("race");
        // A full scroll each way goes past both ends of the range, and the drawn values show the
        // clamp at 14 and at 0.
        Program.Run("scroll -1");
        Assert.Contains(GUI.drawn, call => call.EndsWith(" Speed = 14"));
        Program.Run("scroll 1");
        Assert.Contains(GUI.drawn, call => call.EndsWith(" Speed = 0"));
    }

    [Fact]
    public void AtFullSpeedPlayerCrashesAtTheSharpCornerAndIsFlownBack()
    {
        Program.Load("race");
        Player player = Find<Player>();
        Program.Run("scroll -1");
        // Frames run until the player's body turns non-kinematic, which marks the crash.
        for (int frame = 0; player.rigidbody.isKinematic; frame++)
        {
            Assert.True(frame < 500);
            Program.Run("wait 1");
        }
        Vector3 crash = player.transform.position;
        // The crash must happen within breakDistance of waypoint 0, the only sharp corner.
        Assert.True(Vector3.Distance(crash, Waypoints[0].position) < player.breakDistance);
        Program.Run("wait 100");
        // After 100 frames (2 seconds) the car is more than 25 units from the crash point; 500
        // frames later it is back on waypoint 0 and kinematic again.
        Assert.True(Vector3.Distance(crash, player.transform.position) > 25);
        Program.Run("wait 500");
        Assert.Equal(Waypoints[0].position, player.transform.position);
        Assert.True(player.rigidbody.isKinematic);
    }

    [Fact]
    public void Fire1ChangesLaneOnlyAtWaypoint17()
    {
        Program.Load("race");
        Player player = Find<Player>();
        // Fire1 pressed at the start, away from waypoint 17, leaves the lane at 0.
        Program.Run("fire");
        Assert.Equal(0, player.carPosition);
        Program.Run("scroll -0.5");
        DriveTo(player.transform, Waypoints[17].position);
        Program.Run("fire");
        Assert.Equal(1, player.carPosition);
    }

    [Fact]
    public void LaneOffsetFollowsTheSegment()
    {
        Program.Load("race");
        Player player = Find<Player>();
        player.carPosition = 1;
        // Waypoint 0 is at the origin and waypoint 1 lies along +z, so (-0.75, 0, 0) is 0.75 to
        // the left of that segment, the same side and distance at which Player2 starts beside the
        // player.
        Assert.Equal(new Vector3(-0.75f, 0, 0), player.TargetPositionForWaypoint(0));
    }

    [Fact]
    public void Player2DrivesTheLoopAtItsStartSpeed()
    {
        Program.Load("race");
        Transform rival = Find<Player2>().transform;
        DriveTo(rival, Waypoints[12].position);
        DriveTo(rival, Waypoints[1].position);
    }

    [Fact]
    public void MouseOrbitsTheCameraWithPitchClamped()
    {
        Program.Load("race");
        MouseOrbit orbit = Find<MouseOrbit>();
        // The test expects 5 degrees of yaw from one unit of Mouse X, while -100 of Mouse Y pushes
        // the pitch past the upper limit so it stops at yMaxLimit, and the camera still sits
        // exactly distance away from its target.
        Program.Run("mouse 1 -100");
        Assert.Equal(5, orbit.transform.eulerAngles.y, 2);
        Assert.Equal(orbit.yMaxLimit, orbit.transform.eulerAngles.x, 2);
        Assert.Equal(orbit.distance, Vector3.Distance(orbit.transform.position, orbit.target.position), 3);
        Assert.Equal(-10, MouseOrbit.ClampAngle(-370, orbit.yMinLimit, orbit.yMaxLimit));
    }

    [Fact]
    public void KeysZoomWithinTheLimitsAndF1MovesTheTarget()
    {
        Program.Load("race");
        MouseOrbit orbit = Find<MouseOrbit>();
        // 30 frames of zooming in and then 120 of zooming out each end exactly on a limit, so the
        // distance stops there instead of passing it.
        for (int i = 0; i < 30; i++)
            Program.Run("key [+]");
        Assert.Equal(orbit.MinDistance, orbit.distance);
        for (int i = 0; i < 120; i++)
            Program.Run("key [-]");
        Assert.Equal(orbit.MaxDistance, orbit.distance);
        Program.Run("key F1");
        Assert.Equal(10, orbit.target.position.x);
    }

    [Fact]
    public void SmoothLookAtTurnsTowardItsTargetAStepAFrame()
    {
        Program.Load("race");
        Transform camera = Find<SmoothLookAt>().transform, target = Find<SmoothLookAt>().target;
        // The angle left to the look rotation toward the target must shrink by at least 5 percent
        // and at most by half in one frame, so the camera eases toward it instead of snapping.
        float before = Quaternion.Angle(camera.rotation, Quaternion.LookRotation(target.position - camera.position));
        Program.Run("wait 1");
        float after = Quaternion.Angle(camera.rotation, Quaternion.LookRotation(target.position - camera.position));
        Assert.InRange(after, before / 2, before * 0.95f);
    }

    [Fact]
    public void CameraLookAtLeavesOnlyTheTurnAroundY()
    {
        Program.Load("race");
        Quaternion rotation = Find<CameraLookAtScript>().transform.rotation;
        // Only the y component is nonzero, a pure turn about the vertical axis with no pitch or
        // roll, even though the camera sits 10 units above its target.
        Assert.Equal(0, rotation.x);
        Assert.Equal(0, rotation.z);
        Assert.NotEqual(0, rotation.y);
    }
}
