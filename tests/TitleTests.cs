/*
 * Checks the title scene's buttons in fresh sessions: start with its fade and delayed load, the
 * exit menu toggled by Escape with quit, the social links, and the music handoff into the
 * controls2 level. Results are read from engine state, the loaded level name and lines printed by
 * the session.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests
{
    [Fact]
    public void Title_start_fades_out_shows_loading_and_loads_controls2()
    {
        var play = new Play("--scene", "titleMenu");
        // Time scale is zeroed first so the next assertion shows that start restores it to 1.
        Time.timeScale = 0;
        play.Do("frames 1\nclick title StartScene.loadHub");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Play.Get<iTweenEvent>("fader").playing);
        // After 40 frames the start button is hidden and the loading text shown, yet controls2 has
        // not loaded; it is loaded by 100 frames in total.
        play.Do("frames 40");
        Assert.False(Play.Obj("startButton").activeSelf);
        Assert.True(Play.Obj("loadingText").activeSelf);
        Assert.False(play.Printed("Scene loaded: controls2"));
        play.Do("frames 60");
        Assert.Equal("controls2", Application.loadedLevelName);
    }

    [Fact]
    public void Title_exit_menu_toggles_with_escape_and_quits()
    {
        var play = new Play("--scene", "titleMenu").Do("key Escape");
        Assert.True(Play.Obj("exitMenu").activeSelf);
        play.Do("key Escape");
        Assert.False(Play.Obj("exitMenu").activeSelf);
        // The quit click makes Run return false, and the quit is only visible as a printed line.
        Assert.False(play.Host.Run("click title StartScene.quitGame"));
        Assert.True(play.Printed("Application quit"));
    }

    [Fact]
    public void Social_links_open_their_pages()
    {
        var play = new Play("--scene", "titleMenu").Do("click title StartScene.twitter\nclick miniButtons Minibuttons.facebook");
        Assert.True(play.Printed("URL opened: http://www.twitter.com/samplegames"));
        Assert.True(play.Printed("URL opened: https://www.facebook.com/examplestudio"));
    }

    [Fact]
    public void Music_menu_music_goes_the_jukebox_picks_and_game_and_lobby_music_swap()
    {
        // Loading controls2 from the title removes the menu music object within a frame.
        new Play("--scene", "titleMenu").Do("load controls2\nframes 1");
        Assert.Null(Play.Obj("menuMusic"));
        // The jukebox pick of song 3 survives a restart as the only active song.
        var play = new Play().Do("frames 40\nclick jukeBox jukeBox.s3\nclick pauseMenu pauseMenu.restart\nframes 2");
        Assert.Equal(new[] { "song3" }, Engine.Objects.Where(g => g.name.StartsWith("song") && g.activeSelf).Select(g => g.name));
        var lobby = Play.Get<AudioSource>("music_lobby");
        var game = Play.Get<AudioSource>("music_gamePlay");
        play.Do("click dude scoreKeeper.beginGame");
        Assert.False(lobby.isPlaying);
        Assert.True(game.isPlaying);
        // Hitting the spikey ends play: both tracks are silent at 180 frames and the lobby track
        // is back within 10 more.
        play.Do("enter spikey dude\nframes 180");
        Assert.False(game.isPlaying);
        Assert.False(lobby.isPlaying);
        play.Do("frames 10");
        Assert.True(lobby.isPlaying);
    }
}
