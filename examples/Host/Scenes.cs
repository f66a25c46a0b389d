// The game's three scenes, built from the project's own classes as the scene files would build
// them: named and tagged objects, their components and the inspector's values. Art is blank.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register gives the engine one builder per scene name, plus one action for assets that the scenes
/// share. Each builder creates objects, adds components and fills their fields through the small
/// helpers below.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene("loading", Loading);
        Engine.AddScene("controls2", Controls2);
        Engine.AddScene("titleMenu", TitleMenu);
        // The GoldCoin prefab and eight turtle materials are added under resource paths such as
        // "Prefabs/GoldCoin" and "Materials/red turtle".
        Engine.Build(() =>
        {
            var goldCoin = Obj("GoldCoin");
            Add<CoinCollect>(goldCoin, c => c.collectPart = Prefab("coinEffect"));
            Add<Rotater>(goldCoin);
            Engine.AddResource("Prefabs/GoldCoin", Engine.Asset(goldCoin));
            foreach (var turtle in new[] { "green", "red", "peppermint", "lava", "girly candy", "ice", "skeleton", "pink" })
                Engine.AddResource("Materials/" + turtle + " turtle", new Material { name = turtle + " turtle" });
        });
    }

    /// <summary>
    /// New objects carry the "Untagged" tag unless another is given, and they are attached to a
    /// parent's transform only when a parent is passed.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var go = new GameObject(name) { tag = tag, active = active };
        if (parent != null)
            go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// Built like any other object, then handed to Engine.Asset; the fields receive whatever Asset
    /// returns.
    /// </summary>
    static GameObject Prefab(string name, string tag = "Untagged", bool active = true) => Engine.Asset(Obj(name, null, tag, active));

    /// <summary>
    /// The set action runs right after AddComponent and before the component is returned, so the
    /// field values are in place before the builder's next line runs.
    /// </summary>
    static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        var component = go.AddComponent<T>();
        set?.Invoke(component);
        return component;
    }

    /// <summary>
    /// Adds one iTweenEvent per name, which is how iTweenEvent.GetEvent finds them later.
    /// FaderController asks the fader for "fadeOut", and MoveButtonsController asks each of its
    /// buttons for "moveDown".
    /// </summary>
    static GameObject Tweened(string name, params string[] tweens)
    {
        var go = Obj(name);
        foreach (var tween in tweens)
            Add<iTweenEvent>(go, e => e.tweenName = tween);
        return go;
    }

    static Text Label(string name) => Add<Text>(Obj(name));
    static Button Btn(string name, bool active = true) => Add<Button>(Obj(name, null, "Untagged", active));
    static Image Img(string name, bool active = true) => Add<Image>(Obj(name, null, "Untagged", active));
    static AudioSource Sound(string name) => Add<AudioSource>(Obj(name));
    static ParticleSystem Particles(string name) => Add<ParticleSystem>(Obj(name));
    static GameObject Lit(string name) => Add<Light>(Obj(name)).gameObject;
    /// <summary>
    /// The GUITexture's pixel inset starts 10 pixels in along x and spans 100 by 100.
    /// </summary>
    static GameObject Inset(string name) => Add<GUITexture>(Obj(name), g => g.pixelInset = new Rect(10, 0, 100, 100)).gameObject;
    /// <summary>
    /// Numbering starts at 1: Textures("daySky", 2) gives textures named daySky1 and daySky2.
    /// </summary>
    static Texture[] Textures(string name, int count) => Enumerable.Range(1, count).Select(i => new Texture { name = name + i }).ToArray<Texture>();
    /// <summary>
    /// make is called with the indices 0 to count - 1 and builds each object itself, names
    /// included.
    /// </summary>
    static GameObject[] Objs(string name, int count, Func<int, GameObject> make) => Enumerable.Range(0, count).Select(make).ToArray();

    static void Loading()
    {
        Add<loadingScene>(Obj("loading"));
        var music = Obj("menuMusic2");
        Add<menuMusic2>(music, m => m.music = Add<AudioSource>(music));
        Add<ads>(Obj("_microManager"));
        // jukeBox keeps itself across loads, so it lives in the scene that loads once.
        var jukeBoxObject = Obj("jukeBox");
        // song1 to song8 become children of jukeBox, and only song1 (index 0) starts active.
        var songs = Objs("song", 8, i => Obj("song" + (i + 1), jukeBoxObject, active: i == 0));
        Add<jukeBox>(jukeBoxObject, j =>
        {
            j.song1 = songs[0]; j.song2 = songs[1]; j.song3 = songs[2]; j.song4 = songs[3];
            j.song5 = songs[4]; j.song6 = songs[5]; j.song7 = songs[6]; j.song8 = songs[7];
        });
    }

    static void TitleMenu()
    {
        Add<StartScene>(Obj("title"), s =>
        {
            s.fader = Tweened("fader", "fadeOut");
            // loadingText and exitMenu start inactive, and the fader above carries the "fadeOut"
            // tween event.
            s.loadingText = Obj("loadingText", active: false);
            s.startButton = Obj("startButton");
            s.exitMenu = Obj("exitMenu", active: false);
        });
        Add<Minibuttons>(Obj("miniButtons"));
        var music = Obj("menuMusic");
        // The music field points at an AudioSource on the same object.
        Add<menuMusic>(music, m => m.music = Add<AudioSource>(music));
    }

    static void Controls2()
    {
        // poof is one prefab shared by the ninja star, the crate, both spikeys, the snowball and
        // the turret.
        var poof = Prefab("poof");
        var swordSlash = Prefab("swordSlash", "sword");
        var star = Prefab("ninjaStar");
        Add<ninjaStar>(star, s => s.particlePoof = poof);
        // This prefab gets bulletBaddie here and its Rigidbody later from the turret's set action.
        // The spawner reads that Rigidbody with GetComponent, so the turret has to be added before
        // the spawner for the spawner to find it.
        var bulletPrefab = Prefab("bulletShot");
        Add<bulletBaddie>(bulletPrefab);
        // Builds twelve hat prefabs, hat0 to hat11, each tagged "hat", placed at (0, 1.5, 0.5) at
        // half scale, with a model child raised 0.25 in local space.
        var hatPrefabs = Objs("hat", 12, i =>
        {
            var hat = Obj("hat" + i, tag: "hat");
            hat.transform.position = new Vector3(0, 1.5f, 0.5f);
            hat.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            Add<Renderer>(Obj("hatModel" + i, hat)).transform.localPosition = new Vector3(0, 0.25f, 0);
            return Engine.Asset(hat);
        });

        // The player, its turtles and its attack parts.
        var dude = Obj("dude", tag: "Player");
        // This one CharacterController serves the turtles, the monster, the camera script, coptor
        // and the scroller.
        var character = Add<CharacterController>(dude);
        var turtleHolder = Tweened("turtleHolder", "spin");
        turtleHolder.transform.parent = dude.transform;
        // Ten turtles sit under the spinning turtleHolder with only turtle0 active, each with a
        // head child. The same two arrays become the shop's TurtlesInPlayArray and
        // TurtleHeadsPlay.
        var playTurtles = Objs("turtle", 10, i => Obj("turtle" + i, turtleHolder, active: i == 0));
        var playHeads = playTurtles.Select(t => Obj(t.name + "Head", t)).ToArray();
        foreach (var turtle in playTurtles)
            Add<turtleAnimator>(turtle, a =>
            {
                // Each turtle gets its own Animation and a mesh child, and takeDamage is set on
                // every one.
                a.animationTarget = Add<Animation>(turtle);
                a.charMesh = Add<Renderer>(Obj(turtle.name + "Mesh", turtle)).gameObject;
                a.character = character;
                a.takeDamage = true;
            });
        var monster = Obj("monster", dude);
        Add<MonsterFace>(monster, m =>
        {
            m.animationTarget = Add<Animation>(monster);
            m.charMesh = Add<Renderer>(Obj("monsterMesh", monster)).gameObject;
            m.character = character;
        });
        var sprite = Add<PackedSprite>(Obj("sprite", dude));
        // The head and foot breakers both target dude; one has head set and the other has foot
        // set.
        Add<headbreak>(Obj("head", dude), h => { h.head = true; h.target = dude; });
        Add<headbreak>(Obj("foot", dude), h => { h.foot = true; h.target = dude; });

        var mainCamera = Obj("Main Camera");
        mainCamera.transform.position = new Vector3(0, 1, -10);
        // This Camera component is also the shop's MainCam.
        var camera = Add<Camera>(mainCamera);
        Add<cameraWithYoffset>(mainCamera, c =>
        {
            c.target = dude.transform;
            // target2 is a bare object at the origin.
            c.target2 = Obj("target2").transform;
            c.character = character;
        });
        var lakituObject = Obj("lakitu");
        // lakitu starts 20 units up. scoreKeeper, the flag and the restart trigger all hold this
        // same object, and its animation target is a PackedSprite on itself.
        lakituObject.transform.position = new Vector3(0, 20, 0);
        Add<lakitu>(lakituObject, l =>
        {
            l.bombPrefab = Prefab("bomb");
            l.animationTarget = Add<PackedSprite>(lakituObject);
        });

        // The HUD, the menus and their buttons.
        var mainCanvas = Obj("mainCanvas", tag: "mainCanvas");
        var canvas = Add<Canvas>(mainCanvas);
        // coinsText is shared by the ads and timer controllers, by scoreKeeper and by the shop's
        // MainCoinLabel.
        var coinsText = Label("coinsText");
        // gameOver starts inactive and is shared by DeathController, ezButtonsInGame and
        // pauseMenu. DeathController.PerformDeathSequence turns it and retryButton on.
        var gameOver = Obj("gameOver", active: false);
        var retryButton = Btn("retryButton");
        // freeCoinsButton carries "moveDown" for MoveButtonsController, and it gets a Button later
        // from TimerController's set action.
        var freeCoinsButton = Tweened("freeCoinsButton", "moveDown");
        Add<DeathController>(mainCanvas, d => { d.GameOver = gameOver; d.RetryButton = retryButton; });
        // Both buttons in this array carry the "moveDown" event that AnimateButtonsDown plays on
        // each.
        Add<MoveButtonsController>(mainCanvas, m => m.Buttons = new[] { freeCoinsButton, Tweened("shareButton", "moveDown") });
        Add<PauseController>(mainCanvas, p => { p.ExitButton = Btn("exitButton"); p.RetryButton = retryButton; });
        // This scene's fader also carries "fadeOut", which FaderController.PlayGameOver plays; the
        // same controller is handed to AdsController.
        var fader = Tweened("fader", "fadeOut");
        var faderController = Add<FaderController>(fader);
        var characterMenu = Obj("characterMenu");
        // The pause panel, the resume button and the pause menu's other buttons all start
        // inactive.
        var pausePanel = Obj("pausePanel", active: false);
        var resumeButton = Obj("resumeButton", active: false);
        var joystick = Obj("joystick");
        joystick.transform.position = new Vector3(0.1f, 0.1f, 0);
        Add<joyStickSet>(joystick);
        // Tagged "buttonScripts", and given to scoreKeeper as PauseScript.
        var buttonScripts = Obj("buttonScripts", tag: "buttonScripts");
        Add<ezButtonsInGame>(buttonScripts, e =>
        {
            e.fader = fader;
            e.pauseMenu = pausePanel;
            e.gameOver = gameOver;
            e.resumeButton = resumeButton;
        });
        Add<pauseMenu>(Obj("pauseMenu"), p =>
        {
            p.pauseMenuHud = pausePanel;
            p.pauseResume = resumeButton;
            p.pauseRestart = Obj("restartButton", active: false);
            p.pauseExitMain = Obj("exitMainButton", active: false);
            p.pauseExitWorld = Obj("exitWorldButton", active: false);
            p.gameOver = gameOver;
            p.retryCheckPointGUI = Obj("retryCheckPoint", active: false);
            p.removeJoystick = joystick;
        });
        // Tagged "AC"; its reward button starts inactive.
        Add<AdsController>(Obj("adsController", tag: "AC"), a =>
        {
            a.RewardButton = Btn("rewardButton", false);
            a.CoinText = coinsText;
            a.FaderCtrl = faderController;
        });
        Add<TimerController>(Obj("timer"), t =>
        {
            t.FreeCoinsButton = Add<Button>(freeCoinsButton);
            t.FreeCoinsButtonText = Label("freeCoinsText");
            t.CoinText = coinsText;
            // The free-coins image starts inactive.
            t.FreeCoinsUI = Img("freeCoinsUI", false);
        });
        Add<ShareWrapper>(Obj("share"), s => s.shareImage = new Texture2D(8, 8) { name = "shareImage" });

        // Music.
        var lobbyMusic = Obj("music_lobby");
        Add<manageMusic>(lobbyMusic);
        // Play is called on the lobby music while the scene is built; the gameplay source below is
        // not played.
        Add<AudioSource>(lobbyMusic).Play();
        var gamePlayMusic = Obj("music_gamePlay");
        Add<manageMusic>(gamePlayMusic);
        Add<AudioSource>(gamePlayMusic);
        var gameMusicObject = Obj("gameMusic");
        Add<gameMusic>(gameMusicObject, g => g.music = Add<AudioSource>(gameMusicObject));

        Add<PlatformController>(dude, p =>
        {
            p.jumpSound = Sound("jumpSound");
            p.cameraMain = mainCamera;
            p.monster = monster;
            p.turtleHolder = turtleHolder;
            p.spinParts = Particles("spinParticles");
            p.CharacterMenu = characterMenu;
            // howFast copies whatever setSpeed holds just after AddComponent.
            p.howFast = p.setSpeed;
            p.keyboardEnabled = true;
            p.doubleJump = true;
        });
        Add<scoreKeeper>(dude, k =>
        {
            k.takeDamage = true;
            k.explosion = Prefab("explosion");
            k.deathParticle = Prefab("deathParticle");
            k.collectSound = Sound("collectSound");
            k.diedSound = Sound("diedSound");
            k.deathMusic = Sound("deathMusic");
            k.takeDamageSound = Sound("takeDamageSound");
            k.breakSound = Sound("breakSound");
            k.scoreGUI = Label("scoreText");
            k.highScoreGUI = Label("highScoreText");
            k.cam = mainCamera;
            k.badguy = lakituObject;
            k.multiGUI = Label("multiText");
            k.multiObject = Obj("multiObject");
            k.multiScoreObject = Obj("multiScore");
            k.highScoreObject = Obj("newHighScore");
            // These are the play and shop buttons, each with a "moveOut" tween event.
            k.touchStart = new[] { Tweened("playButton", "moveOut"), Tweened("shopButton", "moveOut") };
            k.pauseButton = Obj("pauseButton");
            k.coinsUiText = coinsText;
            k.characterMenu = characterMenu;
            k.PauseScript = buttonScripts;
        });
        Add<coptor>(dude, c =>
        {
            c.character = character;
            c.sprite1 = sprite;
            // These calls add a Rigidbody to the sword-slash and ninja-star prefabs, so coptor's
            // projectiles are those prefabs' bodies.
            c.projectile = Add<Rigidbody>(swordSlash);
            c.projectile2 = Add<Rigidbody>(star);
            c.woosh = Sound("woosh");
            c.swooosher = Particles("slashParticles");
        });

        // The level: platforms, pick-ups, baddies and triggers.
        var loader = Add<Loader>(Obj("loader"), l =>
        {
            // Both platform prefabs start inactive.
            l.platforms = new[] { Prefab("platform", active: false) };
            l.platformsFlag = new[] { Prefab("flagPlatform", active: false) };
        });
        Add<loaderTrigger>(Obj("loaderTrigger"), t => t.loadScript = loader);
        // Both triggers use the same Loader; only this one has flagStyle set.
        Add<loaderTrigger>(Obj("flagLoaderTrigger"), t => { t.loadScript = loader; t.flagStyle = true; });
        Add<flagTrigger>(Obj("flag"), f => f.lakitu = lakituObject);
        Add<triggerPresent>(Obj("present"));
        Add<crateBreak>(Obj("crate"), c => c.poof = poof);
        // This scene object is separate from the swordSlash prefab but has the same name and the
        // same "sword" tag.
        Obj("swordSlash", tag: "sword");
        var coin = Obj("coin");
        Add<CoinCollect>(coin, c => c.collectPart = Prefab("coinEffect"));
        Add<Rotater>(coin);
        var popUp = Tweened("popUpGround", "up", "wiggle");
        // popUpGround's mainObject is its own object, which carries the "up" and "wiggle" tweens.
        Add<popUpGround>(popUp, p => p.mainObject = popUp);
        Add<bulletBaddie>(Obj("bullet"));
        foreach (var name in new[] { "spikey", "spikey2" })
            Add<triggerZombie>(Obj(name, tag: "spikeys"), z => z.poof = poof);
        // The baddie starts inactive with an "in" tween, and baddieTrigger holds a reference to
        // it.
        var baddie = Obj("baddie", tag: "baddie", active: false);
        Add<iTweenEvent>(baddie, e => e.tweenName = "in");
        Add<itweenCall>(baddie);
        Add<activateBaddie>(Obj("baddieTrigger"), a => a.baddie = baddie);
        // The cloud's standOn is a separate cloudTop object.
        Add<trigerCloud>(Obj("cloud"), c => c.standOn = Obj("cloudTop"));
        Add<triggerDeath>(Obj("deathZone"));
        Add<startTrigger>(Obj("startTrigger"));
        Add<retartTrigger>(Obj("restartTrigger"), r => r.lakitu = lakituObject);
        Obj("breakBlock", tag: "breakBlock");
        Add<snowball>(Obj("snowball"), s => s.particlePoof = poof);
        Add<ninjaStar>(Obj("star"));
        Add<projectileTurret>(Obj("turret"), t =>
        {
            t.projectile = Add<Rigidbody>(bulletPrefab);
            t.bulletSound = Sound("bulletSound");
            t.poof = poof;
        });
        Add<projectileSpawner>(Obj("spawner"), s => s.projectile = bulletPrefab.GetComponent<Rigidbody>());
        Add<destroy>(Obj("effect"));
        Add<doNotDestroy>(Obj("doNotDestroy"));
        Add<colorTrigger>(Obj("colorTrigger"));
        Add<levelControl>(Obj("levelControl"));
        Add<firelIght>(Lit("fireLight"));
        var callback = Obj("callback");
        Add<AudioSource>(callback);
        Add<Renderer>(callback);
        Add<CallbackExample>(callback);
        // Places five markers at height 30, spread along x from 50 to 250 in steps of 50.
        foreach (var (name, x) in new[] { ("followWhat1", 50), ("followWhat2", 100), ("followWhat3", 150), ("key-1", 200), ("Boss", 250) })
            Obj(name).transform.position = new Vector3(x, 30, 0);
        var scroller = Obj("scroller");
        Add<Renderer>(scroller);
        Add<UVScrollerAnimation2>(scroller, u => { u.target = dude.transform; u.character = character; });

        // The character and hat shop. Built before the themes and lights, so that their Start, which
        // applies the saved theme and its game light, comes after the shop's, which ends on the UI light.
        Add<CharacterSelect>(Obj("shop"), s =>
        {
            // Ten shop turtles with only topTurtle0 active, and a head child on each.
            s.TopTurtleArray = Objs("topTurtle", 10, i => Obj("topTurtle" + i, active: i == 0));
            s.TurtleHeadsShop = s.TopTurtleArray.Select(t => Obj(t.name + "Head", t)).ToArray();
            s.TurtlesOnButtonsArray = Objs("buttonTurtle", 10, i =>
            {
                var button = Obj("buttonTurtle" + i);
                Add<Renderer>(Obj("buttonTurtleMesh" + i, button));
                return button;
            });
            s.TurtlesInPlayArray = playTurtles;
            s.TurtleHeadsPlay = playHeads;
            // Twelve hat buttons are tagged "hat" like the twelve hat prefabs, so index i in Hats
            // and in HatPrefabs carries the same hat number.
            s.Hats = Objs("hatButton", 12, i =>
            {
                var button = Obj("hatButton" + i, tag: "hat");
                Add<Renderer>(Obj("hatButtonMesh" + i, button));
                return button;
            });
            s.HatPrefabs = hatPrefabs;
            s.HatPoint = Obj("hatPoint");
            s.ScrollView = Obj("scrollView");
            s.ScrollingCanvas = Add<Canvas>(Obj("scrollingCanvas"));
            s.MainCanvas = canvas;
            s.AuxCanvas = Add<Canvas>(Obj("auxCanvas"));
            // The not-enough-coins pop-up starts inactive, and the purchase pop-up starts active.
            s.NotEnoughCoinsPopUp = Img("notEnoughCoinsPopUp", false);
            s.PurchasePopUp = Img("purchasePopUp");
            s.LockedButton = Btn("lockedButton");
            s.PlayCharacterButton = Btn("playCharacterButton");
            s.PurchaseButton = Btn("purchaseButton");
            s.CloseButton = Btn("closeButton");
            s.CheckButton = Btn("checkButton");
            s.CoinIcon = Img("coinIcon");
            s.PriceTag = Img("priceTag");
            s.PriceTagText = Label("priceTagText");
            s.PurchaseText = Label("purchaseText");
            s.CoinLabel = Label("coinLabel");
            s.MainCoinLabel = coinsText;
            s.MainCam = camera;
            s.MenuCam = Add<Camera>(Obj("menuCamera"));
        });

        // Themes and lights.
        var themeControl = Add<ThemeControl>(Obj("themeControl", tag: "themeControl"), t =>
        {
            t.items_day = Obj("itemsDay");
            t.items_night = Obj("itemsNight");
            t.items_Candy = Obj("itemsCandy");
            t.items_Dungeon = Obj("itemsDungeon");
            t.badguyLight = Lit("badguyLight");
        });
        Add<lightController>(Obj("lights", tag: "lightController"), l =>
        {
            l.characterLight = Lit("characterLight");
            l.light1 = Lit("light1"); l.light2 = Lit("light2"); l.light3 = Lit("light3"); l.light4 = Lit("light4");
        });
        // The sky is tagged "themed" and gets two textures for each of four sets: day, night,
        // candy and dungeon.
        var sky = Obj("sky", tag: "themed");
        Add<Renderer>(sky);
        Add<SkyLoader>(sky, s =>
        {
            s.skies = Textures("daySky", 2); s.skies2 = Textures("nightSky", 2);
            s.skies3 = Textures("candySky", 2); s.skies4 = Textures("dungeonSky", 2);
            s.isGround = false;
        });
        var ground = Obj("ground", tag: "themed");
        // The ground renderer holds two materials, "side" then "top", and materalThemeSwap gets
        // four side textures and four top textures.
        Add<Renderer>(ground).materials = new[] { new Material { name = "side" }, new Material { name = "top" } };
        Add<materalThemeSwap>(ground, m =>
        {
            var sides = Textures("side", 4);
            var tops = Textures("top", 4);
            (m.side1, m.side2, m.side3, m.side4) = (sides[0], sides[1], sides[2], sides[3]);
            (m.top1, m.top2, m.top3, m.top4) = (tops[0], tops[1], tops[2], tops[3]);
        });
        Obj("strings1", tag: "strings");
        Obj("strings2", tag: "strings");
        Add<TurtleShell>(Obj("turtleShell"), t =>
        {
            // Eight shells with only shell0 active; the shell script also gets the ThemeControl
            // built above.
            t.TurtleArray = Objs("shell", 8, i => Obj("shell" + i, active: i == 0));
            t.themeController = themeControl;
        });
        var background = Obj("background");
        // bg1 to bg5 are children of background, and all of them start inactive.
        var backgrounds = Objs("bg", 5, i => Obj("bg" + (i + 1), background, active: false));
        Add<BGloader>(background, b => (b.bg1, b.bg2, b.bg3, b.bg4, b.bg5) = (backgrounds[0], backgrounds[1], backgrounds[2], backgrounds[3], backgrounds[4]));

        // Screen layout.
        Add<buttonresize>(Inset("resizeButton"));
        Add<buttonResizeLeft>(Inset("resizeLeft"));
        // Uses the same inset as the other two buttons, but this one is flagged as the jump
        // button.
        Add<buttonResizeRight>(Inset("jumpButton"), b => b.jumpbutton = true);
    }
}
