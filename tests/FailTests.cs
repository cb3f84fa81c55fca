/*
 * Tests play level 1 through the host, crash or pause, and check the fail flow: the pre-fail popup
 * and its five-second countdown, closing it, continuing from a save point or by reloading, and
 * pause with resume or retry. A fail is counted by its "Error: Show level fail" line in the
 * captured output, so each test can require it exactly once or not at all.
 */
using UnityEngine;
using Xunit;

public class FailTests : GameTest
{
    [Fact]
    public void ACrashOpensThePreFailPopupAndFailsTheLevelOnceFiveSecondsLater()
    {
        Play();
        // 4.9 s stays just under the five-second countdown, so the popup is still up and the state
        // is still Gameplay.
        string output = Run("hit Obstacle", "wait 4.9");
        Assert.Contains("[ads] PreLF ad for level 1", output);
        Assert.True(Obj("PreLevelFailUI").activeSelf);
        Assert.Equal(e_GameState.Gameplay, StaticVariables.enum_GameState);

        // Ten more seconds run well past the countdown, and a count of one shows the fail is not
        // repeated.
        output = Run("wait 10");
        Assert.Equal(1, Count(output, "Error: Show level fail"));
        Assert.Null(Obj("PreLevelFailUI"));
        Assert.True(Obj("LevelFailUI").activeSelf);
        Assert.Contains("[sound] LevelFailSound plays", output);
    }

    [Fact]
    public void CloseFailsAtOnce()
    {
        Play();
        // Closing fails at once, and the count staying at one after ten seconds shows the
        // countdown started by the crash does not fail the level again.
        string output = Run("hit Obstacle", "LevelFailTween.CloseButtonClicked", "wait 10");

        Assert.Equal(1, Count(output, "Error: Show level fail"));
        Assert.Equal(e_GameState.LevelFail, StaticVariables.enum_GameState);
    }

    [Fact]
    public void ContinueByVideoPutsTheCarBackAtTheSavePointAndTheTrailerSettles()
    {
        Play();
        GameObject scene = Obj("GameManager");
        // The save point crossed before the crash is where the continue puts the car back.
        Run("enter SavePoint", "enter 1", "hit Obstacle", "wait 2", "LevelFailTween.ContinueButtonClicked");

        GameObject car = GameManager.staticscript.myPlayer;
        Assert.Equal(new Vector3(10, 0, 30).ToString(), car.transform.position.ToString());
        Assert.Null(Obj("PreLevelFailUI"));
        Assert.Equal(ConfigurableJointMotion.Locked, Obj("Trailer").GetComponent<ConfigurableJoint>().angularXMotion);
        Assert.False(car.GetComponent<Rigidbody>().useGravity);

        string output = Run("wait 6");
        Assert.Equal(ConfigurableJointMotion.Limited, Obj("Trailer").GetComponent<ConfigurableJoint>().angularXMotion);
        Assert.True(car.GetComponent<Rigidbody>().useGravity);
        Assert.Equal(0f, car.GetComponent<RCC_CarControllerV3>().handbrakeInput);
        Assert.Equal(0, Count(output, "Error: Show level fail"));
        Assert.Equal(e_GameState.Gameplay, StaticVariables.enum_GameState);
        Assert.Same(scene, Obj("GameManager"));
    }

    [Fact]
    public void ContinueWithNoSavePointReloadsTheLevel()
    {
        Play();
        GameObject scene = Obj("GameManager");
        // With no save point crossed, continue reloads the scene: a new GameManager appears and
        // marker 1 has its collider enabled again.
        Run("enter 1", "hit Obstacle", "LevelFailTween.ContinueButtonClicked", "wait 0.1");

        Assert.NotSame(scene, Obj("GameManager"));
        Assert.Equal("Game_Theme_1", Scene);
        Assert.True(Obj("1").GetComponent<BoxCollider>().enabled);

        string output = Run("wait 6");
        Assert.Equal(0, Count(output, "Error: Show level fail"));
    }

    [Fact]
    public void PauseStopsTheCarAndFreezesTheClockUntilResume()
    {
        Play();
        Run("wait 1", "UIInputHandler.InputRecieved Pause", "wait 10");

        Assert.False(Find<RCC_CarControllerV3>().canControl);
        Assert.True(Obj("PauseUI").activeSelf);
        Assert.Equal(e_GameState.Pause, StaticVariables.enum_GameState);
        Assert.Equal(e_MenuState.Pause, StaticVariables.enum_MenuState);
        // The ten paused seconds leave the clock at 0:58. After resuming, two waited seconds take
        // it to 0:56.
        Assert.Equal("0:58", GameManager.staticscript.mtext_timer.text);

        Run("UIInputHandler.InputRecieved Resume", "wait 2");
        Assert.True(Find<RCC_CarControllerV3>().canControl);
        Assert.Null(Obj("PauseUI"));
        Assert.Equal("0:56", Text("Timer"));
    }

    [Fact]
    public void RetryFromPauseFailsTheLevel()
    {
        Play();
        string output = Run("UIInputHandler.InputRecieved Pause", "wait 1", "UIInputHandler.InputRecieved Retry");

        Assert.Equal(1, Count(output, "Error: Show level fail"));
        Assert.Null(Obj("PauseUI"));
        Assert.True(Obj("LevelFailUI").activeSelf);
    }
}
