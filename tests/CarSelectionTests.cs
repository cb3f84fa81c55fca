/*
 * Tests walk from the menu into car selection with the host's commands and check browsing, buying
 * and choosing cars, reading the coins and the owned-car flags back from PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class CarSelectionTests : GameTest
{
    void ToCarSelection()
    {
        Run("UIInputHandler.InputRecieved Play");
        Until("CarSelection");
    }

    [Fact]
    public void BrowseBuyAndChooseACar()
    {
        ToCarSelection();
        PlayerPrefs.SetInt(StaticVariables.sv_iprefMoneyEarned, 2000);

        // The wait lets the showroom camera settle at the second car. Buying car 2 takes 2000
        // coins down to 500, so its price works out at 1500.
        string output = Run("UIInputHandler.InputRecieved NextCar", "wait 1", "UIInputHandler.InputRecieved BuyCar");

        Assert.Contains("[sound] NextCarClick plays", output);
        Assert.Equal(10f, Obj("ShowroomCamera").transform.position.x);
        Assert.Equal(500, Coins);
        // There is one character per car, 1 meaning owned: car 1 starts owned and the purchase
        // sets the second character.
        Assert.Equal("1100000000000000000000000", PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought));

        Run("UIInputHandler.InputRecieved CarSelect");
        Until("LevelSelection");
        Assert.Equal(2, StaticVariables.sv_iselectedCar);
    }

    [Fact]
    public void ACarIsBoughtOnlyWhenTheCoinsCoverItAndOnlyAnOwnedCarCanBeChosen()
    {
        ToCarSelection();
        // 1499 is one coin short of car 2's 1500, so the purchase fails and the unowned car cannot
        // be chosen.
        PlayerPrefs.SetInt(StaticVariables.sv_iprefMoneyEarned, 1499);

        Run("UIInputHandler.InputRecieved NextCar", "UIInputHandler.InputRecieved BuyCar", "UIInputHandler.InputRecieved CarSelect", "wait 3");

        Assert.Equal(1499, Coins);
        Assert.Equal("1000000000000000000000000", PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought));
        Assert.Equal("CarSelection", Scene);

        Run("UIInputHandler.InputRecieved PrevCar", "UIInputHandler.InputRecieved BuyCar");
        Assert.Equal(1499, Coins);
    }

    [Fact]
    public void BrowsingStopsAtTheEndsOfTheRow()
    {
        ToCarSelection();
        Run("UIInputHandler.InputRecieved PrevCar");
        // CarSelected counts from 1, so PrevCar at the first car keeps 1, and the last car is
        // CarPrices.Length.
        Assert.Equal(1, CameraHandler.staticscript.CarSelected());

        for (int i = 0; i < 6; i++) Run("UIInputHandler.InputRecieved NextCar");
        Assert.Equal(Scenes.CarPrices.Length, CameraHandler.staticscript.CarSelected());
    }
}
