/*
 * Follows the moves between scenes: menu to car selection to level selection and back, each
 * through LoadScene, plus the in-game Home, Upgrade and Next buttons. After the last level, Next
 * goes to the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneFlowTests : GameTest
{
    [Fact]
    public void MenuButtonsGoThroughTheLoadingScreen()
    {
        // 2.1 s after Play the loading scene is showing, its bar has begun to fill, and the text
        // has a trailing space.
        Run("UIInputHandler.InputRecieved Play", "wait 2.1");
        Assert.Equal("LoadScene", Scene);
        Assert.True(Obj("ProgressBar").GetComponent<Image>().fillAmount > 0f);
        Assert.Equal("loading... ", Text("LoadingText"));

        Until("CarSelection");
        Run("UIInputHandler.InputRecieved CarBack", "wait 1");
        Assert.Equal("LoadScene", Scene);
        Until("MenuScene");

        Run("UIInputHandler.InputRecieved Play");
        Until("CarSelection");
        Run("UIInputHandler.InputRecieved CarSelect");
        Until("LevelSelection");
        Run("UIInputHandler.InputRecieved LevelBack");
        Until("CarSelection");
    }

    [Fact]
    public void GameButtonsLeaveForTheirScenes()
    {
        Play();
        Run("UIInputHandler.InputRecieved Home");
        Until("MenuScene");

        Play();
        Run("UIInputHandler.InputRecieved Upgrade");
        Until("CarSelection");

        Run("UIInputHandler.InputRecieved CarSelect");
        Until("LevelSelection");
        Run("wait 1", "UIInputHandler.InputRecieved LevelSelect");
        Until("Game_Theme_1");
        // Next from a level passes through LoadScene on its way back to level selection.
        Run("UIInputHandler.InputRecieved Next", "wait 1");
        Assert.Equal("LoadScene", Scene);
        Until("LevelSelection");
    }

    [Fact]
    public void NextAfterTheLastLevelGoesToTheMenu()
    {
        // Level 25 is the last one, so Next after finishing it goes to MenuScene rather than level
        // selection.
        PlayerPrefs.SetInt(StaticVariables.sv_iprefLevels, 25);
        Play(25);
        Park();

        Run("UIInputHandler.InputRecieved Next");
        Until("MenuScene");
    }
}
