/*
 * Tests the Splash and MainMenu scenes and the level screen's menu panels. It covers timed scene
 * changes, the privacy panel until it is accepted, the coin balance on each screen, exit panels
 * opened by button or Escape, and rewarded videos that add coins. Ad requests and opened links are
 * read back from the console log that GameTest captures. The base constructor resets the onetime
 * flags of Privacy and MainMenuScript and removes reward handlers, so each test begins as a first
 * visit.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SplashOpensTheMainMenuAfterTwoSeconds()
    {
        // Still on Splash at 1.9 s, on MainMenu by 2.1 s.
        Load("Splash");
        Engine.Wait(1.9f);
        Assert.Equal("Splash", Scene);
        Engine.Wait(0.2f);
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void PrivacyPanelShowsOnTheFirstVisitOnlyAndAcceptingRecordsIt()
    {
        // Accepting hides the panel and saves privacypolicy 1, and a reload then keeps it hidden.
        Load("MainMenu");
        Assert.True(Shown("privacyPolicyPanel"));
        Click(() => Get<MainMenuScript>().PrivacyPolicyHidePanel());
        Assert.False(Shown("privacyPolicyPanel"));
        Assert.Equal(1, PlayerPrefs.GetInt("privacypolicy"));
        Load("MainMenu");
        Assert.False(Shown("privacyPolicyPanel"));
    }

    [Fact]
    public void ReadingThePrivacyPolicyOpensItsPage()
    {
        Load("MainMenu");
        // Both page openings are logged. HidePrivacyPolicypanel then saves IsfirstTime 1 and hides
        // the panel.
        Click(() => Get<MainMenuScript>().visitPrivacyPolicy());
        Click(() => Get<MainMenuScript>().PrivacyPolicy("https://policy.example/"));
        Assert.Contains("Application.OpenURL https://privacy.example/", log.ToString());
        Assert.Contains("Application.OpenURL https://policy.example/", log.ToString());
        Click(() => Get<MainMenuScript>().HidePrivacyPolicypanel());
        Assert.Equal(1, PlayerPrefs.GetInt("IsfirstTime"));
        Assert.False(Shown("privacyPolicyPanel"));
    }

    [Fact]
    public void AFirstRunStartsWithThreeHundredCoinsAndEveryScreenShowsTheBalance()
    {
        // An empty save shows $ 300. A saved 750 then shows on the menu label, the shop's
        // TotalEarning label and both labels of the level screen.
        Load("MainMenu");
        Assert.Equal("$ 300", Text("totalearning"));
        PlayerPrefs.SetInt("TotalEarning", 750);
        Load("MainMenu");
        Assert.Equal("$ 750", Text("totalearning"));
        Click(() => Get<MainMenuScript>().Play());
        Engine.Wait(5.1f);
        Assert.Equal("$ 750", Text("TotalEarning"));
        Load("LevelSelection");
        Assert.Equal("$ 750", Text("totalearning"));
        Assert.Equal("$ 750", Text("TotalEarning"));
    }

    [Fact]
    public void PlayShowsLoadingThenTheGunPanelAfterFiveSeconds()
    {
        // Loading shows at once; the gun panel appears between 4.9 s and 5.1 s and the loading
        // object is hidden.
        Load("MainMenu");
        Click(() => Get<MainMenuScript>().Play());
        Assert.True(Shown("loading"));
        Engine.Wait(4.9f);
        Assert.False(Shown("GunSelectionPanel"));
        Engine.Wait(0.2f);
        Assert.True(Shown("GunSelectionPanel"));
        Assert.False(Shown("loading"));
    }

    [Fact]
    public void MainMenuExitPanelOpensWithItsAdAndYesQuitsNoCloses()
    {
        Load("MainMenu");
        // Opening the exit panel logs an ad request. NoQuit closes the panel, and YesExit sets
        // quitRequested, which the base constructor clears.
        Click(() => Get<MainMenuScript>().ExitFun());
        Assert.True(Shown("exitPanel"));
        Assert.Contains("Ad: on_exit_AD", log.ToString());
        Click(() => Get<MainMenuScript>().NoQuit());
        Assert.False(Shown("exitPanel"));
        Click(() => Get<MainMenuScript>().YesExit());
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void LevelScreenEscapeTogglesTheExitPanelAndYesQuits()
    {
        // Escape toggles exitpanel open and shut. A third press opens it so that NoQuit can close
        // it.
        Load("LevelSelection");
        Escape();
        Assert.True(Shown("exitpanel"));
        Escape();
        Assert.False(Shown("exitpanel"));
        Escape();
        Click(() => Get<LevelSelection>().NoQuit());
        Assert.False(Shown("exitpanel"));
        // With the shop panel open, Escape closes that panel instead of opening exit.
        Click(() => Get<LevelSelection>().shop());
        Escape();
        Assert.False(Shown("watchvideoanel"));
        Assert.False(Shown("exitpanel"));
        Click(() => Get<LevelSelection>().YesExit());
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void EscapeOnTheMainMenuClosesTheOpenPanelOrOpensExit()
    {
        // Escape closes the open shop panel first. With nothing open it opens exit with an ad, and
        // it closes exit again.
        Load("MainMenu");
        Click(() => Get<MainMenuScript>().shop());
        Escape();
        Assert.False(Shown("WatchVideo"));
        Assert.False(Shown("exitPanel"));
        Escape();
        Assert.True(Shown("exitPanel"));
        Assert.Contains("Ad: on_exit_AD", log.ToString());
        Escape();
        Assert.False(Shown("exitPanel"));
        // With the privacy panel shown, Escape closes it and does not open exit.
        Click(() => Get<MainMenuScript>().PrivacyPolicyShowPanel());
        Escape();
        Assert.False(Shown("privacyPolicyPanel"));
        Assert.False(Shown("exitPanel"));
    }

    [Fact]
    public void AWatchedVideoAddsOneHundredCoinsOncePerVideo()
    {
        Load("MainMenu");
        // Each video adds 100: from the first-run 300, two videos make 500, both saved and shown.
        // Nowatchvideo closes the shop panel opened by shop.
        Click(() => Get<MainMenuScript>().RewardedVideo());
        Click(() => Get<MainMenuScript>().RewardedVideo());
        Assert.Equal(500, PlayerPrefs.GetInt("TotalEarning"));
        Assert.Equal("$ 500", Text("totalearning"));
        Click(() => Get<MainMenuScript>().shop());
        Assert.True(Shown("WatchVideo"));
        Click(() => Get<MainMenuScript>().Nowatchvideo());
        Assert.False(Shown("WatchVideo"));
    }

    [Fact]
    public void LevelScreenShopPaysOneHundredCoinsPerVideo()
    {
        // The level screen pays the same way: 300 + 2 × 100 = 500.
        PlayerPrefs.SetInt("TotalEarning", 300);
        Load("LevelSelection");
        Click(() => Get<LevelSelection>().shop());
        Assert.True(Shown("watchvideoanel"));
        Click(() => Get<LevelSelection>().WatchVideo());
        Click(() => Get<LevelSelection>().WatchVideo());
        Assert.Equal(500, PlayerPrefs.GetInt("TotalEarning"));
        Assert.Equal("$ 500", Text("totalearning"));
        Click(() => Get<LevelSelection>().Nowatchvideo());
        Assert.False(Shown("watchvideoanel"));
    }

    [Fact]
    public void MoreAppsAndRateUsOpenTheirStoreLinks()
    {
        Load("MainMenu");
        // Each button logs the opening of its own store page.
        Click(() => Get<MainMenuScript>().MoreApps());
        Click(() => Get<MainMenuScript>().RateUs());
        Assert.Contains("Application.OpenURL https://store.example/developer", log.ToString());
        Assert.Contains("Application.OpenURL https://store.example/app", log.ToString());
    }

    [Fact]
    public void ReturningToTheMainMenuAsksForAnAdAfterTheFirstVisitOnly()
    {
        // Within a test, the first MainMenu load asks for no ad and the second one does.
        Load("MainMenu");
        Assert.DoesNotContain("Ad: on_levelselection", log.ToString());
        Load("MainMenu");
        Assert.Contains("Ad: on_levelselection", log.ToString());
    }
}
