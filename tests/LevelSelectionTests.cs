/*
 * Drives the level selection screen through the shared game harness, reaching it from the menu by
 * way of car selection, then checking what it shows and how it responds to swipes, page buttons,
 * store buttons and card taps. Each test seeds PlayerPrefs first, so the stored progress and star
 * counts are in place before the screen reads them. Star counts live under _levelStarsData with
 * the level number appended, and sv_iprefLevels holds how many levels are unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : GameTest
{
    /// <summary>
    /// Stores the unlocked count and 500 coins, then goes Play, CarSelect, passing CarSelection on
    /// the way to LevelSelection; callers set star data before calling, as the screen is built on
    /// arrival.
    /// </summary>
    void ToLevelSelection(int unlocked)
    {
        PlayerPrefs.SetInt(StaticVariables.sv_iprefLevels, unlocked);
        PlayerPrefs.SetInt(StaticVariables.sv_iprefMoneyEarned, 500);
        Run("UIInputHandler.InputRecieved Play");
        Until("CarSelection");
        Run("UIInputHandler.InputRecieved CarSelect");
        Until("LevelSelection");
    }

    [Fact]
    public void LevelSelectionShowsCoinsPanelsAndTheLatestLevelWithItsMedal()
    {
        // Level 3 gets two stars, which the badge shows as Silver; three stars show Gold in the
        // swipe test.
        PlayerPrefs.SetInt(StaticVariables._levelStarsData + "3", 2);
        ToLevelSelection(3);
        string output = Run("wait 2");

        Assert.Contains("[sound] LevelSelectionMusic plays", output);
        Assert.Equal("500", Text("Coins"));
        Assert.Equal(-500f, ((RectTransform)Obj("BackBtn").transform).anchoredPosition.x);
        Assert.Equal(1f, Obj("LevelSelectionParent").transform.localScale.x);
        // With three levels unlocked the swiper opens on index 2, one below the level number, so
        // the latest level is shown first.
        Assert.Equal(2, SwipeControl.mee.currentValue);
        Assert.Equal("Silver", Obj("Badge").GetComponent<Image>().sprite.name);
        Assert.NotNull(Obj("UnlockLevelsBtn").GetComponent<iTween>());
        Assert.True(Obj("UnlockAllLevelsLabel").activeSelf);

        Run("UIInputHandler.InputRecieved LevelSelect");
        Until("Game_Theme_1");
        // Selecting from index 2 starts level 3, matching currentValue + 1.
        Assert.Equal(3, StaticVariables.sv_ilevelSelected);
    }

    [Fact]
    public void ASwipeMovesTheShownLevelWithinItsBoundsAndTheMedalFollows()
    {
        PlayerPrefs.SetInt(StaticVariables._levelStarsData + "4", 2);
        PlayerPrefs.SetInt(StaticVariables._levelStarsData + "3", 3);
        ToLevelSelection(4);
        // With four unlocked the swiper starts on index 3; one swipe right lands on index 2, which
        // is level 3 with three stars, so Gold.
        Run("wait 3", "swipe right", "wait 1.5");
        Assert.Equal(2, SwipeControl.mee.currentValue);
        Assert.Equal("Gold", Obj("Badge").GetComponent<Image>().sprite.name);

        // Two swipes left from index 2 reach index 4, which is level 5 and beyond the four
        // unlocked: the badge is scaled to 0 and LevelSelect stays on this scene.
        Run("swipe left", "wait 1.5", "swipe left", "wait 1.5", "UIInputHandler.InputRecieved LevelSelect", "wait 2");
        Assert.Equal(4, SwipeControl.mee.currentValue);
        Assert.Equal(0f, Obj("Badge").transform.localScale.x);
        Assert.Equal("LevelSelection", Scene);

        // Four swipes would already reach index 0; the fifth checks that the lower bound holds.
        for (int i = 0; i < 5; i++) Run("swipe right");
        Assert.Equal(0, SwipeControl.mee.currentValue);
        Run("UIInputHandler.InputRecieved LevelSelect");
        Until("Game_Theme_1");
        Assert.Equal(1, StaticVariables.sv_ilevelSelected);
    }

    [Fact]
    public void StoreButtonsFollowThePurchaseStateAndTheStoreOpensAndCloses()
    {
        // LevelsUnlocked is static, so it is put back to 0 in finally, even on failure, to keep it
        // from leaking into later tests.
        AdManager.LevelsUnlocked = 1;
        PlayerPrefs.SetString("NoAds", "true");
        try { ToLevelSelection(1); Run("wait 2"); }
        finally { AdManager.LevelsUnlocked = 0; }

        // With all levels bought and no-ads set, both store items hide their first child, and the
        // unlock-all item can no longer be pressed.
        Assert.False(Obj("UnlockAllLevelsItem").transform.GetChild(0).gameObject.activeSelf);
        Assert.False(Obj("UnlockAllLevelsItem").GetComponent<Button>().interactable);
        Assert.False(Obj("NoAdsItem").transform.GetChild(0).gameObject.activeSelf);
        Assert.True(Obj("UnlockAllCarsLabel").activeSelf);

        Run("UIInputHandler.InputRecieved LevelStore", "wait 2");
        // Opening the store slides it to y 0 and shrinks the selection parent to 0; closing moves
        // it back to y 1000 and restores scale 1.
        Assert.Equal(0f, ((RectTransform)Obj("Store").transform).anchoredPosition.y);
        Assert.Equal(0f, Obj("LevelSelectionParent").transform.localScale.x);

        Run("UIInputHandler.InputRecieved CloseStoreLevel", "wait 2");
        Assert.Equal(1000f, ((RectTransform)Obj("Store").transform).anchoredPosition.y);
        Assert.Equal(1f, Obj("LevelSelectionParent").transform.localScale.x);
    }

    [Fact]
    public void LevelCardsShowTheUnlockedLevelsOnTheLatestPage()
    {
        ToLevelSelection(8);
        Run("wait 1");

        // Card 8 is the last unlocked one, so its child at index 1 is off, while card 9, the first
        // past the unlocked count, has it on.
        Assert.False(Obj("LevelCard_8").transform.GetChild(1).gameObject.activeSelf);
        Assert.True(Obj("LevelCard_9").transform.GetChild(1).gameObject.activeSelf);
        // The levels strip scrolls by 1280 per page, so -2560 is the third page, where level 8
        // sits.
        Assert.Equal(-2560f, Obj("LevelsParent").transform.localPosition.x);
    }

    [Fact]
    public void LevelPagesStayWithinTheirBounds()
    {
        ToLevelSelection(1);
        // Previous on the first page leaves the index at 0.
        Run("LevelSelectionNew.PreviousClick", "wait 1");
        Assert.Equal(0, LevelSelectionNew.instance.lvlIndex);

        // Six Next clicks are more than needed; the index stops at -5120, four pages of 1280 in,
        // and the strip follows.
        for (int i = 0; i < 6; i++) Run("LevelSelectionNew.NextClick", "wait 0.3");
        Assert.Equal(-5120, LevelSelectionNew.instance.lvlIndex);
        Assert.Equal(-5120f, Obj("LevelsParent").transform.localPosition.x);

        Run("LevelSelectionNew.PreviousClick", "wait 0.3");
        // One Previous from the last page moves back one page: -5120 + 1280 = -3840.
        Assert.Equal(-3840f, Obj("LevelsParent").transform.localPosition.x);
    }

    [Fact]
    public void AnUnlockedLevelCardPlaysAndALockedOneOpensThePurchase()
    {
        ToLevelSelection(2);

        // Level 3 is past the two unlocked, so the tap goes to the store, buying item 2; the
        // unpaid purchase leaves the scene and the unlocked count as they were.
        string output = Run("LevelSelectionNew.SelectLevel 3", "wait 1");
        Assert.Contains("[store] purchase of item 2 not completed (unpaid)", output);
        Assert.Equal("LevelSelection", Scene);
        Assert.Equal(2, PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels));

        Run("LevelSelectionNew.SelectLevel 2");
        Until("Game_Theme_1");
        Assert.Equal(2, StaticVariables.sv_ilevelSelected);
    }
}
