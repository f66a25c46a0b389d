/*
 * Plays the controls2 level and checks its world systems from outside: theme switching and saving,
 * sharing through an Android intent, screen-width dependent layout of the touch controls, attacks
 * and projectiles, level triggers, level loading, effects, camera targets and the ad counter. Each
 * test starts its own session, sends click, enter, exit, key, load and frames commands, and reads
 * back components, saved preferences, clone counts and printed lines. Many frame counts are picked
 * to land just before and just after a timed event, so changing a delay or a lifetime means
 * updating both sides of those checks.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class WorldTests
{
    /// <summary>
    /// Name of the main texture on the given material slot; slot 1 holds the ground's top texture.
    /// </summary>
    static string Texture(string name, int slot = 0) => Play.Get<Renderer>(name).materials[slot].mainTexture.name;

    /// <summary>
    /// Returns the pixel inset as its formatted rectangle string so layouts compare as exact text.
    /// </summary>
    static string Inset(string name) => Play.Get<GUITexture>(name).pixelInset.ToString();

    /// <summary>
    /// Asserts that among names only the one equal to on is active; passing a name outside the
    /// list, such as none, asserts that all are inactive.
    /// </summary>
    static void OnlyActive(string on, params string[] names)
    {
        foreach (var name in names)
            Assert.Equal(name == on, Active(name));
    }

    [Fact]
    public void Themes_switch_items_sky_ground_and_lights_and_are_saved()
    {
        var play = Level();
        string[] items = { "itemsDay", "itemsNight", "itemsCandy", "itemsDungeon" }, lights = { "light1", "light2", "light3", "light4", "characterLight" };
        string[] setters = { "setDay", "setNight", "setCandy", "setDungeon" }, skies = { "daySky", "nightSky", "candySky", "dungeonSky" };
        // Themes are visited as 1, 2, 3, 0 so each switch leaves a different theme and the last
        // restores 0. Each must be saved, show only its item set and light, light the baddie light
        // only at night, and use textures numbered theme plus 1, e.g. theme 2 uses side3 and top3.
        foreach (int theme in new[] { 1, 2, 3, 0 })
        {
            play.Do("click themeControl ThemeControl." + setters[theme] + "\nframes 1");
            Assert.Equal(theme, PlayerPrefs.GetInt("theme"));
            OnlyActive(items[theme], items);
            OnlyActive(lights[theme], lights);
            Assert.Equal(theme == 1, Active("badguyLight"));
            Assert.StartsWith(skies[theme], Texture("sky"));
            Assert.Equal("side" + (theme + 1), Texture("ground"));
            Assert.Equal("top" + (theme + 1), Texture("ground", 1));
            // strings1 exists only under themes 1 and 2.
            Assert.Equal(theme != 3 && theme != 0, Play.Obj("strings1") != null);
        }
        for (int i = 0; i < 10; i++)
        {
            // Starting from candy each time, randomTheme must land on a theme no later than NIGHT
            // in the enum and light only that theme's light.
            play.Do("click themeControl ThemeControl.setCandy\nclick themeControl ThemeControl.randomTheme");
            var drawn = Play.Get<ThemeControl>("themeControl").currTheme;
            Assert.True(drawn <= ThemeControl.themesEnum.NIGHT);
            OnlyActive(lights[(int)drawn], lights);
        }
        play.Do("click themeControl ThemeControl.UILight");
        OnlyActive("characterLight", lights);
        // Swapping to shell 3 saves theme 1 and shows only shell3 of the eight shells.
        play.Do("click turtleShell TurtleShell.SwapShell 3");
        Assert.Equal(1, PlayerPrefs.GetInt("theme"));
        OnlyActive("shell3", Enumerable.Range(0, 8).Select(i => "shell" + i).ToArray());

        // Theme 3 is applied at load, but after one frame the selected turtle 2, unlocked by
        // PinkTurtle=1, resets the theme to 1 with its night items and light; the saved background
        // 3 leaves only bg3 active.
        play = new Play(new[] { "theme=3", "SelectedTurtle=2", "PinkTurtle=1", "background=3" }, new[] { "--scene", "controls2" });
        Assert.Equal("side4", Texture("ground"));
        Assert.StartsWith("dungeonSky", Texture("sky"));
        play.Do("frames 1");
        Assert.Equal(1, PlayerPrefs.GetInt("theme"));
        Assert.True(Active("itemsNight"));
        OnlyActive("light2", lights);
        OnlyActive("bg3", "bg1", "bg2", "bg3", "bg4", "bg5");
        // A fresh level with no saved background shows none of the five backgrounds.
        Level();
        OnlyActive("none", "bg1", "bg2", "bg3", "bg4", "bg5");
    }

    [Fact]
    public void Share_sends_text_and_a_png_through_an_android_intent()
    {
        // The text share prints the send action and the subject, title and text extras taken from
        // the component's own fields.
        var play = Level().Do("click share ShareWrapper.shareText");
        var share = Play.Get<ShareWrapper>("share");
        Assert.True(play.Printed("Intent started: action=android.intent.action.SEND type=text/plain"));
        Assert.True(play.Printed("android.intent.extra.SUBJECT=" + share.shareSubject));
        Assert.True(play.Printed("android.intent.extra.TITLE=" + share.shareTitle));
        Assert.True(play.Printed("android.intent.extra.TEXT=" + share.shareString));
        // The image share writes ShareImage.png under the persistent data path; the file must
        // start with the listed signature bytes and have 8 at bytes 19 and 23, and the intent must
        // carry an image type, flag 1 and a stream URI for that file.
        play.Do("click share ShareWrapper.shareImageText");
        var file = Path.Combine(Application.persistentDataPath, "ShareImage.png");
        var png = File.ReadAllBytes(file);
        Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, png.Take(8));
        Assert.Equal(8, png[19]);
        Assert.Equal(8, png[23]);
        Assert.True(play.Printed("type=image/* flags=1"));
        Assert.True(play.Printed("android.intent.extra.STREAM=content://com.example.game.fileprovider/files/ShareImage.png"));
    }

    [Fact]
    public void Screen_layout_at_1024_moves_and_grows_the_buttons_and_the_joystick()
    {
        // The jump inset does not take the preset jumpX, jumpY, jumpH and jumpW values of 5 to 8;
        // the joystick is raised and scaled to 0.9.
        Level("jumpX=5", "jumpY=6", "jumpH=7", "jumpW=8");
        Assert.Equal("(x:35, y:130, width:160, height:160)", Inset("resizeButton"));
        // The starting center is the inset's middle: 35 + 160 / 2 = 115 and 130 + 160 / 2 = 210.
        Assert.Equal("(115, 210)", Play.Get<buttonresize>("resizeButton").startingScreenCenter.ToString());
        Assert.Equal("(x:35, y:165, width:110, height:110)", Inset("resizeLeft"));
        Assert.Equal("(x:455, y:146, width:127, height:128)", Inset("jumpButton"));
        Assert.Equal(0.15f, Play.Obj("joystick").transform.position.y, 4);
        Assert.Equal("(0.9, 0.9, 1)", Play.Obj("joystick").transform.localScale.ToString());
    }

    [Fact]
    public void Screen_layout_has_its_own_offsets_at_960_and_none_at_other_widths()
    {
        // At 960x640 each control gets its own inset and the joystick keeps unit scale.
        new Play("--scene", "controls2", "--screen", "960x640").Do("frames 1");
        Assert.Equal("(x:35, y:10, width:220, height:220)", Inset("resizeButton"));
        Assert.Equal("(x:45, y:75, width:130, height:130)", Inset("resizeLeft"));
        Assert.Equal("(x:335, y:15, width:190, height:190)", Inset("jumpButton"));
        Assert.Equal("(1, 1, 1)", Play.Obj("joystick").transform.localScale.ToString());
        // At 1023 wide no width-specific layout applies: all three buttons share one inset, while
        // the joystick still scales to 0.9.
        new Play("--scene", "controls2", "--screen", "1023x768").Do("frames 1");
        foreach (var name in new[] { "resizeButton", "resizeLeft", "jumpButton" })
            Assert.Equal("(x:10, y:0, width:100, height:100)", Inset(name));
        Assert.Equal("(0.9, 0.9, 1)", Play.Obj("joystick").transform.localScale.ToString());
    }

    [Fact]
    public void Attacks_slash_shoot_and_bounce_and_shots_vanish_after_a_hit()
    {
        // The sword attack starts slash particles, launches a clone moving at 5 along x and plays
        // the woosh; the sprite shows slice one frame later and idle again by 19 frames.
        var play = Level().Do("click dude coptor.atkSword");
        Assert.True(Play.Get<ParticleSystem>("slashParticles").isPlaying);
        Assert.Equal("(5, 0, 0)", Play.Get<Rigidbody>("swordSlash(Clone)").velocity.ToString());
        Assert.True(Play.Get<AudioSource>("woosh").isPlaying);
        play.Do("frames 1");
        Assert.Equal("slice", Play.Get<PackedSprite>("sprite").animationShown);
        play.Do("frames 18");
        Assert.False(Play.Get<ParticleSystem>("slashParticles").isPlaying);
        Assert.Equal("idle", Play.Get<PackedSprite>("sprite").animationShown);

        // The turret fires one bullet within 30 frames and a second by 60, and none more after
        // dontShoot; ShootOnce and the spawner's shoot1 add one each, making 4.
        play.Do("click turret projectileTurret.shoot\nframes 30");
        Assert.Equal(1, Clones("bulletShot"));
        play.Do("frames 30\nclick turret projectileTurret.dontShoot\nframes 60");
        Assert.Equal(2, Clones("bulletShot"));
        play.Do("click turret projectileTurret.ShootOnce\nclick spawner projectileSpawner.shoot1");
        Assert.Equal(4, Clones("bulletShot"));
        Assert.True(Play.Get<AudioSource>("bulletSound").isPlaying);

        var controller = Play.Get<PlatformController>("dude");
        // Velocity is read from the controller's private field; a head hit on a break block sets
        // its y to 17.5, and a stomp on the baddie sets 35.
        play.Do("enter head breakBlock");
        Assert.Equal(17.5f, ((Vector3)Play.Private(controller, "velocity")).y);
        play.Do("enter baddieTrigger dude\nenter foot baddie");
        Assert.Equal(35f, ((Vector3)Play.Private(controller, "velocity")).y);

        // A snowball hitting the dude is gone between 11 and 13 frames later, a star between 13
        // and 19.
        play.Do("enter snowball dude\nenter star dude\nframes 11");
        Assert.NotNull(Play.Obj("snowball"));
        play.Do("frames 2");
        Assert.Null(Play.Obj("snowball"));
        Assert.NotNull(Play.Obj("star"));
        play.Do("frames 6");
        Assert.Null(Play.Obj("star"));
    }

    [Fact]
    public void Level_triggers_wake_baddies_open_clouds_and_keep_or_end_objects()
    {
        var play = Level().Do("enter baddieTrigger dude");
        Assert.True(Active("baddie"));
        play.Do("exit baddieTrigger dude");
        Assert.False(Active("baddie"));
        play.Do("enter cloud dude");
        Assert.False(Active("cloudTop"));
        play.Do("exit cloud dude");
        Assert.True(Active("cloudTop"));
        // After 1497 frames no error is printed, no bomb clone remains and the effect object still
        // exists; it is gone 3 frames later.
        play.Do("enter deathZone dude\nenter startTrigger dude\nenter restartTrigger lakitu\nframes 1497");
        Assert.False(play.Printed("Error"));
        Assert.Equal(0, Clones("bomb"));
        Assert.NotNull(Play.Obj("effect"));
        play.Do("frames 3");
        Assert.Null(Play.Obj("effect"));
        // doNotDestroy survives the load into the title as the same instance, while the dude does
        // not.
        var kept = Play.Obj("doNotDestroy");
        play.Do("load titleMenu\nframes 1");
        Assert.Equal("titleMenu", Application.loadedLevelName);
        Assert.Same(kept, Play.Obj("doNotDestroy"));
        Assert.Null(Play.Obj("dude"));
    }

    [Fact]
    public void Level_control_saves_the_level_and_its_loads_reach_the_engine()
    {
        // loadHub saves complete1-0 as 1 at once; the level100 load is tried between 178 and 180
        // frames, fails because that scene is not in the build, and controls2 stays loaded.
        var play = Level().Do("click levelControl levelControl.loadHub");
        Assert.Equal(1, PlayerPrefs.GetInt("complete1-0"));
        play.Do("frames 178");
        Assert.False(play.Printed("level100"));
        play.Do("frames 2");
        Assert.True(play.Printed("Error: Scene 'level100' couldn't be loaded because it has not been added to the build settings"));
        Assert.Equal("controls2", Application.loadedLevelName);
    }

    [Fact]
    public void Effects_flicker_play_sounds_turn_yellow_tween_in_and_point_the_camera()
    {
        var play = Level();
        var light = Play.Get<Light>("fireLight");
        var seen = new float[4];
        // Sampled every 9 frames, the fire light stays within 10 to 90, keeps its value across the
        // first 9 frames and has changed by the third sample.
        for (int i = 0; i < 4; i++)
        {
            Assert.InRange(light.intensity, 10, 90);
            seen[i] = light.intensity;
            play.Do("frames 9");
        }
        Assert.Equal(seen[0], seen[1]);
        Assert.NotEqual(seen[1], seen[2]);
        // PlaySound parses its argument as the volume, so loud prints a FormatException.
        play.Do("click callback CallbackExample.PlaySound 0.5");
        Assert.Equal(0.5f, Play.Get<AudioSource>("callback").volume);
        Assert.True(Play.Get<AudioSource>("callback").isPlaying);
        play.Do("click callback CallbackExample.PlaySound loud");
        Assert.True(play.Printed("Exception: FormatException"));
        play.Do("click callback CallbackExample.ChangeToYellow");
        Assert.Equal(Color.yellow.ToString(), Play.Get<Renderer>("callback").material.color.ToString());
        play.Do("enter baddieTrigger dude");
        Assert.True(Play.Get<iTweenEvent>("baddie").playing);
        var camera = Play.Get<cameraWithYoffset>("Main Camera");
        // Each camera method retargets the camera; boss stays set last, and 300 frames later the
        // camera x rounds to 251.
        foreach (var (method, target) in new[] { ("followPlatform1", "followWhat1"), ("followPlatform2", "followWhat2"), ("followPlatform3", "followWhat3"), ("key", "key-1"), ("boss", "Boss") })
        {
            play.Do("click Main Camera cameraWithYoffset." + method);
            Assert.Equal(target, camera.target.name);
        }
        play.Do("frames 300");
        Assert.Equal(251, Play.Obj("Main Camera").transform.position.x, 0);
    }

    [Fact]
    public void Ad_counter_is_kept_across_loads_and_shows_on_plays_3_8_15_and_20()
    {
        // The ad manager object stays the same instance across a reload of controls2.
        var play = new Play().Do("frames 40");
        var manager = Play.Obj("_microManager");
        play.Do("load controls2\nframes 1");
        Assert.Same(manager, Play.Obj("_microManager"));
        // The 19 clicks bring adtracker to 20, so it reads 1 before them; the ad call is printed 4
        // times, on plays 3, 8, 15 and 20.
        for (int i = 0; i < 19; i++)
            play.Do("click _microManager ads.adLogic");
        Assert.Equal(20, PlayerPrefs.GetInt("adtracker"));
        Assert.Equal(4, play.Count("google ad called"));
    }
}
