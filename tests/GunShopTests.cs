/*
 * Tests the gun shop panel reached from the main menu. OpenShop saves a coin balance, loads
 * MainMenu, presses Play and waits past the five-second loading delay before returning the shop
 * script. Next and Previous cycle through three guns. AssertShows checks which gun, which button
 * and which price label are active. Ownership and balance live in PlayerPrefs keys, which the base
 * constructor clears before each test.
 */
using UnityEngine;
using Xunit;

public class GunShopTests : GameTest
{
    GunSelectionScript OpenShop(int coins)
    {
        PlayerPrefs.SetInt("TotalEarning", coins);
        Load("MainMenu");
        Click(() => Get<MainMenuScript>().Play());
        // 5.1 s is just past the loading delay that MenuTests times at five seconds.
        Engine.Wait(5.1f);
        return Get<GunSelectionScript>();
    }

    /// <summary>
    /// Each gun must be shown exactly when it matches gun, Buy and select are opposites, and a null
    /// price expects neither price label.
    /// </summary>
    static void AssertShows(string gun, bool buy, string price)
    {
        foreach (var name in new[] { "pistol", "machinegun", "AK47" }) Assert.Equal(name == gun, Shown(name));
        Assert.Equal(buy, Shown("Buy"));
        Assert.Equal(!buy, Shown("select"));
        Assert.Equal(price == "PriceOfMachingun", Shown("PriceOfMachingun"));
        Assert.Equal(price == "PriceOfAk47", Shown("PriceOfAk47"));
    }

    [Fact]
    public void NextAndPreviousShowOneGunAtATimeAndWrap()
    {
        // From an empty save the pistol shows Select with no price. The order is pistol, machine
        // gun, AK47 and back round in both directions.
        var shop = OpenShop(0);
        AssertShows("pistol", false, null);
        Click(shop.Next);
        AssertShows("machinegun", true, "PriceOfMachingun");
        Assert.True(Shown("Machinegun_img"));
        Click(shop.Next);
        AssertShows("AK47", true, "PriceOfAk47");
        Click(shop.Next);
        AssertShows("pistol", false, null);
        Click(shop.Previous);
        AssertShows("AK47", true, "PriceOfAk47");
        Click(shop.Previous);
        AssertShows("machinegun", true, "PriceOfMachingun");
        Click(shop.Previous);
        AssertShows("pistol", false, null);
        Assert.True(Shown("M1991_img"));
    }

    [Fact]
    public void OwnedGunsShowSelect()
    {
        // Setting the machinegun and ak47 keys to 1 marks both guns owned, so each shows Select
        // and no price.
        PlayerPrefs.SetInt("machinegun", 1);
        PlayerPrefs.SetInt("ak47", 1);
        var shop = OpenShop(0);
        Click(shop.Next);
        AssertShows("machinegun", false, null);
        Click(shop.Next);
        AssertShows("AK47", false, null);
        Click(shop.Previous);
        AssertShows("machinegun", false, null);
    }

    [Fact]
    public void BuyingTheMachineGunCostsThreeHundredAndStaysOwned()
    {
        // 300 coins buys the machine gun exactly, leaving 0 both saved and shown. Reopening with
        // no coins still shows it owned because ownership is saved.
        var shop = OpenShop(300);
        Click(shop.Next);
        Click(shop.Buy_Weapon);
        Assert.Equal(1, PlayerPrefs.GetInt("machinegun"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalEarning"));
        Assert.Equal("$ 0", Text("TotalEarning"));
        AssertShows("machinegun", false, null);
        Click(OpenShop(0).Next);
        AssertShows("machinegun", false, null);
    }

    [Fact]
    public void BuyingTheAk47CostsTwelveHundredAndBuysOnlyTheAk47()
    {
        // Previous from the pistol reaches the AK47: 1250 − 1200 leaves 50, and the machinegun key
        // stays 0.
        var shop = OpenShop(1250);
        Click(shop.Previous);
        Click(shop.Buy_Weapon);
        Assert.Equal(1, PlayerPrefs.GetInt("ak47"));
        Assert.Equal(0, PlayerPrefs.GetInt("machinegun"));
        Assert.Equal(50, PlayerPrefs.GetInt("TotalEarning"));
        AssertShows("AK47", false, null);
    }

    [Fact]
    public void FewerThanThreeHundredCoinsShowNotEnoughForOneSecond()
    {
        // 299 is one coin short, so nothing changes. The message is still shown at 0.9 s and gone
        // by 1.1 s.
        var shop = OpenShop(299);
        Click(shop.Next);
        Click(shop.Buy_Weapon);
        Assert.True(Shown("NoEnoughCoins"));
        Assert.Equal(0, PlayerPrefs.GetInt("machinegun"));
        Assert.Equal(299, PlayerPrefs.GetInt("TotalEarning"));
        Engine.Wait(0.9f);
        Assert.True(Shown("NoEnoughCoins"));
        Engine.Wait(0.2f);
        Assert.False(Shown("NoEnoughCoins"));
    }

    [Fact]
    public void SelectSavesTheGunAndOpensTheLevelScreen()
    {
        var shop = OpenShop(0);
        // OnLoading hides the guns behind the loading object. SelectWeapon saves 2 for the current
        // AK47 and opens LevelSelection.
        Click(shop.Previous);
        Click(shop.OnLoading);
        Assert.True(Shown("Loading"));
        Assert.False(Shown("GunsObject"));
        Click(shop.SelectWeapon);
        Assert.Equal(2, PlayerPrefs.GetInt("GunIndex"));
        Assert.Equal("LevelSelection", Scene);
    }

    [Fact]
    public void BackReturnsToTheMainMenu()
    {
        // Back hides the gun panel and brings back the play button.
        var shop = OpenShop(0);
        Click(shop.Back_Btn_GunSelction);
        Assert.False(Shown("GunSelectionPanel"));
        Assert.True(Shown("playbutton"));
    }
}
