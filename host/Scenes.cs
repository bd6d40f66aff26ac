// The two scenes, built from the game's classes the way the scene files hold them: plain names,
// sizes and places, and blank sprites in place of art.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Menu and Game run inside Engine.Load while loading is off, so no Awake or OnEnable fires until
/// the whole scene is built. Objects turned off here are then skipped by Wake and by every Update
/// until something activates them.
/// </summary>
public static class Scenes
{
    public static void Menu()
    {
        GameObject canvas = Ui("Canvas", null);
        GameObject mainMenu = Ui("MainMenu", canvas);
        GameObject levelMenu = Ui("LevelMenu", canvas);
        GameObject shopPanel = Ui("Shop", canvas);
        GameObject hatPanel = Ui("Hats", canvas);
        // Shop and Hats start off, so Host.Show lists nothing inside them. Host.Press reaches
        // their children only with SetActive until a panel is opened.
        shopPanel.SetActive(false);
        hatPanel.SetActive(false);

        MenuManager menu = new GameObject("MenuManager").AddComponent<MenuManager>();
        menu.MainMenu = (RectTransform)mainMenu.transform;
        menu.LevelMenu = (RectTransform)levelMenu.transform;
        menu.blocked = Blank("blocked");
        menu.star = new[] { Blank("star0"), Blank("star1"), Blank("star2"), Blank("star3"), Blank("locked") };
        menu.playerInfo.LevelMax = 5;
        // Six level buttons, Level1 to Level6, each a Button with a blank Image child and a Text
        // child showing its number: i = 0 gives Level1 with text 1. Every child is named Image or
        // Text, so Host.Press by those names reaches only the first active one.
        menu.lvlButton = new GameObject[6];
        for (int i = 0; i < menu.lvlButton.Length; i++)
        {
            menu.lvlButton[i] = Ui("Level" + (i + 1), levelMenu, null, Blank("level"));
            menu.lvlButton[i].AddComponent<Button>();
            Ui("Image", menu.lvlButton[i], null, Blank("none"));
            Ui("Text", menu.lvlButton[i], (i + 1).ToString());
        }
        menu.textLoading = Ui("Loading", canvas, "Loading...");
        // The loading text exists but its Text is disabled, so Host.Show leaves it out until a
        // script enables it.
        menu.textLoading.GetComponent<Text>().enabled = false;

        // BuyCorn.SelectCorn looks this controller up with GameObject.Find("Main Camera"), so the
        // object's name has to stay as it is.
        MenuController shop = new GameObject("Main Camera").AddComponent<MenuController>();
        shop.sharks = new GameObject[3];
        shop.placesForHat = new Transform[3];
        // Three shop sharks at local (0, 0, 10), with no collider because the radius is 0. Each
        // has a HatPlace 2 units above it, where BuyCorn parents the chosen hat at local zero.
        for (int i = 0; i < shop.sharks.Length; i++)
        {
            shop.sharks[i] = Model("Shark" + i, null, 0, 0, 10, 0);
            shop.placesForHat[i] = Body("HatPlace" + i, shop.sharks[i], 0, 2, 0, 0).transform;
            shop.placesForHat[i].gameObject.AddComponent<PlaceHat>();
        }
        // These arrays and the skill arrays below hold three entries, one for each shark index.
        // UpdateSkills.LoadPP reads health, energy and food at that index, so shark 1 fills the
        // bars with 70, 60 and 80 out of 100.
        shop.sharkPrice = new[] { 0, 300, 800 };
        shop.boughtSharks = new bool[3];
        // Both hats start off. BuyCorn turns them all off and then shows only the chosen index, so
        // any index of 2 or more shows no hat.
        shop.corns = new[] { Model("Hat0", null, 0, 0, 0, 0), Model("Hat1", null, 0, 0, 0, 0) };
        shop.corns[0].SetActive(false);
        shop.corns[1].SetActive(false);
        shop.moneyText = Ui("Money", shopPanel, "0").GetComponent<Text>();
        GameObject buy = Ui("Buy", shopPanel);
        shop.btnBuy = buy.AddComponent<Button>();
        shop.btnText = Ui("BuyText", buy, "").GetComponent<Text>();
        shop.price = Ui("Price", buy);
        shop.priceText = Ui("PriceText", shop.price, "").GetComponent<Text>();
        shop.updateSkills = new GameObject("Skills").AddComponent<UpdateSkills>();
        shop.updateSkills.health = new[] { 50, 70, 100 };
        shop.updateSkills.energy = new[] { 60, 60, 90 };
        shop.updateSkills.food = new[] { 40, 80, 90 };
        shop.updateSkills.healthBar = NewBar("SkillHealth", shopPanel, 100);
        shop.updateSkills.energyBar = NewBar("SkillEnergy", shopPanel, 100);
        shop.updateSkills.foodBar = NewBar("SkillFood", shopPanel, 100);
        new GameObject("BuyCorn").AddComponent<BuyCorn>();

        new GameObject("GBNHZinit").AddComponent<GBNHZinit>();
        new GameObject("GBNHZshow").AddComponent<GBNHZshow>();
        new GameObject("Crosspromo").AddComponent<GBNHZCrosspromoShow>();
        new GameObject("ADSCounter").AddComponent<ADSCounter>().CountForADS = 3;
        GameObject reward = RewardButton("ButtonReward", canvas, 0);

        GameObject exit = Ui("ButtonExit", canvas);
        exit.AddComponent<Button>();
        ShowHide showHide = new GameObject("ShowHide").AddComponent<ShowHide>();
        showHide.menu = new[] { shopPanel, hatPanel };
        showHide.btn1 = exit;
        showHide.btn2 = reward;

        GameObject play = Ui("ButtonPlay", mainMenu, "PLAY");
        play.transform.position = new Vector3(300, 200, 0);
        GameObject youTube = Ui("ButtonYouTube", mainMenu, "YouTube");
        youTube.AddComponent<ButtonYouTube>();
        youTube.transform.position = new Vector3(-300, 200, 0);
        Resizer resizer = new GameObject("Resizer").AddComponent<Resizer>();
        resizer.btn = new[] { play, youTube };
        GameObject logo = Ui("Logo", mainMenu, null, Blank("logo"));
        logo.AddComponent<CreateOnAwake>();
        logo.transform.localPosition = new Vector3(40, 30, 0);
    }

    /// <summary>
    /// PlayerController.Start counts the BotController objects once, so the two bots built here
    /// make botCount 2. The round is won when counterShark plus counterWhale reaches 2, except in
    /// level 10.
    /// </summary>
    public static void Game()
    {
        // The Player body carries a collider of radius 3 but no Renderer, so Host.Show lists its
        // three SharkModel children instead. The Camera child rides 5 units up and 15 behind.
        GameObject player = Body("Player", null, 0, 0, 0, 3);
        GameObject manager = new GameObject("GameManager");
        // PlayerController finds GameManager with GetComponent, so both must sit on this same
        // object. It moves gm.PL, the Player, not its own object.
        GameManager gm = manager.AddComponent<GameManager>();
        PlayerController pc = manager.AddComponent<PlayerController>();
        ADSforTime ads = manager.AddComponent<ADSforTime>();
        Body("Camera", player, 0, 5, -15, 0);

        GameObject canvas = Ui("Canvas", null);
        gm.screenGame = Ui("ScreenGame", canvas);
        gm.screenPause = Ui("ScreenPause", canvas, "PAUSE");
        gm.screenWin = Ui("ScreenWin", canvas, "YOU WIN");
        gm.screenLose = Ui("ScreenLose", canvas, "YOU LOSE");
        Ui("Image", gm.screenWin, null, Blank("none"));
        gm.star = new[] { Blank("star0"), Blank("star1"), Blank("star2"), Blank("star3") };
        gm.TimerBublesMax = 30;
        gm.BublesPartical = new GameObject("Bubbles");
        gm.PL = player;

        // Awake turns all three models off and shows sharks[idShark] from PlayerPrefs, so the
        // saved index must be 0 to 2.
        pc.sharks = new GameObject[3];
        for (int i = 0; i < pc.sharks.Length; i++)
        {
            pc.sharks[i] = Model("SharkModel" + i, player, 0, 0, 0, 3);
            pc.sharks[i].tag = "playercat";
        }
        // Awake copies each maximum into the current value. NewBar already presets each bar's pmax
        // to 100, matching the maximums that Start passes to SetMax.
        pc.healthMax = pc.energyMax = pc.foodMax = 100;
        pc.biteDamage = 10;
        pc.speed = 10;
        pc.turnSpeed = 90;
        pc.healthBar = NewBar("Health", gm.screenGame, 100);
        pc.energyBar = NewBar("Energy", gm.screenGame, 100);
        pc.foodBar = NewBar("Food", gm.screenGame, 100);
        ads.gameManager = gm;
        ads.timerADSMax = 90;
        ads.DamageTimer = ads.DamageTimerMax = 3;

        Totem totem = gm.screenLose.AddComponent<Totem>();
        totem.textScores = Ui("XP", gm.screenLose, "").GetComponent<Text>();
        totem.textTotemCost = Ui("TotemCost", gm.screenLose, "").GetComponent<Text>();
        RewardButton("ButtonLife", gm.screenLose, 1);
        // The three end screens are built with their children and only then turned off. Because
        // Wake waits until the scene is built, none of their components wake until a screen is
        // activated.
        gm.screenPause.SetActive(false);
        gm.screenWin.SetActive(false);
        gm.screenLose.SetActive(false);

        FadeRed fade = Ui("FadeRed", canvas, null, Blank("red")).AddComponent<FadeRed>();
        // The overlay and FadeRed.color both start as fully transparent red. Host.Show prints
        // images with alpha below 1, so this appears as FadeRed: [red] alpha 0.
        fade.GetComponent<Image>().color = fade.color = new Color(1, 0, 0, 0);
        fade.speed = 0.5f;
        new GameObject("GBNHZshow").AddComponent<GBNHZshow>();
        new GameObject("LANRIDORFlurry").AddComponent<LANRIDORFlurry>();
        foreach (string sound in new[] { "soundScream", "soundEat", "soundPunch", "soundWhale", "soundWin" })
        {
            new GameObject(sound).AddComponent<AudioSource>();
        }

        // With no rotation, a bot's head sits radius units ahead on z: BotShark's at z 18 and
        // BotWhale's at z -7. Both are inside the 23-unit reach PlayerController bites from the
        // origin.
        BotController shark = Bot("BotShark", 0, 15, 100, 3);
        shark.shark = true;
        shark.anim = shark.gameObject.AddComponent<Animation>();
        HealthIndicator health = Body("HealthBar", shark.gameObject, 0, 4, 0, 0).AddComponent<HealthIndicator>();
        health.botc = shark;
        // Ten lit and ten unlit markers share x from -4.5 to 4.5 in steps of 1 (i = 0 gives -4.5,
        // i = 9 gives 4.5), centred 4 units above the bot.
        health.ind = new GameObject[10];
        health.indb = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            health.ind[i] = Body("Lit" + i, health.gameObject, i - 4.5f, 0, 0, 0);
            health.indb[i] = Body("Unlit" + i, health.gameObject, i - 4.5f, 0, 0, 0);
        }
        BotAttack attack = Bot("BotWhale", 0, -12, 150, 5).gameObject.AddComponent<BotAttack>();
        attack.speed = 1;
        // The bullet and border are triggers because Engine.Physics only reports overlaps where at
        // least one collider is a trigger. The player's and bots' colliders are not triggers.
        attack.bullet = Model("Bullet", null, 0, 0, 0, 1);
        attack.bullet.AddComponent<Bullet>();
        attack.bullet.GetComponent<Collider>().isTrigger = true;
        attack.bullet.AsPrefab();
        // The border sits at z 90 with radius 10, so a collider of radius r meets it once its
        // centre comes closer than 10 + r.
        GameObject border = Body("BotBorder", null, 0, 0, 90, 10);
        border.tag = "BotBorder";
        border.GetComponent<Collider>().isTrigger = true;

        // With gravity off, Rigidbody.Step leaves the boat in place unless a script adds force.
        BotBoat boat = Model("Boat", null, 30, 0, 0, 3).AddComponent<BotBoat>();
        boat.GetComponent<Collider>().isTrigger = true;
        boat.gameObject.AddComponent<Rigidbody>().useGravity = false;
        boat.g1 = Model("Passenger1", boat.gameObject, 1, 1, 0, 0);
        boat.g2 = Model("Passenger2", boat.gameObject, -1, 1, 0, 0);
        boat.p = Model("EatEffect", null, 0, 0, 0, 0);
        boat.p.AddComponent<TimeLife>();
        boat.p.AsPrefab();

        // Each node points to the next and the last wraps to the first ((2 + 1) % 3 = 0), giving
        // the loop Node1, Node2, Node3, Node1. The walker starts about 5 units from Node1, its
        // curNode.
        GameObject[] nodes = { Body("Node1", null, -20, 0.6f, 20, 0), Body("Node2", null, -20, 0.6f, 40, 0), Body("Node3", null, -40, 0.6f, 30, 0) };
        for (int i = 0; i < nodes.Length; i++)
        {
            nodes[i].tag = "Node";
            nodes[i].AddComponent<Waypoint>().possibleNodes = nodes[(i + 1) % nodes.Length];
        }
        GameObject walker = Model("Walker", null, -20, 0, 15, 0);
        walker.AddComponent<Animator>();
        AI ai = walker.AddComponent<AI>();
        ai.speed = 2;
        ai.damping = 2;
        ai.curNode = nodes[0];

        CarTrigger car = Body("CarTrigger", null, -30, 0, 0, 4).AddComponent<CarTrigger>();
        car.GetComponent<Collider>().isTrigger = true;
        // The car is a plain model 10 units behind the trigger, with no collider of its own.
        car.car = Model("Car", null, -30, 0, -10, 0);
        car.carm = new[] { Model("CarMarker1", car.gameObject, 2, 0, 0, 0), Model("CarMarker2", car.gameObject, -2, 0, 0, 0) };
    }

    /// <summary>
    /// Gives BotController a visible body with a collider of the given radius, a Head child at
    /// local (0, 0, radius) and a Rigidbody. Gravity is turned off because Rigidbody.Step would
    /// otherwise pull the bot down by 9.81 units per second every second.
    /// </summary>
    static BotController Bot(string name, float x, float z, int health, float radius)
    {
        BotController bot = Model(name, null, x, 0, z, radius).AddComponent<BotController>();
        bot.healthMax = health;
        bot.runSpeed = 2;
        bot.head = Body("Head", bot.gameObject, 0, 0, radius, 0);
        bot.gameObject.AddComponent<Rigidbody>().useGravity = false;
        return bot;
    }

    /// <summary>
    /// RewardAd is the object that GBNHZbtnReward.ShowRewardAd instantiates, handing the copy this
    /// button and rewardType: 0 in the menu, 1 on the lose screen. The Loading child starts off;
    /// ShowRewardAd turns it on and EndLoading turns it off.
    /// </summary>
    static GameObject RewardButton(string name, GameObject parent, int rewardType)
    {
        GameObject button = Ui(name, parent, "FREE REWARD");
        button.AddComponent<Button>();
        GBNHZbtnReward reward = button.AddComponent<GBNHZbtnReward>();
        reward.rewardType = rewardType;
        reward.loading = Ui(name + "Loading", button, "Loading...");
        reward.loading.SetActive(false);
        reward.showReward = new GameObject("RewardAd");
        reward.showReward.AddComponent<GBNHZshowReward>();
        reward.showReward.AsPrefab();
        return button;
    }

    static Bar NewBar(string name, GameObject parent, int max)
    {
        // Builds a Bar with its maximum preset, a green colour, a Fill child holding an Image and
        // a Back child. Host.Show prints it as bar pcur/pmax.
        Bar bar = Ui(name, parent).AddComponent<Bar>();
        bar.pmax = max;
        bar.barColor = new Color(0, 1, 0, 1);
        bar.BarIndicator = Ui(name + "Fill", bar.gameObject);
        bar.BarIndicator.AddComponent<Image>();
        bar.BarBack = Ui(name + "Back", bar.gameObject);
        return bar;
    }

    // A world object; a radius above 0 gives it a collider of that size.
    static GameObject Body(string name, GameObject parent, float x, float y, float z, float radius)
    {
        // SetParent with false keeps local values, so the localPosition below is relative to the
        // parent. A radius of 0, as most models use, adds no collider, so such objects never meet
        // anything in Engine.Physics.
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent == null ? null : parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, z);
        if (radius > 0)
        {
            go.AddComponent<Collider>().radius = radius;
        }
        return go;
    }

    // A world object that is seen.
    static GameObject Model(string name, GameObject parent, float x, float y, float z, float radius)
    {
        GameObject go = Body(name, parent, x, y, z, radius);
        // The Renderer is what makes Host.Show print the object's position.
        go.AddComponent<Renderer>();
        return go;
    }

    static GameObject Ui(string name, GameObject parent, string text = null, Sprite sprite = null)
    {
        GameObject go = new GameObject(name);
        // Host.Argument passes a panel by name only when its transform is a RectTransform, and
        // OnScreen tests the panel's anchoredPosition, so every UI object gets one.
        go.AddComponent<RectTransform>();
        go.transform.SetParent(parent == null ? null : parent.transform, false);
        // A null text adds no Text. An empty string still adds one, which Host.Show prints as
        // empty quotes until a script fills it.
        if (text != null)
        {
            go.AddComponent<Text>().text = text;
        }
        if (sprite != null)
        {
            go.AddComponent<Image>().sprite = sprite;
        }
        return go;
    }

    /// <summary>
    /// The name is all the sprite holds; Host.Show prints it in brackets, as [star0].
    /// </summary>
    static Sprite Blank(string name)
    {
        return new Sprite { name = name };
    }
}
