/*
 * Plays single levels from start to finish and checks the in-game systems: scene setup and the
 * intro fade, the tutorial, the countdown, path markers, parking, star ratings, coin rewards and
 * doubling. Play and Park come from the shared harness and take a level into play and park the
 * car. The coin checks follow one pattern: a finished level pays 500 plus an amount per level
 * number, and that amount falls as more time is used, 425 at best, then 275, then 125.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void LevelStartsWithTheChosenLevelCarPlaceTimerSkyAndFades()
    {
        // Marking the tutorial as done makes the level skip it, so the intro leads straight into
        // Gameplay.
        PlayerPrefs.SetInt(StaticVariables.sv_ipreftutorial, 1);
        Run("UIInputHandler.InputRecieved Play");
        Until("CarSelection");
        Run("UIInputHandler.InputRecieved CarSelect");
        Until("LevelSelection");
        Run("wait 1", "UIInputHandler.InputRecieved LevelSelect");
        Until("Game_Theme_1");
        // At 0.6 s the intro is still running: the screen is fully faded in, the state is None and
        // the car is at z 0.
        Run("wait 0.6");

        GameObject car = GameManager.staticscript.myPlayer;
        Assert.Equal("PlayerCar_1(Clone)", car.name);
        Assert.Same(car, Find<RCC_Camera>().playerCar);
        Assert.True(Obj("Level_1").activeSelf);
        Assert.False(Obj("Levels").transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal(0f, car.transform.position.z);
        Assert.Equal("SunnySky", RenderSettings.skybox.name);
        Assert.Equal(1f, GameManager.staticscript.fadeImage.canvasAlpha);
        Assert.Equal(e_GameState.None, StaticVariables.enum_GameState);

        // About 2.6 s later the state turns to Gameplay, in-game music starts, the fade clears and
        // the one-minute timer has begun.
        string output = Run("wait 2.6");
        Assert.Equal(e_GameState.Gameplay, StaticVariables.enum_GameState);
        Assert.Contains("[sound] InGameMusic plays", output);
        Assert.Equal(0f, GameManager.staticscript.fadeImage.canvasAlpha);
        Assert.Equal("0:59", Text("Timer"));
        Assert.True(Obj("Car Camera Rig").GetComponent<AutoCam>().enabled);

        // The AutoCam is only on during the opening seconds of play.
        Run("wait 2");
        Assert.False(Obj("Car Camera Rig").GetComponent<AutoCam>().enabled);
    }

    [Fact]
    public void CrashLevelHidesTheTimerAndRainyLevelLetsItRain()
    {
        // Stored progress is set to 3 before levels 2 and 3 are played.
        PlayerPrefs.SetInt(StaticVariables.sv_iprefLevels, 3);
        Play(2);
        // Level 2 is a crash level with no timer panel and a night sky; level 3 has a rainy sky
        // with rain switched on.
        Assert.False(Obj("TimerPanel") != null);
        Assert.Equal("NightSky", RenderSettings.skybox.name);

        Run("UIInputHandler.InputRecieved Home");
        Until("MenuScene");
        Play(3);
        Assert.Equal("RainySky", RenderSettings.skybox.name);
        Assert.True(Obj("Rain").activeSelf);
    }

    [Fact]
    public void TutorialStepsOnEachOkTapThenPlayBegins()
    {
        // Level 0 with false opens in the Tutorial state with the finger hint showing.
        Play(0, false);
        Assert.Equal(e_GameState.Tutorial, StaticVariables.enum_GameState);
        Assert.True(Obj("Finger1") != null);

        // Each TutorialStart call is one OK tap: the first shows the accelerator hint and the
        // fourth shows the camera hint.
        Run("TutorialHandler.TutorialStart");
        Assert.Equal("Tap and hold the accelerator to move ahead", Text("Instructions"));
        Run("TutorialHandler.TutorialStart", "TutorialHandler.TutorialStart", "TutorialHandler.TutorialStart");
        Assert.Equal("Swipe the center of the screen to rotate camera for a better viewing angle.", Text("Instructions"));
        // The fifth tap removes the OK button, and the closing message follows 0.3 s later.
        Run("TutorialHandler.TutorialStart");
        Assert.Null(Obj("OkBtn"));
        Run("wait 0.3");
        Assert.Equal("Congratulations . Tutorial Completed.", Text("Instructions"));

        // The sixth tap closes the page within 1.1 s, stores the tutorial as done and starts
        // Gameplay.
        Run("TutorialHandler.TutorialStart", "wait 1.1");
        Assert.Null(Obj("TutorialPage"));
        Assert.Equal(1, PlayerPrefs.GetInt(StaticVariables.sv_ipreftutorial));
        Assert.Equal(e_GameState.Gameplay, StaticVariables.enum_GameState);
    }

    [Fact]
    public void TimerCountsDownAndTheLevelFailsAtZero()
    {
        Play();
        // 15.1 s off a 59 s start reads 0:44.
        Run("wait 15.1");
        Assert.Equal("0:44", Text("Timer"));

        // The fail is logged exactly once when the timer hits zero, not on each later frame.
        string output = Run("wait 45");
        Assert.Equal(1, Count(output, "Error: Show level fail"));
        Assert.Equal(e_GameState.LevelFail, StaticVariables.enum_GameState);
        Assert.True(Obj("LevelFailUI").activeSelf);
    }

    [Fact]
    public void PathMarkersLightOneAfterAnother()
    {
        Play();
        // Only the next marker's collider is armed, so marker 2 ignores the car until marker 1 is
        // crossed.
        Assert.True(Obj("1").GetComponent<BoxCollider>().enabled);
        Assert.False(Obj("2").GetComponent<BoxCollider>().enabled);

        Run("enter 2");
        Assert.NotNull(Obj("2"));

        // Crossing marker 1 removes it and arms marker 2 only; all markers count as crossed once 3
        // is passed.
        Run("enter 1");
        Assert.Null(Obj("1"));
        Assert.True(Obj("2").GetComponent<BoxCollider>().enabled);
        Assert.False(Obj("3").GetComponent<BoxCollider>().enabled);
        Assert.False(PathIndicator.staticscript.CheckIfAllPathSCrossed());

        Run("enter 2", "enter 3");
        Assert.True(PathIndicator.staticscript.CheckIfAllPathSCrossed());
    }

    [Fact]
    public void ParkingAfterThePathCompletesTheLevel()
    {
        Play();
        string output = Park();

        // A fast finish of level 1 gives three stars, unlocks level 2 and pays 500 + 425 × 1 =
        // 925, shown as both cash earned and total.
        Assert.Equal(3, PlayerPrefs.GetInt(StaticVariables._levelStarsData + "1"));
        Assert.Equal(2, PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels));
        Assert.Equal(925, Coins);
        Assert.Equal("925", Text("CashEarned"));
        Assert.Equal("925", Text("TotalScore"));
        Assert.True(Obj("LevelCompleteUI").activeSelf);
        Assert.Contains("[sound] InGameMusic stops", output);
        Assert.Contains("[sound] LevelWinSound plays", output);
        Assert.Equal(1, Count(output, "[ads] LC ad for level 1"));
        // The win panel fades to alpha 0.75, compared to two decimals, and car control is switched
        // off.
        Assert.Equal(0.75f, Obj("LevelCompleteUI").GetComponent<Image>().color.a, 2);
        Assert.False(Find<RCC_CarControllerV3>().canControl);
    }

    [Fact]
    public void ParkingOffThePathShowsTheWarning()
    {
        Play();
        // Parking with only marker 1 crossed counts one parking but keeps Gameplay and shows the
        // follow-the-path warning.
        Run("enter 1", "enter Parking", "wait 0.5");

        Assert.Equal("Follow the path to reach the parking", Text("WarningText"));
        Assert.Equal(1f, Obj("ParkBetterUI").transform.localScale.x);
        Assert.Equal(e_GameState.Gameplay, StaticVariables.enum_GameState);
        Assert.Equal(1, GameManager.staticscript.mi_numberOfParkings);

        // The warning panel is scaled back to 0 within 4 s.
        Run("wait 4");
        Assert.Equal(0f, Obj("ParkBetterUI").transform.localScale.x);
    }

    [Fact]
    public void StarsFollowTheTimeLeftAndTheBestRatingIsKept()
    {
        PlayerPrefs.SetInt(StaticVariables.sv_iprefLevels, 5);
        Play(5);
        // After 40 s level 5 earns two stars and 500 + 275 × 5 = 1875 coins.
        Run("wait 40");
        Park();
        Assert.Equal(2, PlayerPrefs.GetInt(StaticVariables._levelStarsData + "5"));
        Assert.Equal(500 + 275 * 5, Coins);

        Run("UIInputHandler.InputRecieved Next");
        Until("LevelSelection");
        Run("wait 1", "LevelSelectionNew.SelectLevel 5");
        Until("Game_Theme_1");
        // The replay waits 3.1 s for the intro and 73 s more, so it pays only 125 per level, 500 +
        // 625, yet the stored rating stays at 2.
        Run("wait 3.1", "wait 73");
        Park();
        Assert.Equal(2, PlayerPrefs.GetInt(StaticVariables._levelStarsData + "5"));
        Assert.Equal(500 + 275 * 5 + 500 + 125 * 5, Coins);
    }

    [Fact]
    public void CrashLevelsGiveThreeStarsWhateverTheTimeAndUnlockingOnlyMovesForward()
    {
        PlayerPrefs.SetInt(StaticVariables.sv_iprefLevels, 9);
        Play(2);
        // Even after 100 s the crash level gives three stars and 500 + 425 × 2 = 1350; stored
        // progress of 9 is not lowered to 3.
        Run("wait 100");
        Park();

        Assert.Equal(3, PlayerPrefs.GetInt(StaticVariables._levelStarsData + "2"));
        Assert.Equal(500 + 425 * 2, Coins);
        Assert.Equal(9, PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels));
    }

    [Fact]
    public void DoubleCoinsAddsTheRewardAgainOnce()
    {
        Play();
        Park();
        // Doubling adds the 925 reward once more, to 1850, and removes its button so it cannot be
        // used again.
        Run("UIHandler.DoubleCoins");

        Assert.Equal(1850, Coins);
        Assert.Equal("1850", Text("PlayerMoney"));
        Assert.Null(Obj("DoubleCoinsBtn"));
    }
}
