/*
 * Tests the level selection screen through its two scripts, LevelSelection and
 * LevelSelectionScript, driven by the PlayerPrefs keys UnlockedLevel and LeveliNDEX. Holder finds
 * a level's bubble: its second child is active for levels above the unlocked count, and its
 * BubbleFast component pulses the newest unlocked level. Open reads whether a levelN button takes
 * clicks. Level numbers here count from 1, while LevelManegs.Levelindex is one lower.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelScreenTests : GameTest
{
    static GameObject Holder(int level) => GameObject.Find("levelsHolder" + level);

    static bool Open(int level) => GameObject.Find("level" + level).GetComponent<Button>().interactable;

    [Fact]
    public void AFirstRunOpensLevelOneAndItsBubblePulses()
    {
        // A first run saves UnlockedLevel 1. Bubble 1 is clickable and has no lock child, bubble 2
        // has one, and after 0.1 s bubble 1's scale has moved off 1.
        Load("LevelSelection");
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.False(Holder(1).transform.GetChild(1).gameObject.activeSelf);
        Assert.True(Holder(2).transform.GetChild(1).gameObject.activeSelf);
        Assert.True(Holder(1).GetComponent<Button>().interactable);
        Assert.True(Holder(1).GetComponent<BubbleFast>().enabled);
        Engine.Wait(0.1f);
        Assert.NotEqual(1f, Holder(1).transform.localScale.x);
    }

    [Fact]
    public void SavedUnlocksOpenEveryLevelUpToThemAndOnlyTheNewestPulses()
    {
        // With 3 unlocked, only level 4 of the first four shows the lock child, and bubble 3
        // pulses while bubble 2 does not.
        PlayerPrefs.SetInt("UnlockedLevel", 3);
        Load("LevelSelection");
        for (int level = 1; level <= 4; level++)
            Assert.Equal(level > 3, Holder(level).transform.GetChild(1).gameObject.activeSelf);
        Assert.False(Holder(2).GetComponent<BubbleFast>().enabled);
        Assert.True(Holder(3).GetComponent<BubbleFast>().enabled);
    }

    [Fact]
    public void LoadLevelStartsOnlyAnUnlockedLevel()
    {
        // LoadLevel(4) is above the 3 unlocked and stays on this screen. LoadLevel(3) opens
        // GamePlay at index 2 and saves Level 3.
        PlayerPrefs.SetInt("UnlockedLevel", 3);
        Load("LevelSelection");
        Click(() => Get<LevelSelection>().LoadLevel(4));
        Assert.Equal("LevelSelection", Scene);
        Click(() => Get<LevelSelection>().LoadLevel(3));
        Assert.Equal("GamePlay", Scene);
        Assert.Equal(2, LevelManegs.Levelindex);
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void BackReturnsToTheMainMenuAndGoToGamePlayStartsPlay()
    {
        Load("LevelSelection");
        Click(() => Get<LevelSelection>().Back_to_mainmenu());
        Assert.Equal("MainMenu", Scene);
        Load("LevelSelection");
        Click(() => Get<LevelSelection>().Go_To_GamePlay());
        Assert.Equal("GamePlay", Scene);
    }

    [Fact]
    public void ButtonsOpenUpToTheSavedLevelIndexThenTheUnlockedCount()
    {
        // On load, a saved LeveliNDEX of 2 opens buttons through level 3 but not 4, and the first
        // child image of level3 is off.
        PlayerPrefs.SetInt("LeveliNDEX", 2);
        PlayerPrefs.SetInt("UnlockedLevel", 5);
        Load("LevelSelection");
        Assert.True(Open(3));
        Assert.False(GameObject.Find("level3").transform.GetChild(0).GetComponent<Image>().enabled);
        Assert.False(Open(4));
        // Running level_selection_initaliztion uses UnlockedLevel 5 instead, opening level 5 but
        // not 6.
        Click(() => Get<LevelSelectionScript>().level_selection_initaliztion());
        Assert.True(Open(5));
        Assert.False(Open(6));
    }

    [Fact]
    public void PlayLevelShowsLoadingThenStartsTheLevelAfterSevenSeconds()
    {
        Load("LevelSelection");
        // PlayLevel(4) shows loading, saves Selected_level 4 and sets index 3 at once. GamePlay
        // loads between 6.9 s and 7.1 s.
        Click(() => Get<LevelSelectionScript>().PlayLevel(4));
        Assert.True(Shown("loadingScreenObject"));
        Assert.Equal(4, PlayerPrefs.GetInt("Selected_level"));
        Assert.Equal(3, LevelManegs.Levelindex);
        Engine.Wait(6.9f);
        Assert.Equal("LevelSelection", Scene);
        Engine.Wait(0.2f);
        Assert.Equal("GamePlay", Scene);
    }

    [Fact]
    public void PlayLevelCountsNumbersAboveTenAgainFromEleven()
    {
        Load("LevelSelection");
        // 12 gives index 1 and 10 gives index 9, so numbers from 11 up start again at index 0.
        Click(() => Get<LevelSelectionScript>().PlayLevel(12));
        Assert.Equal(1, LevelManegs.Levelindex);
        Click(() => Get<LevelSelectionScript>().PlayLevel(10));
        Assert.Equal(9, LevelManegs.Levelindex);
    }

    [Fact]
    public void ShopShowsTheVideoPanelAndBackReturnsToTheMainMenu()
    {
        Load("LevelSelection");
        // The shop button shows the video panel without the loading screen, and backButton returns
        // to MainMenu.
        Click(() => Get<LevelSelectionScript>().shop());
        Assert.True(Shown("watchvideopanel"));
        Assert.False(Shown("loadingScreenObject"));
        Click(() => Get<LevelSelectionScript>().backButton());
        Assert.Equal("MainMenu", Scene);
    }
}
