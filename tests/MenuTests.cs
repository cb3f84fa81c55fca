/*
 * Checks the main menu: first-run defaults, the opening screen with its music and buttons, saved
 * progress that survives a return to the menu, and the menu buttons for the video reward, rating
 * and more games.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuOpensWithFirstRunDefaultsTitleButtonsAndMusic()
    {
        Assert.Equal(1, PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels));
        Assert.Equal(0, Coins);
        // On a first run the vehicles string is 25 characters: a 1 followed by all 0s.
        Assert.Equal("1000000000000000000000000", PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought));

        string output = Run("wait 5");

        Assert.Contains("[sound] MenuMusic plays", output);
        Assert.Equal(1f, Obj("TitleParking").GetComponent<Image>().fillAmount);
        Assert.True(Obj("MenuUI").activeSelf);
        Assert.Equal(1f, Obj("RateUsBtn").transform.localScale.x);
        Assert.Equal(-500f, ((RectTransform)Obj("MoreGamesSideBtn").transform).anchoredPosition.x);
        Assert.True(Obj("PlayBtn").GetComponent<PingPong>().enabled);
    }

    [Fact]
    public void SavedProgressIsKeptWhenTheMenuOpensAgain()
    {
        PlayerPrefs.SetInt(StaticVariables.sv_iprefLevels, 7);
        PlayerPrefs.SetInt(StaticVariables.sv_iprefMoneyEarned, 300);

        // Leaving car selection for the menu must keep the levels and coins stored beforehand
        // rather than reset them.
        Run("UIInputHandler.InputRecieved CarBack");
        Until("MenuScene");

        Assert.Equal(7, PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels));
        Assert.Equal(300, Coins);
    }

    [Fact]
    public void Video200AddsCoinsAndRateUsAndMoreGamesReachTheAdServices()
    {
        string output = Run("UIInputHandler.InputRecieved Video200", "UIInputHandler.InputRecieved RateUs", "UIInputHandler.InputRecieved MoreGames");

        // The Video200 button adds 200 coins to a balance of 0; rate and more-games only show up
        // as ad service log lines.
        Assert.Equal(200, Coins);
        Assert.Contains("[ads] rate popup", output);
        Assert.Contains("[ads] more games", output);
    }
}
