/*
 * Checks play in controls2: starting, running and jumping, the platform spawner, pickups, damage,
 * death and the flyer. Each check scripts a fresh Play host and asserts on world positions, script
 * fields, tween plays, clone counts and saved PlayerPrefs. Begun gives the common start: a level
 * with the game begun and the start buttons gone. Clones counts spawned copies by their "(Clone)"
 * name, and Private reads a script's private velocity.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class PlayTests
{
    /// <summary>
    /// 31 frames is when the first test finds the play and shop buttons gone after beginGame.
    /// </summary>
    public static Play Begun() => Level().Do("click dude scoreKeeper.beginGame\nframes 31");

    static Vector3 Position(string name) => Play.Obj(name).transform.position;

    [Fact]
    public void Begin_game_moves_the_start_buttons_out_and_lets_the_player_move()
    {
        // Before beginGame, keys, a touch and 20 frames all leave dude at the origin.
        var play = Level().Do("key RightArrow 10\nkey Space\ntouch 100 300 10\nframes 20");
        Assert.Equal(Vector3.zero, Position("dude"));
        play.Do("click dude scoreKeeper.beginGame");
        Assert.True(play.Printed("begin Game Called"));
        Assert.True(Play.Get<iTweenEvent>("playButton").playing);
        Assert.True(Play.Get<iTweenEvent>("shopButton").playing);
        Assert.False(Play.Obj("characterMenu").activeSelf);
        Assert.True(Play.Get<ezButtonsInGame>("buttonScripts").canPause);
        // Beginning sets the camera zoom to 35 and lets dude move.
        Assert.Equal(35, Play.Get<cameraWithYoffset>("Main Camera").zoom);
        Assert.True(Play.Get<PlatformController>("dude").canMove);
        play.Do("frames 31");
        Assert.False(Play.Obj("playButton").activeSelf);
        Assert.False(Play.Obj("shopButton").activeSelf);
    }

    [Fact]
    public void Run_and_jump_with_keys_and_touches_and_the_camera_and_background_follow()
    {
        // Space lifts dude above 0.1 within 10 frames, and 60 more frames bring him back to y 0.
        var play = Begun().Do("key Space\nframes 10");
        Assert.True(Position("dude").y > 0.1f);
        Assert.True(Play.Get<PlatformController>("dude").jumpSound.isPlaying);
        play.Do("frames 60");
        Assert.Equal(0, Position("dude").y);
        play.Do("key RightArrow 30");
        Assert.True(Position("dude").x > 4);
        // Running right turns turtle0 to a yaw of 90 degrees, checked to 2 decimals.
        Assert.Equal(90, Play.Obj("turtle0").transform.eulerAngles.y, 2);
        Assert.Equal("run", Play.Get<Animation>("turtle0").playing);
        Assert.Equal("run", Play.Get<Animation>("monster").playing);
        Assert.Equal("right", Play.Get<PackedSprite>("sprite").animationShown);
        // A touch at (900, 300) on the 1024-wide screen jumps.
        play.Do("touch 900 300\nframes 5");
        Assert.True(Position("dude").y > 0);
        float x = Position("dude").x;
        // The 60 frames let the jump land. Holding a touch at (100, 300) for 30 frames then runs
        // more than 4 units further.
        play.Do("frames 60\ntouch 100 300 30");
        Assert.True(Position("dude").x > x + 4);
        play.Do("frames 120");
        // The camera keeps 1 unit ahead of dude in x, within 1 decimal.
        Assert.Equal(Position("dude").x + 1, Position("Main Camera").x, 1);
        // The background offset is dude's x over 100, so at x 30 it is 0.3.
        Assert.Equal(Position("dude").x / 100, Play.Get<Renderer>("scroller").material.mainTextureOffset.x, 3);
    }

    [Fact]
    public void Endless_platforms_spawn_step_by_step_for_the_player_only()
    {
        // Each Level is a new host, so every spawner run starts over. One entry by dude spawns a
        // platform at (80, 180, 0).
        Level().Do("enter loaderTrigger dude");
        var platform = Play.Obj("platform(Clone)");
        Assert.True(platform.activeSelf);
        Assert.Equal(new Vector3(80, 180, 0), platform.transform.position);
        // Two entries by dude give a count of 2 and a flag platform at (120, 210, 0). lakitu's
        // entry adds nothing.
        Level().Do("enter loaderTrigger dude\nenter loaderTrigger dude\nenter loaderTrigger lakitu");
        Assert.Equal(new Vector3(120, 210, 0), Position("flagPlatform(Clone)"));
        Assert.Equal(2, Play.Get<Loader>("loader").count);
        // After two steps, the flag loader trigger spawns a platform at (160, 290, 0).
        Level().Do("enter loaderTrigger dude\nenter loaderTrigger dude\nenter flagLoaderTrigger dude");
        Assert.Contains(Engine.Objects, g => g.name == "platform(Clone)" && g.transform.position.Equals(new Vector3(160, 290, 0)));
    }

    [Fact]
    public void Flag_multiplies_spins_jumps_big_and_booms_the_spikeys()
    {
        // The flag sets the multiplier to 2, spins the turtle holder and scores 2.
        var play = Begun().Do("enter flag dude");
        var keeper = Play.Get<scoreKeeper>("dude");
        var controller = Play.Get<PlatformController>("dude");
        Assert.Equal(2, keeper.multi);
        Assert.True(Play.Obj("multiObject").activeSelf);
        Assert.Equal("multiplier x 2", keeper.multiGUI.text);
        Assert.True(Play.Get<iTweenEvent>("turtleHolder").playing);
        Assert.True(controller.spinParts.isPlaying);
        // velocity is private, so it is read by reflection, and must hold the big jump's 94.5
        // upward.
        Assert.Equal(94.5f, ((Vector3)Play.Private(controller, "velocity")).y, 3);
        Assert.Equal(0, controller.howFast);
        Assert.Equal(2, keeper.score);
        play.Do("frames 1");
        // One frame later both spikeys are destroyed, with one poof clone each.
        Assert.Null(Play.Obj("spikey"));
        Assert.Null(Play.Obj("spikey2"));
        Assert.Equal(2, Clones("poof"));
        // Speed is 0 right after the flag and back to 10 after 60 frames. The multiplier display
        // is gone 120 frames after that.
        play.Do("frames 60");
        Assert.Equal(10, controller.howFast);
        play.Do("frames 120");
        Assert.False(Play.Obj("multiObject").activeSelf);
    }

    [Fact]
    public void Score_presents_and_swords_on_crates_count_and_the_high_score_is_saved_at_death()
    {
        // A present entered by dude scores 1 and sets the highScore field. The crate ignores
        // lakitu.
        var play = Begun().Do("enter present dude\nenter crate lakitu\nframes 1");
        var keeper = Play.Get<scoreKeeper>("dude");
        Assert.Equal(1, keeper.score);
        Assert.Equal(1, keeper.highScore);
        Assert.Null(Play.Obj("present"));
        Assert.NotNull(Play.Obj("crate"));
        Assert.False(Play.Get<iTweenEvent>("shareButton").playing);
        // After 12 frames, a sword slash breaks the crate for the second point and one poof.
        play.Do("frames 12\nenter crate swordSlash\nframes 1");
        Assert.Equal(2, keeper.score);
        Assert.Null(Play.Obj("crate"));
        Assert.Equal(1, Clones("poof"));
        // At a score of 2, the share and free-coins buttons start their tweens.
        Assert.True(Play.Get<iTweenEvent>("shareButton").playing);
        Assert.True(Play.Get<iTweenEvent>("freeCoinsButton").playing);
        // The best score is saved only at death, when it goes from 0 to 2.
        Assert.Equal(0, PlayerPrefs.GetInt("highScore"));
        play.Do("enter spikey dude\nframes 10");
        Assert.Equal(2, PlayerPrefs.GetInt("highScore"));
    }

    [Fact]
    public void Coins_are_collected_saved_and_pop_out_of_ground()
    {
        // A plain host started in controls2, run 60 frames, gives the coin time to spin.
        var play = new Play("--scene", "controls2").Do("frames 60");
        Assert.True(Play.Obj("coin").transform.eulerAngles.z > 0.5f);
        // Picking up the coin saves 1 coin, shows "1", plays the sound, spawns one effect and
        // destroys the coin.
        play.Do("enter coin dude\nframes 1");
        Assert.Equal(1, PlayerPrefs.GetInt("coins"));
        Assert.Equal("1", Play.Get<Text>("coinsText").text);
        Assert.True(Play.Get<AudioSource>("collectSound").isPlaying);
        Assert.Equal(1, Clones("coinEffect"));
        Assert.Null(Play.Obj("coin"));
        play.Do("enter popUpGround dude");
        Assert.True(Play.Get<iTweenEvent>("popUpGround").playing);
        // The second iTweenEvent on popUpGround, in the order its components were added, has not
        // played 30 frames after the exit but has by frame 37. The ground is gone by frame 64.
        play.Do("exit popUpGround dude\nframes 30");
        Assert.Equal(0, Play.Obj("popUpGround").GetComponents<iTweenEvent>()[1].plays);
        play.Do("frames 7");
        Assert.Equal(1, Play.Obj("popUpGround").GetComponents<iTweenEvent>()[1].plays);
        play.Do("frames 27");
        Assert.Null(Play.Obj("popUpGround"));
    }

    [Fact]
    public void Pop_up_ground_drops_a_gold_coin_about_one_time_in_fifteen_above_itself()
    {
        var play = Level();
        // 150 entries spawn no gold coin until frames run.
        for (int i = 0; i < 150; i++)
            play.Do("enter popUpGround dude");
        Assert.Equal(0, Clones("GoldCoin"));
        // After 19 frames, between 1 and 30 gold coins have appeared, where 1 in 15 of 150 would
        // be 10.
        play.Do("frames 19");
        var coins = Engine.Objects.Where(g => g.name == "GoldCoin(Clone)").ToList();
        Assert.InRange(coins.Count, 1, 30);
        // Each gold coin sits 13.2 above popUpGround, to 3 decimals.
        Assert.All(coins, c => Assert.Equal(Position("popUpGround").y + 13.2f, c.transform.position.y, 3));
    }

    [Fact]
    public void Damage_fades_the_turtle_and_a_spikey_or_the_flyer_kills()
    {
        // A bullet costs 1 of 100 health and plays the damage sound.
        var play = Begun().Do("enter bullet dude");
        var keeper = Play.Get<scoreKeeper>("dude");
        var mesh = Play.Get<Renderer>("turtle0Mesh").material;
        Assert.Equal(99, keeper.health);
        Assert.True(keeper.takeDamageSound.isPlaying);
        // The turtle mesh fades to 0.3 alpha and is back to 1 after 61 frames. The bullet is gone
        // 120 frames later.
        Assert.Equal(0.3f, mesh.color.a, 3);
        play.Do("frames 61");
        Assert.Equal(1f, mesh.color.a);
        play.Do("frames 120");
        Assert.Null(Play.Obj("bullet"));
        // The present's point makes the death save a high score of 1 and show newHighScore.
        play.Do("enter present dude\nenter spikey dude\nframes 10");
        var camera = Play.Get<cameraWithYoffset>("Main Camera");
        Assert.False(Play.Obj("dude").activeSelf);
        Assert.False(Play.Obj("pauseButton").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("highScore"));
        // After the death, lakitu's yoffset is 15, and both death sounds, one particle clone and
        // one explosion clone are present.
        Assert.Equal(15, Play.Get<lakitu>("lakitu").yoffset);
        Assert.True(keeper.diedSound.isPlaying && keeper.deathMusic.isPlaying);
        Assert.Equal(1, Clones("deathParticle"));
        Assert.Equal(1, Clones("explosion"));
        Assert.True(Play.Obj("gameOver").activeSelf);
        Assert.True(Play.Obj("retryButton").activeSelf);
        Assert.True(Play.Obj("newHighScore").activeSelf);
        Assert.NotEqual("target2", camera.target.name);
        // The camera moves to target2 within 120 frames of the death.
        play.Do("frames 120");
        Assert.Equal("target2", camera.target.name);

        // lakitu touching dude also ends the round. lakitu sits at (0, -16, 0), and with a score
        // of 0 there is no new high score.
        play = Begun().Do("enter lakitu dude");
        Assert.Equal(new Vector3(0, -16, 0), Position("lakitu"));
        Assert.False(Play.Obj("dude").activeSelf);
        Assert.True(Play.Obj("gameOver").activeSelf);
        Assert.False(Play.Obj("newHighScore").activeSelf);
        // 600 frames later lakitu hovers 15 above dude.
        play.Do("frames 600");
        Assert.Equal(Position("dude").y + 15, Position("lakitu").y, 1);
    }

    [Fact]
    public void Flyer_follows_swaps_sides_and_bombs_until_the_flag()
    {
        // For 560 frames after Begun, lakitu waits at (0, 20, 0), and by frame 580 it has moved.
        var play = Begun().Do("frames 560");
        Assert.Equal(new Vector3(0, 20, 0), Position("lakitu"));
        play.Do("frames 20");
        Assert.NotEqual(new Vector3(0, 20, 0), Position("lakitu"));
        var flyer = Play.Get<lakitu>("lakitu");
        play.Do("frames 60");
        // xspace is 12 at frame 640, with no bomb yet.
        Assert.Equal(12, flyer.xspace);
        Assert.Equal(0, Clones("bomb"));
        // The first bomb falls between frames 640 and 760, and xspace is still 12.
        play.Do("frames 120");
        Assert.Equal(1, Clones("bomb"));
        Assert.Equal("open", flyer.animationTarget.animationShown);
        Assert.Equal(12, flyer.xspace);
        // By frame 820 lakitu has swapped sides to an xspace of -1. A second bomb comes by frame
        // 850.
        play.Do("frames 60");
        Assert.Equal(-1, flyer.xspace);
        play.Do("frames 30");
        Assert.Equal(2, Clones("bomb"));
        // After the flag, 600 frames pass with no new bomb.
        play.Do("enter flag dude\nframes 600");
        Assert.Equal(2, Clones("bomb"));
        // After restartTrigger, bombing resumes, but 235 frames still bring no bomb.
        play.Do("enter restartTrigger dude\nframes 235");
        Assert.Equal(2, Clones("bomb"));
        play.Do("frames 10");
        // Within 10 more frames there are 3 or 4 bombs, and 4 to 6 after 120 more.
        Assert.InRange(Clones("bomb"), 3, 4);
        play.Do("frames 120");
        Assert.InRange(Clones("bomb"), 4, 6);
    }
}
