/*
 * Checks the scenery behaviours in a played level, driven by triggers the car enters and by
 * waiting: a rotating obstacle, an animator, jump cameras with slow motion, a traffic car,
 * scrolling textures, the fail camera and button pulse, and a few public UI and tutorial calls.
 * Angles are compared to whole degrees and texture offsets to one decimal.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneryTests : GameTest
{
    [Fact]
    public void RotatingObstacleStartsAndStopsOnItsTriggers()
    {
        Play();
        RotateObject rotator = Obj("Rotator").GetComponent<RotateObject>();
        Assert.False(rotator.enabled);

        // Entering the trigger turns the rotator on; after 1 s it is at 45°, so it turns about 45°
        // per second.
        Run("enter RotatingObstacle", "wait 1");
        Assert.True(rotator.enabled);
        Assert.Equal(45f, rotator.transform.localEulerAngles.y, 0);

        // The stop trigger switches it off, and the angle stays at 45° after another second.
        Run("enter StopRotation", "wait 1");
        Assert.False(rotator.enabled);
        Assert.Equal(45f, rotator.transform.localEulerAngles.y, 0);
    }

    [Fact]
    public void AnimatedObstacleStartsWhenTheCarComes()
    {
        Play();
        Assert.False(Obj("AnimatedObstacle").GetComponent<Animator>().enabled);
        Run("enter AnimStart");
        Assert.True(Obj("AnimatedObstacle").GetComponent<Animator>().enabled);
    }

    [Fact]
    public void JumpCutsToAJumpCameraInSlowMotionAndBack()
    {
        Play();
        // The jump swaps the main camera for one of two jump cameras and sets time scale to 0.2;
        // within 1.6 s more both are reversed.
        Run("enter JumpTrigger", "wait 0.6");
        Assert.Null(Obj("Main Camera"));
        Assert.True(Obj("JumpCamera_1") != null || Obj("JumpCamera_2") != null);
        Assert.Equal(0.2f, Time.timeScale);

        Run("wait 1.6");
        Assert.Equal(1f, Time.timeScale);
        Assert.NotNull(Obj("Main Camera"));
        Assert.Null(Obj("JumpCamera_1"));
        Assert.Null(Obj("JumpCamera_2"));
    }

    [Fact]
    public void TrafficCarDrivesAndTurnsAtItsTriggers()
    {
        Play();
        Transform traffic = Obj("TrafficCar").transform;
        // The traffic car starts past x 100 and within 2 s faces 270°, then moves toward lower x
        // and faces 90° after 8 s more.
        Assert.True(traffic.position.x > 100f);

        Run("wait 2");
        Assert.Equal(270f, traffic.localEulerAngles.y, 0);
        float x = traffic.position.x;

        Run("wait 8");
        Assert.True(traffic.position.x < x);
        Assert.Equal(90f, traffic.localEulerAngles.y, 0);
    }

    [Fact]
    public void TexturesScroll()
    {
        Play();
        Vector2 arrow = Obj("ArrowPanel").GetComponent<Renderer>().material.mainTextureOffset;
        Vector2 road = Obj("ScrollingRoad").GetComponent<Renderer>().material.mainTextureOffset;
        Run("wait 1");

        // In one second the arrow offset moves about 1 in x and the road about 0.5 in y.
        Assert.Equal(arrow.x + 1f, Obj("ArrowPanel").GetComponent<Renderer>().material.mainTextureOffset.x, 1);
        Assert.Equal(road.y + 0.5f, Obj("ScrollingRoad").GetComponent<Renderer>().material.mainTextureOffset.y, 1);
    }

    [Fact]
    public void CameraCirclesOnFailAndAFailButtonPulses()
    {
        Play();
        // Two seconds after Retry the camera yaw reads 20°, and exactly one fail button carries an
        // iTween.
        Run("UIInputHandler.InputRecieved Retry", "wait 2");

        Assert.Equal(20f, Obj("Main Camera").transform.localEulerAngles.y, 0);
        int pulsing = 0;
        foreach (GameObject button in Obj("LevelFailUI").GetComponent<RandomButtonsTween>().buttons)
            if (button.GetComponent<iTween>() != null) pulsing++;
        Assert.Equal(1, pulsing);
    }

    [Fact]
    public void SmallPublicCalls()
    {
        Play();
        // Set to 90 on x, the arrow gets there within 1.1 s; set to 30 it is between 55 and 65
        // after 0.5 s, so it turns gradually rather than jumping.
        Run("RotateUI.SetRotateValue 1 0 90 x", "wait 1.1");
        Assert.Equal(90f, Obj("DirectionArrow").transform.rotation.eulerAngles.x, 0);
        Run("RotateUI.SetRotateValue 1 0 30 x", "wait 0.5");
        Assert.InRange(Obj("DirectionArrow").transform.rotation.eulerAngles.x, 55f, 65f);
        // A z rotation of 45 ends at exactly (0, 0, 45), with the earlier x value cleared.
        Run("wait 0.6", "RotateUI.SetRotateValue 1 0 45 z", "wait 1.1");
        Assert.Equal(new Vector3(0, 0, 45).ToString(), Obj("DirectionArrow").transform.rotation.eulerAngles.ToString());

        Run("TutorialHandler.FuelInstruction");
        Assert.Equal("When your fuel is low Drive to the nearest Gas Station.", Text("Instructions"));
        Run("TutorialHandler.TrafficInstructions");
        Assert.Equal("Observe the traffic light, you will be penalised for breaking the law.", Text("Instructions"));
    }
}
