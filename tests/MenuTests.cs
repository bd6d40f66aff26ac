/*
 * Drives the menu scene through the Play base class: Start seeds saved PlayerPrefs, Run sends
 * "Object Method argument" commands or waits and returns the printed text, and Get, Panel and
 * Stars read what is on screen. The tests cover the level list and its locks, the shark shop
 * bought with XP, the ads on timers and counters, the screen-placed buttons, and the Bar widget.
 * Some tests restart the scene with Host.Start so the menu reads changed PlayerPrefs again.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// The shop's MenuController sits on the object named Main Camera.
    /// </summary>
    MenuController Shop
    {
        get { return Get<MenuController>("Main Camera"); }
    }

    [Fact]
    public void LevelListShowsProgressAndLoadsAnUnlockedLevel()
    {
        // With LevelEnded 1, level 1 shows its saved 2 stars, level 2 is open with star0 and level
        // 3 is locked, so one level past the progress opens. ShowPanel and HidePanel swap Panel
        // between 0 and 10000.
        Start(("LevelEnded", 1), ("lvl1", 2));
        Assert.Equal(0, Panel("MainMenu"));
        Assert.Equal(10000, Panel("LevelMenu"));
        Assert.Contains("Open URL http://example.org", Run("MenuManager ShowPanel LevelMenu", "MenuManager HidePanel MainMenu", "MenuManager OpenGameURL http://example.org"));
        Assert.Equal(0, Panel("LevelMenu"));
        Assert.Equal(10000, Panel("MainMenu"));
        Assert.Equal("star2", Stars(1));
        Assert.Equal("star0", Stars(2));
        Assert.Equal("locked", Stars(3));

        // The chosen mode and level are saved as GAMEMODE and LevelCurrent before the game scene
        // loads.
        Run("MenuManager SetGameMode 2", "MenuManager LoadLevel 2");
        Assert.Equal(2, PlayerPrefs.GetInt("LevelCurrent"));
        Assert.Equal(2, PlayerPrefs.GetInt("GAMEMODE"));
        Assert.NotNull(GameObject.Find("GameManager"));
    }

    /// <summary>
    /// LevelEnded 9 still leaves level 6 locked, with the blocked sprite and its text off. A saved
    /// lvl2 of 7 shows "none", while 3 shows star3 and an unsaved lvl3 shows star0.
    /// </summary>
    [Fact]
    public void LevelButtonsLockPastProgressOrLevelMaxAndShowOnlyValidStars()
    {
        Start(("LevelEnded", 9), ("lvl1", 3), ("lvl2", 7));
        Assert.Equal("star3", Stars(1));
        Assert.Equal("none", Stars(2));
        Assert.Equal("star0", Stars(3));
        Assert.Equal("locked", Stars(6));
        Assert.Equal("blocked", Get<Image>("Level6").sprite.name);
        Assert.False(GameObject.Find("Level6").transform.Find("Text").GetComponent<Text>().enabled);
    }

    [Fact]
    public void LoadLevelIgnoresALockedLevel()
    {
        // Host.Start restarts the scene so that the lowered LevelEnded is read. Neither locked
        // level is loaded, so LevelCurrent is never written.
        Start(("LevelEnded", 9));
        Run("MenuManager LoadLevel 6");
        PlayerPrefs.SetInt("LevelEnded", 1);
        Host.Start();
        Run("MenuManager LoadLevel 3");
        Assert.False(PlayerPrefs.HasKey("LevelCurrent"));
        Assert.NotNull(GameObject.Find("MenuManager"));
    }

    /// <summary>
    /// Previewing shark 1 with 1000 XP hides Shark0 and shows health 70, a hat on HatPlace1, BUY
    /// and a price of 300. Buying leaves 1000-300=700 XP and equips the shark.
    /// </summary>
    [Fact]
    public void ShopPreviewsBuysAndEquipsAShark()
    {
        Start(("XP", 1000));
        Run("Shop SetActive true", "BuyCorn SelectCorn 1", "Main Camera _ChangeShark 1");
        Assert.Null(GameObject.Find("Shark0"));
        Assert.Equal(70, Get<Bar>("SkillHealth").pcur);
        Assert.Equal("HatPlace1", GameObject.Find("Hat1").transform.parent.gameObject.name);
        Assert.Equal("1000", Get<Text>("Money").text);
        Assert.Equal("BUY", Get<Text>("BuyText").text);
        Assert.Equal("300", Get<Text>("PriceText").text);

        Run("Main Camera _Buy");
        Assert.Equal(700, PlayerPrefs.GetInt("XP"));
        Assert.Equal(1, PlayerPrefs.GetInt("idShark"));
        Assert.Equal(1, PlayerPrefs.GetInt("boughtSharks_1"));
        Assert.Equal("SELECTED", Get<Text>("BuyText").text);

        // Leaving the shop while shark 2 is previewed shows the equipped Shark1 instead.
        Run("Main Camera _ChangeShark 1", "Main Camera _ExitShop");
        Assert.NotNull(GameObject.Find("Shark1"));
        Assert.Null(GameObject.Find("Shark2"));
    }

    /// <summary>
    /// From shark 0, -1 wraps to shark 2, which 500 XP cannot buy. Going up twice reaches shark 1
    /// for 300, leaving 200. Shark 0 then reads SELECT, and choosing it costs nothing.
    /// </summary>
    [Fact]
    public void ShopWrapsAroundAndBuysOnlyWhatItCanAfford()
    {
        Start(("XP", 500));
        Run("Main Camera _ChangeShark -1", "Main Camera _Buy");
        Assert.Equal(2, Shop.selectedShark);
        Assert.Equal(500, Shop.money);
        Assert.False(Shop.boughtSharks[2]);
        Assert.Equal("BUY", Shop.btnText.text);

        Run("Main Camera _ChangeShark 1", "Main Camera _ChangeShark 1", "Main Camera _Buy", "Main Camera _ChangeShark -1");
        Assert.Equal("SELECT", Shop.btnText.text);
        Run("Main Camera _Buy");
        Assert.Equal(200, Shop.money);
        Assert.Equal(0, PlayerPrefs.GetInt("idShark"));
        Assert.Equal("SELECTED", Shop.btnText.text);
    }

    /// <summary>
    /// While the reward ad loads, the button is disabled and a loader and RewardAd(Clone) appear.
    /// After it shows, the shop has 500 and both are gone again.
    /// </summary>
    [Fact]
    public void RewardButtonLoadsShowsTheAdAndGivesShopMoney()
    {
        Start();
        Run("Shop SetActive true", "ButtonReward ShowRewardAd");
        Assert.False(Get<Button>("ButtonReward").interactable);
        Assert.NotNull(GameObject.Find("ButtonRewardLoading"));
        Assert.NotNull(GameObject.Find("RewardAd(Clone)"));

        Assert.Contains("HZIncentivizedAd shown", Run("wait 2"));
        Assert.Equal(500, Shop.money);
        Assert.True(Get<Button>("ButtonReward").interactable);
        Assert.Null(GameObject.Find("ButtonRewardLoading"));
        Assert.Null(GameObject.Find("RewardAd(Clone)"));
    }

    /// <summary>
    /// Within 1.5 s both interstitials print, the Crosspromo object is removed, and timeScale and
    /// volume are back at 1. Only the third CountADS shows an ad.
    /// </summary>
    [Fact]
    public void InterstitialsShowOnTheTimerOnceForCrossPromotionAndEveryThirdCount()
    {
        Start();
        string printed = Run("wait 1.5");
        Assert.Contains("HZInterstitialAd shown: default", printed);
        Assert.Contains("HZInterstitialAd shown: crosspromo", printed);
        Assert.Null(GameObject.Find("Crosspromo"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);

        Assert.DoesNotContain("shown", Run("ADSCounter CountADS", "ADSCounter CountADS"));
        Assert.Contains("HZInterstitialAd shown", Run("ADSCounter CountADS"));
    }

    /// <summary>
    /// ButtonPlay sits at x=400 and Logo at local x 0. ButtonExit appears only once Hats is active.
    /// </summary>
    [Fact]
    public void ScreenHelpersSpreadCentreShowAndOpenTheirAddress()
    {
        Start();
        Assert.Equal(400, GameObject.Find("ButtonPlay").transform.position.x, 1);
        Assert.Equal(0, GameObject.Find("Logo").transform.localPosition.x);
        Assert.Null(GameObject.Find("ButtonExit"));
        Run("Hats SetActive true");
        Assert.NotNull(GameObject.Find("ButtonExit"));
        Assert.NotNull(GameObject.Find("ButtonReward"));
        Assert.Contains("youtube.com", Run("ButtonYouTube OpenUrlYouTube"));
    }

    /// <summary>
    /// SetMax(0) is ignored. pcur is held in 0..100 and the indicator's x scale follows it, so 150
    /// gives 100 and scale 1, and -5 gives 0 and scale 0.
    /// </summary>
    [Fact]
    public void BarClampsItsValueAndIgnoresANonPositiveMaximum()
    {
        Start();
        Bar bar = Shop.updateSkills.healthBar;
        bar.SetMax(0);
        bar.SetCurrent(150);
        Assert.Equal(100, bar.pcur);
        Assert.Equal(1, bar.BarIndicator.transform.localScale.x);
        bar.SetCurrent(-5);
        Assert.Equal(0, bar.pcur);
        Assert.Equal(0, bar.BarIndicator.transform.localScale.x);
    }
}
