/*
 * Plays whole rounds of the game through the Play base class. Start seeds saved PlayerPrefs. Run
 * takes commands such as "GameManager Win" (object, method, arguments) or "wait 5" and returns
 * text that the asserts search. Get<T> takes an object's name and returns a component of that
 * object. The tests check state held in statics and in the scene: the game state, Time.timeScale,
 * saved progress, and which objects GameObject.Find still sees as active. Several tests first move
 * the player to z=500 so that what they measure is not mixed with fighting.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : Play
{
    GameManager Game
    {
        get { return Get<GameManager>("GameManager"); }
    }

    /// <summary>
    /// The player controller is read from the same object named GameManager as the game manager
    /// above.
    /// </summary>
    PlayerController Shark
    {
        get { return Get<PlayerController>("GameManager"); }
    }

    // Starts level 1 with this saved progress.
    static void StartLevel(params (string key, int value)[] saved)
    {
        // Saved values go in before the menu loads level 1, so the level starts from that
        // progress.
        Start(saved);
        Run("MenuManager LoadLevel 1");
    }

    static void KillAllBots()
    {
        // Health is only set to zero here, not destroyed, so callers run a short wait for the game
        // to react.
        foreach (BotController bot in Object.FindObjectsOfType<BotController>())
        {
            bot.healthCurrent = 0;
        }
    }

    /// <summary>
    /// After 5 paused seconds Bubbles is still missing, and after 16 more it is found. It appears
    /// although timeScale stays 0.
    /// </summary>
    [Fact]
    public void RoundPausesWinsWithStarsAndOpensTheLevelList()
    {
        StartLevel();
        Assert.Equal(GameManager.GameState.Play, Game.gameState);
        Run("GameManager ChangeState Pause", "wait 5");
        Assert.Equal(0, Time.timeScale);
        Assert.Null(GameObject.Find("Bubbles"));
        Run("wait 16");
        Assert.NotNull(GameObject.Find("Bubbles"));

        Run("GameManager ChangeState Play");
        // A fresh win records 3 stars for level 1, shows star3 on ScreenWin and hides ScreenGame.
        Assert.Contains("Analytics event: User Win", Run("GameManager Win"));
        Assert.Equal(3, PlayerPrefs.GetInt("lvl1"));
        Assert.Equal("star3", GameObject.Find("ScreenWin").transform.Find("Image").GetComponent<Image>().sprite.name);
        Assert.Null(GameObject.Find("ScreenGame"));

        Run("GameManager LoadMenulLevel");
        Assert.Equal(1, PlayerPrefs.GetInt("LevelEnded"));
        // 0 is what Panel gives a shown panel: MenuTests gets 0 right after ShowPanel and 10000
        // after HidePanel.
        Assert.Equal(0, Panel("LevelMenu"));
        Assert.Equal("star3", Stars(1));
        Assert.Equal("star0", Stars(2));
    }

    /// <summary>
    /// The first win shows no ad. The second win, on level 2, shows an interstitial and resets
    /// ADSCOUNT to 0.
    /// </summary>
    [Fact]
    public void EverySecondWinShowsAnAd()
    {
        StartLevel();
        Assert.DoesNotContain("shown", Run("GameManager Win"));
        Run("GameManager LevelNext");
        Assert.Equal(2, PlayerPrefs.GetInt("LevelCurrent"));
        Assert.Contains("HZInterstitialAd shown", Run("GameManager Win"));
        Assert.Equal(0, PlayerPrefs.GetInt("ADSCOUNT"));
    }

    /// <summary>
    /// Saved lvl1 5 and LevelEnded 4 survive a win of level 1 that would record 3 stars and
    /// progress 1, so saving keeps the larger value. LoadMenu opens MainMenu, unlike
    /// LoadMenulLevel.
    /// </summary>
    [Fact]
    public void WinNeverLowersSavedStarsOrProgress()
    {
        StartLevel(("LevelEnded", 4), ("lvl1", 5));
        Run("GameManager Win", "GameManager LoadMenu");
        Assert.Equal(5, PlayerPrefs.GetInt("lvl1"));
        Assert.Equal(4, PlayerPrefs.GetInt("LevelEnded"));
        Assert.Equal(0, Panel("MainMenu"));
    }

    /// <summary>
    /// The unknown name "Dance" prints STATE NOT FOUND and leaves the earlier Pause, with timeScale
    /// 0, in place.
    /// </summary>
    [Fact]
    public void UnknownStateNameChangesNothing()
    {
        StartLevel();
        Run("GameManager ChangeState Pause");
        Assert.Contains("STATE NOT FOUND", Run("GameManager ChangeState Dance"));
        Assert.Equal(GameManager.GameState.Pause, Game.gameState);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void SharkShowsTheEquippedModelSwimsBitesAndLosesAtZeroHealth()
    {
        // idShark 2 shows only SharkModel2.
        StartLevel(("idShark", 2));
        Assert.NotNull(GameObject.Find("SharkModel2"));
        Assert.Null(GameObject.Find("SharkModel0"));

        Run("GameManager SetJoy 0,1", "wait 1", "GameManager SetJoy 0,0", "wait 5");
        // One second of forward stick plus five idle seconds must carry the player to between 9.5
        // and 10.5 on z. A bot hurt on the way is expected.
        Assert.InRange(Player.position.z, 9.5f, 10.5f);
        Assert.Contains(Object.FindObjectsOfType<BotController>(), bot => bot.healthCurrent < bot.healthMax);
        Shark.healthCurrent = 42;
        Run("wait 0.01");
        Assert.Equal(42, Get<Bar>("Health").pcur);

        // Zero health must print Lose within 0.1 s, show ScreenLose and stop time.
        Shark.healthCurrent = 0;
        Assert.Contains("Lose", Run("wait 0.1"));
        Assert.NotNull(GameObject.Find("ScreenLose"));
        Assert.Equal(0, Time.timeScale);
    }

    /// <summary>
    /// Survival loads as level 10. Killing every bot there leaves the state at Play, while the same
    /// on level 1 gives Win.
    /// </summary>
    [Fact]
    public void KillingEveryBotWinsALevelButNotSurvival()
    {
        Start();
        Run("MenuManager LoadSurvival");
        Assert.Equal(10, PlayerPrefs.GetInt("LevelCurrent"));
        KillAllBots();
        Run("wait 0.1");
        Assert.Equal(GameManager.GameState.Play, Game.gameState);

        Run("GameManager LoadMenu", "MenuManager LoadLevel 1");
        KillAllBots();
        Run("wait 0.1");
        Assert.Equal(GameManager.GameState.Win, Game.gameState);
    }

    /// <summary>
    /// 55 health must light indicator 5 but not indicator 6. After 5 seconds the hurt bot has
    /// turned aggressive and bitten the player: health and energy are below 100, soundPunch plays
    /// and ADSforTime.isDamage is set.
    /// </summary>
    [Fact]
    public void HurtBotChasesBitesAndGivesXpWhenKilled()
    {
        Start();
        Run("MenuManager LoadSurvival");
        BotController shark = Get<BotController>("BotShark");
        shark.healthCurrent = 55;
        Run("wait 0.01");
        HealthIndicator indicator = Get<HealthIndicator>("HealthBar");
        Assert.True(indicator.ind[5].activeSelf);
        Assert.False(indicator.ind[6].activeSelf);
        Run("wait 5");
        Assert.True(shark.agressive);
        Assert.True(Shark.healthCurrent < 100);
        Assert.True(Shark.energyCurrent < 100);
        Assert.True(Get<AudioSource>("soundPunch").isPlaying);
        Assert.True(Get<ADSforTime>("GameManager").isDamage);

        KillAllBots();
        Run("wait 0.1");
        // Killing the bots gives 80 XP and counts one shark and one whale. The dead BotShark is
        // gone 25 s later.
        Assert.Equal(80, Game.playerInfo.XP);
        Assert.Equal(1, Shark.counterShark);
        Assert.Equal(1, Shark.counterWhale);
        Run("wait 25");
        Assert.Null(GameObject.Find("BotShark"));
    }

    /// <summary>
    /// Put at z=85, a hurt bot must lose its aggression, sit at y=-10 and turn around. For example,
    /// heading 300 must become 120, since (300+180)%360 is 120.
    /// </summary>
    [Fact]
    public void BorderTurnsABotBackDownAndCalm()
    {
        StartLevel();
        BotController shark = Get<BotController>("BotShark");
        shark.healthCurrent = 50;
        Run("wait 0.1");
        shark.transform.position = new Vector3(0, 0, 85);
        float heading = shark.transform.rotation.eulerAngles.y;
        Run("wait 0.1");
        Assert.False(shark.agressive);
        Assert.Equal(50, shark.healthMax);
        Assert.Equal(-10, shark.transform.position.y, 1);
        Assert.Equal((heading + 180) % 360, shark.transform.rotation.eulerAngles.y, 0);
    }

    /// <summary>
    /// The whale's bullets hit the player within 0.5 s. With the player at z=500, every bullet is
    /// gone after 2.1 s.
    /// </summary>
    [Fact]
    public void WhaleShootsBulletsThatHurtThePlayerOrExpire()
    {
        StartLevel();
        Run("wait 0.5");
        Assert.True(Get<AudioSource>("soundWhale").isPlaying);
        Assert.True(Shark.healthCurrent < 100);

        Player.position = new Vector3(0, 0, 500);
        Run("wait 2.1");
        Assert.Empty(Object.FindObjectsOfType<Bullet>());
    }

    /// <summary>
    /// At x=30 the player eats from the boat: XP 30, health and energy 105, food 110, both boat
    /// counters 2, two TimeLife objects, both sounds playing, and the shark model lifted above y=1.
    /// </summary>
    [Fact]
    public void SharkEatsEachPassengerOnceAndTheBoatSinks()
    {
        StartLevel();
        Player.position = new Vector3(30, 0, 0);
        Run("wait 0.2");
        Assert.Equal(30, Game.playerInfo.XP);
        Assert.Equal(105, Shark.healthCurrent);
        Assert.Equal(105, Shark.energyCurrent);
        Assert.Equal(110, Shark.foodCurrent);
        Assert.Equal(2, Shark.counterBoat);
        Assert.Equal(2, Shark.CounterBOATS);
        Assert.Equal(2, Object.FindObjectsOfType<TimeLife>().Length);
        Assert.True(Get<AudioSource>("soundScream").isPlaying && Get<AudioSource>("soundEat").isPlaying);
        Assert.True(GameObject.Find("SharkModel0").transform.position.y > 1);

        // Leaving and coming back to the boat must not raise counterBoat past 2. The boat sinks
        // below y=0 and is gone 2 s later.
        Player.position = Vector3.zero;
        Run("wait 0.1");
        Player.position = GameObject.Find("Boat").transform.position;
        Run("wait 0.1");
        Assert.Equal(2, Shark.counterBoat);
        Assert.True(GameObject.Find("Boat").transform.position.y < 0);
        Run("wait 2");
        Assert.Null(GameObject.Find("Boat"));
    }

    /// <summary>
    /// The walker plays FemaleWalk, starts from Node1 and reaches Node2 within 8 seconds.
    /// </summary>
    [Fact]
    public void WalkerPlaysItsAnimationAndWalksFromNodeToNode()
    {
        StartLevel();
        AI walker = Get<AI>("Walker");
        Assert.Equal("FemaleWalk", Get<Animator>("Walker").playing);
        Assert.Equal("Node1", walker.FindStartNode().name);
        Run("wait 8");
        Assert.Equal("Node2", walker.curNode.name);
    }

    /// <summary>
    /// CarMarker1 starts hidden. The first entry at x=-30 puts the car at z=-9. Leaving and
    /// entering again puts it at z=-7, so each entry moves it 2 further.
    /// </summary>
    [Fact]
    public void PlayerArmsTheCarTriggerAndEveryEntryMovesTheCar()
    {
        StartLevel();
        Transform car = GameObject.Find("Car").transform;
        Assert.False(Get<Renderer>("CarMarker1").enabled);
        Player.position = new Vector3(-30, 0, 0);
        Run("wait 0.1");
        Assert.Equal(-9, car.position.z, 1);
        Player.position = Vector3.zero;
        Run("wait 0.1");
        Player.position = new Vector3(-30, 0, 0);
        Run("wait 0.1");
        Assert.Equal(-7, car.position.z, 1);
    }

    /// <summary>
    /// StartFade gives an alpha between 0.4 and 0.5. The alpha holds through a paused second and
    /// reaches 0 after a playing second.
    /// </summary>
    [Fact]
    public void RedFlashFadesOutOnlyWhilePlaying()
    {
        StartLevel();
        Player.position = new Vector3(0, 0, 500);
        Image fade = Get<Image>("FadeRed");
        Run("FadeRed StartFade");
        Assert.InRange(fade.color.a, 0.4f, 0.5f);
        Run("GameManager ChangeState Pause", "wait 1");
        Assert.InRange(fade.color.a, 0.4f, 0.5f);
        Run("GameManager ChangeState Play", "wait 1");
        Assert.Equal(0, fade.color.a);
    }

    /// <summary>
    /// With 0 XP the lose screen shows XP "0" and a cost of "500", and StartNewLife leaves the
    /// state at Lose. After the rewarded ad gives 500 XP, StartNewLife spends it (500-500=0),
    /// restores health to 100 and puts the player back at z=500 although it was moved to the
    /// origin.
    /// </summary>
    [Fact]
    public void TotemGivesANewLifeForXpOnlyAfterARewardedAd()
    {
        StartLevel();
        Player.position = new Vector3(0, 0, 500);
        Shark.healthCurrent = 0;
        Run("wait 0.1", "ScreenLose StartNewLife");
        Assert.Equal("0", Get<Text>("XP").text);
        Assert.Equal("500", Get<Text>("TotemCost").text);
        Assert.Equal(GameManager.GameState.Lose, Game.gameState);

        Run("ButtonLife ShowRewardAd", "wait 2");
        Assert.Equal(500, Game.playerInfo.XP);
        Player.position = Vector3.zero;
        Run("ScreenLose StartNewLife");
        Assert.Equal(0, Game.playerInfo.XP);
        Assert.Equal(100, Shark.healthCurrent);
        Assert.Equal(500, Player.position.z);
        Assert.Equal(GameManager.GameState.Play, Game.gameState);
        Assert.NotNull(GameObject.Find("ScreenGame"));
    }

    /// <summary>
    /// Left alone, timerADS 0.5 would fire after 0.5 s. With isDamage set and DamageTimer 1, no ad
    /// shows in 0.8 s, but one shows by 1.2 s.
    /// </summary>
    [Fact]
    public void AdTimerIsHeldBackWhileThePlayerIsBitten()
    {
        StartLevel();
        Player.position = new Vector3(0, 0, 500);
        Run("wait 1.5");
        ADSforTime ads = Get<ADSforTime>("GameManager");
        ads.timerADS = 0.5f;
        ads.isDamage = true;
        ads.DamageTimer = 1;
        Assert.DoesNotContain("shown", Run("wait 0.8"));
        Assert.Contains("HZInterstitialAd shown", Run("wait 0.4"));
    }

    /// <summary>
    /// With no display listener, Show leaves GBNHZshow.t between -1.2 and 0 after 2 s. Half a
    /// second later t is back between 119 and 120.
    /// </summary>
    [Fact]
    public void InterstitialTimerGivesUpWhenNoAdCanBeHad()
    {
        StartLevel();
        GBNHZshow show = Get<GBNHZshow>("GBNHZshow");
        Heyzap.HZInterstitialAd.SetDisplayListener(null);
        Heyzap.HZInterstitialAd.Show();
        Run("wait 2");
        Assert.InRange(show.t, -1.2f, 0);
        Run("wait 0.5");
        Assert.InRange(show.t, 119, 120);
    }
}
