/*
 * Checks the pause menu, the retry flow, the ads and the free-coin timer. Each check drives fresh
 * Play hosts with command scripts (frames, clicks on a named object's script method, trigger
 * entries, keys, app pause) and asserts on saved PlayerPrefs, printed lines and which objects are
 * active. Dead and Restart build the common setup: a round begun from boot and ended by a spikey
 * entering dude. Play turns off parallel runs for the assembly, and these tests depend on that
 * because they read and write static Time and PlayerPrefs state.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
    // A round from the start of the app, ended by a spikey.
    static Play Dead(params string[] prefs) => new Play(prefs, new string[0]).Do("frames 40\nclick dude scoreKeeper.beginGame\nenter spikey dude\nframes 10");

    /// <summary>
    /// Retries from the game-over screen and waits 50 frames. The retry test below finds the reload
    /// on the 49th frame, so 50 covers it. It then begins the next round and ends it the way Dead
    /// does.
    /// </summary>
    static Play Restart(Play play) => play.Do("click adsController AdsController.Restart\nframes 50\nclick dude scoreKeeper.beginGame\nenter spikey dude\nframes 10");

    [Fact]
    public void Pause_menu_by_escape_by_backgrounding_and_by_its_buttons()
    {
        // Before beginGame, Escape opens no pause panel.
        var play = Level().Do("key Escape");
        Assert.False(Active("retryButton"));
        Assert.False(Active("pausePanel"));
        // The 31 frames match PlayTests.Begun. After them, Escape pauses and stops time.
        play.Do("click dude scoreKeeper.beginGame\nframes 31\nkey Escape");
        Assert.True(Active("pausePanel") && Active("resumeButton"));
        Assert.Equal(0, Time.timeScale);
        // With timeScale at 0, holding RightArrow for 20 frames leaves dude at x 0.
        play.Do("key RightArrow 20");
        Assert.Equal(0, Play.Obj("dude").transform.position.x);
        play.Do("key Escape");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("pausePanel"));
        // Backgrounding the app during a round pauses time just as Escape does.
        play.Do("apppause true");
        Assert.Equal(0, Time.timeScale);
        // Opened from its button, the panel shows restart and hides the joystick. retryCheckPoint
        // stays hidden while no checkPointSave is saved.
        play.Do("key Escape\nclick pauseMenu pauseMenu.pauseGame");
        Assert.True(Active("pausePanel") && Active("restartButton"));
        Assert.False(Active("joystick"));
        Assert.False(Active("retryCheckPoint"));
        play.Do("click pauseMenu pauseMenu.resume");
        Assert.True(Active("joystick"));
        // Saving checkPointSave between openings makes the next opening show retryCheckPoint.
        PlayerPrefs.SetInt("checkPointSave", 1);
        play.Do("click pauseMenu pauseMenu.pauseGame");
        Assert.True(Active("retryCheckPoint"));
        // After the death, backgrounding leaves timeScale at 1.
        play.Do("click pauseMenu pauseMenu.resume\nenter spikey dude\nframes 10\napppause true");
        Assert.Equal(1, Time.timeScale);
        // Two loads in total: the one from --scene and the restart.
        play.Do("click pauseMenu pauseMenu.restart\nframes 1");
        Assert.Equal(2, play.Count("Scene loaded: controls2"));
        play.Do("click pauseMenu pauseMenu.exit\nframes 1");
        Assert.Equal("titleMenu", Application.loadedLevelName);
    }

    [Fact]
    public void Retry_fades_and_reloads_and_the_third_play_shows_an_interstitial_first()
    {
        // The first retry raises adtracker to 1, sets rewardtracker to 2 and starts the fader
        // tween.
        var play = Dead().Do("click adsController AdsController.Restart");
        Assert.Equal(1, PlayerPrefs.GetInt("adtracker"));
        Assert.Equal(2, PlayerPrefs.GetInt("rewardtracker"));
        Assert.True(Play.Get<iTweenEvent>("fader").playing);
        // After the click, 47 frames still show one load and 2 more show the second, so the reload
        // comes on frame 48 or 49.
        play.Do("frames 47");
        Assert.Equal(1, play.Count("Scene loaded: controls2"));
        play.Do("frames 2");
        Assert.Equal(2, play.Count("Scene loaded: controls2"));
        // The second retry shows no ad.
        play.Do("click adsController AdsController.Restart\nframes 50");
        Assert.False(play.Printed("Ad shown"));
        // _microManager is hidden by hand to check that the third retry, the one with an
        // interstitial, turns it back on.
        Play.Obj("_microManager").SetActive(false);
        play.Do("click adsController AdsController.Restart");
        Assert.True(play.Printed("Ad shown: interstitial at Turtle_Android_Static"));
        Assert.True(Play.Get<iTweenEvent>("fader").playing);
        Assert.True(Play.Obj("_microManager").activeSelf);
        play.Do("frames 50");
        // Four loads: the boot plus three retries.
        Assert.Equal(4, play.Count("Scene loaded: controls2"));
    }

    [Fact]
    public void Interstitials_come_on_plays_3_8_15_and_20_and_about_one_in_five_after()
    {
        // Boots the host, then retries 60 times from the loaded scene without dying.
        var play = new Play().Do("frames 40");
        for (int round = 1; round <= 20; round++)
        {
            int before = play.Count("Ad shown: interstitial");
            play.Do("click adsController AdsController.Restart\nframes 50");
            // An interstitial must show on exactly retries 3, 8, 15 and 20 of the first 20.
            Assert.Equal(new[] { 3, 8, 15, 20 }.Contains(round), play.Count("Ad shown: interstitial") > before);
        }
        for (int round = 21; round <= 60; round++)
            play.Do("click adsController AdsController.Restart\nframes 50");
        // The fixed four plus between 1 and 25 of the 40 later retries. About one in five would be
        // 8.
        Assert.InRange(play.Count("Ad shown: interstitial"), 5, 4 + 25);
        // Sixty retries count to 60, and with the boot they make 61 loads.
        Assert.Equal(60, PlayerPrefs.GetInt("adtracker"));
        Assert.Equal(61, play.Count("Scene loaded: controls2"));
    }

    [Fact]
    public void An_ad_that_fails_to_load_lets_the_round_go_on()
    {
        // The variable is process-wide, hence the reset in finally, so later hosts load ads again.
        Environment.SetEnvironmentVariable("CHARTBOOST_OFFLINE", "1");
        try
        {
            // adtracker=2 makes this retry the third, the one that would show an interstitial. The
            // retry must still fade and reload after the failed load, with the reward button
            // hidden.
            var play = Dead("adtracker=2").Do("click adsController AdsController.Restart");
            Assert.False(Active("rewardButton"));
            Assert.False(play.Printed("Ad shown"));
            Assert.True(Play.Get<iTweenEvent>("fader").playing);
            play.Do("frames 50");
            Assert.Equal(2, play.Count("Scene loaded: controls2"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("CHARTBOOST_OFFLINE", null);
        }
    }

    [Fact]
    public void Rewarded_video_adds_its_coins_and_the_next_retry_skips_the_fade_and_the_count()
    {
        // A fresh round's death offers the reward button.
        var play = Dead();
        Assert.True(Active("rewardButton"));
        play.Do("click adsController AdsController.ShowRewardedAd");
        Assert.True(play.Printed("Ad shown: rewarded video at Game Over"));
        Assert.Equal(10, PlayerPrefs.GetInt("coins"));
        // The ad adds 10 coins, shows them as "Coins: 10", hides the button and saves
        // DidShowRewardedAd as 1.
        Assert.Equal("Coins: 10", Play.Get<Text>("coinsText").text);
        Assert.False(Active("rewardButton"));
        Assert.Equal(1, PlayerPrefs.GetInt("DidShowRewardedAd"));
        // Right after the rewarded video, the retry plays no fade tween and leaves adtracker at 0,
        // yet 50 frames still bring the reload.
        play.Do("click adsController AdsController.Restart");
        Assert.False(Play.Get<iTweenEvent>("fader").playing);
        Assert.Equal(0, PlayerPrefs.GetInt("adtracker"));
        play.Do("frames 50\nclick adsController AdsController.MoreAppsButtonPressed");
        Assert.Equal(2, play.Count("Scene loaded: controls2"));
        Assert.True(play.Printed("Ad shown: more apps at Default"));
    }

    [Fact]
    public void Reward_button_shows_on_rounds_1_3_and_5_stays_while_unused_and_goes_once_watched()
    {
        // Rounds 1 and 2 show the button, since round 1 leaves it unused. Round 2 watches, round 3
        // shows it and watches, round 4 hides it and round 5 shows it again.
        var play = Dead();
        Assert.True(Active("rewardButton"));
        Restart(play);
        Assert.True(Active("rewardButton"));
        play.Do("click adsController AdsController.ShowRewardedAd");
        Restart(play);
        Assert.True(Active("rewardButton"));
        play.Do("click adsController AdsController.ShowRewardedAd");
        Restart(play);
        Assert.False(Active("rewardButton"));
        Restart(play);
        Assert.True(Active("rewardButton"));

        // With rewardtracker=6 and a video already watched, 100 checks must pick the button at
        // random between 1 and 40 times, and it must end up shown.
        play = Level("rewardtracker=6", "DidShowRewardedAd=1");
        for (int i = 0; i < 100; i++)
            play.Do("click adsController AdsController.ShowButtonIfCached");
        Assert.InRange(play.Count("reward tracker randomly selected"), 1, 40);
        Assert.True(Active("rewardButton"));
    }

    [Fact]
    public void Free_coins_give_50_and_wait_ten_minutes()
    {
        // A fresh level offers free coins at once.
        var play = Level();
        var text = Play.Get<Text>("freeCoinsText");
        var button = Play.Get<Button>("freeCoinsButton");
        Assert.Equal("Free coins!", text.text);
        Assert.True(button.interactable);
        play.Do("click timer TimerController.RewardGold");
        Assert.Equal(50, PlayerPrefs.GetInt("coins"));
        Assert.Equal("50", Play.Get<Text>("coinsText").text);
        Assert.True(Active("freeCoinsUI"));
        play.Do("frames 1");
        // One frame later the ten-minute wait reads 00:09:59, the button is locked and the wait
        // index has moved from 0 to 1.
        Assert.Equal("Free Coins: 00:09:59", text.text);
        Assert.False(button.interactable);
        Assert.Equal(1, PlayerPrefs.GetInt("rewardIntervalIndex"));
        // A coin picked up after 108 more frames adds 1 to the saved 50 and hides freeCoinsUI.
        play.Do("frames 108\nenter coin dude");
        Assert.False(Active("freeCoinsUI"));
        Assert.Equal(51, PlayerPrefs.GetInt("coins"));

        // A next-reward time saved as 2001-01-01 is long past, so the offer shows again.
        Level("year=2001", "month=1", "day=1", "rewardIntervalIndex=2");
        Assert.Equal("Free coins!", Play.Get<Text>("freeCoinsText").text);
    }

    [Fact]
    public void Free_coin_waits_grow_10_30_180_480_and_stay_at_480()
    {
        // Waits in minutes for saved wait indexes 0 to 3.
        int[] minutes = { 10, 30, 180, 480 };
        for (int index = 0; index < 4; index++)
        {
            Level("rewardIntervalIndex=" + index).Do("click timer TimerController.RewardGold");
            // The next reward time is saved as six separate PlayerPrefs fields.
            var next = new DateTime(PlayerPrefs.GetInt("year"), PlayerPrefs.GetInt("month"), PlayerPrefs.GetInt("day"),
                PlayerPrefs.GetInt("hours"), PlayerPrefs.GetInt("minutes"), PlayerPrefs.GetInt("seconds"));
            // The wait may fall short by up to 0.1 minute (6 seconds) of host start-up time. For
            // example, index 2 must land 179.9 to 180 minutes ahead.
            Assert.InRange((next - DateTime.Now).TotalMinutes, minutes[index] - 0.1, minutes[index]);
            // The index steps up by one and stops at 3, so index 3 waits 480 again and stays at 3.
            Assert.Equal(Math.Min(index + 1, 3), PlayerPrefs.GetInt("rewardIntervalIndex"));
        }
    }
}
