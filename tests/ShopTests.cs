/*
 * Drives the character shop through scripted play sessions and checks what they show: which
 * cameras, canvases, lights and turtle objects are active, the shown texts, the material shades of
 * the shop buttons, and the saved preferences for coins, unlocks, theme and selection. Each test
 * sends click, frames and restart commands through Play.Do and reads state back through Play.Get,
 * Play.Obj and Active. The first test depends on its step order, because coins set between clicks
 * decide whether a purchase fails or succeeds, and the bought hat must carry through a restart.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class ShopTests
{
    /// <summary>
    /// Reads the shown string of the named UI Text, so labels are compared as exact strings such as
    /// "100".
    /// </summary>
    static string Text(string name) => Play.Get<Text>(name).text;

    /// <summary>
    /// Returns only the red channel of the material color; owned buttons read 1 and dimmed ones
    /// 0.3, so red alone tells them apart.
    /// </summary>
    static float Shade(string mesh) => Play.Get<Renderer>(mesh).material.color.r;

    /// <summary>
    /// True when any direct child of the head has a name beginning with hat0; Cast is needed
    /// because Transform enumerates its children untyped.
    /// </summary>
    static bool HatOn(string head) => Play.Obj(head).transform.Cast<Transform>().Any(t => t.gameObject.name.StartsWith("hat0"));

    [Fact]
    public void Shop_opens_sells_a_turtle_and_a_hat_and_closes()
    {
        // A fresh level starts with turtle 0 shown both in the level and at the top, and theme 0
        // saved.
        var play = Level();
        Assert.True(Active("turtle0") && Active("topTurtle0"));
        Assert.Equal(0, PlayerPrefs.GetInt("theme"));
        play.Do("click shop CharacterSelect.ExpandWindow");
        Assert.True(Play.Get<Camera>("menuCamera").enabled);
        Assert.False(Play.Get<Camera>("Main Camera").enabled);
        Assert.True(Play.Get<Canvas>("scrollingCanvas").enabled && Play.Get<Canvas>("auxCanvas").enabled);
        Assert.True(Active("characterLight"));
        Assert.False(Active("light1"));
        // With no coins saved the label reads 0; only the first turtle button is lit, while turtle
        // 1 and hat 0 are dimmed to 0.3.
        Assert.Equal("0", Text("coinLabel"));
        Assert.Equal(1f, Shade("buttonTurtleMesh0"));
        Assert.Equal(0.3f, Shade("buttonTurtleMesh1"));
        Assert.Equal(0.3f, Shade("hatButtonMesh0"));

        // Selecting turtle 1 previews it at the top only; the level turtle stays turtle 0 until a
        // purchase goes through.
        play.Do("click shop CharacterSelect.SelectCharacter 1");
        Assert.Equal("100", Text("priceTagText"));
        Assert.True(Active("purchaseButton") && Active("lockedButton"));
        Assert.True(Active("topTurtle1") && !Active("topTurtle0"));
        Assert.True(Active("turtle0") && !Active("turtle1"));
        play.Do("click shop CharacterSelect.PurchaseButtonSelected");
        Assert.Equal("buy turtle\n for 100", Text("purchaseText"));
        // 40 coins is below the price of 100, so confirming opens the popup and leaves both the
        // coins and the RedTurtle unlock unchanged.
        PlayerPrefs.SetInt("coins", 40);
        play.Do("click shop CharacterSelect.CheckBoxSelected");
        Assert.True(Active("notEnoughCoinsPopUp"));
        Assert.Equal(40, PlayerPrefs.GetInt("coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("RedTurtle"));
        // Closing the popup reverts the top preview to turtle 0, so turtle 1 has to be selected
        // again before the next purchase.
        play.Do("click shop CharacterSelect.CloseNotEnoughCoinsPopUp");
        Assert.False(Active("notEnoughCoinsPopUp"));
        Assert.True(Active("topTurtle0") && !Active("topTurtle1"));

        // With 150 coins the purchase of 100 leaves 50, saves RedTurtle as 1, swaps the level
        // turtle and lights its button to full red.
        PlayerPrefs.SetInt("coins", 150);
        play.Do("click shop CharacterSelect.SelectCharacter 1\nclick shop CharacterSelect.CheckBoxSelected");
        Assert.Equal(50, PlayerPrefs.GetInt("coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("RedTurtle"));
        Assert.True(Active("turtle1") && !Active("turtle0"));
        Assert.Equal(1f, Shade("buttonTurtleMesh1"));

        // One frame lets the hat appear; before it is bought it sits only on the preview head.
        play.Do("click shop CharacterSelect.ApplyHat 0\nframes 1");
        Assert.True(HatOn("topTurtle1Head"));
        Assert.False(HatOn("turtle1Head"));
        play.Do("click shop CharacterSelect.PurchaseButtonSelected");
        Assert.Equal("buy hat\n for 50", Text("purchaseText"));
        // The 50 coins left exactly cover the hat, so it moves onto the level turtle and hat 0 is
        // saved as selected.
        play.Do("click shop CharacterSelect.CheckBoxSelected\nframes 1");
        Assert.True(HatOn("turtle1Head"));
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedHat"));
        // Leaving the shop reverses the camera and light switch; the in-game coins read 0, since
        // 150 - 100 - 50 = 0.
        play.Do("click shop CharacterSelect.ExitWindow");
        Assert.True(Play.Get<Camera>("Main Camera").enabled);
        Assert.False(Play.Get<Camera>("menuCamera").enabled);
        Assert.Equal("0", Text("coinsText"));
        Assert.True(Active("light1"));
        // Two frames after a restart both the bought turtle and its hat are rebuilt from the saved
        // choices.
        play.Do("click pauseMenu pauseMenu.restart\nframes 2");
        Assert.True(HatOn("turtle1Head") && Active("turtle1"));
    }

    [Fact]
    public void Shop_prices_the_items_by_tier_and_only_a_saved_1_unlocks()
    {
        // RedTurtle is preset to 2, which must not count as owned: at the end turtle 1 still shows
        // locked and is not placed in the level.
        var play = Level("RedTurtle=2");
        // Expected prices indexed by turtle; entry 0 is never checked because the loop starts at
        // 1.
        int[] turtles = { 50, 100, 100, 100, 150, 150, 150, 200, 150, 150 };
        for (int i = 1; i < 10; i++)
        {
            play.Do("click shop CharacterSelect.SelectCharacter " + i);
            Assert.Equal(turtles[i].ToString(), Text("priceTagText"));
        }
        int[] hats = { 50, 50, 50, 75, 100, 50, 100, 50, 50, 50, 50, 50 };
        // Hats 0 to 11 report their prices through the same price tag as the turtles.
        for (int i = 0; i < 12; i++)
        {
            play.Do("click shop CharacterSelect.ApplyHat " + i);
            Assert.Equal(hats[i].ToString(), Text("priceTagText"));
        }
        play.Do("click shop CharacterSelect.SelectCharacter 1");
        Assert.True(Active("lockedButton"));
        Assert.False(Active("turtle1"));
    }

    [Fact]
    public void Shop_places_a_hat_at_its_prefab_offset_under_the_head()
    {
        // With Top1Hat preset to 1, applying hat 0 places it as the first child of the level head
        // at a fixed offset and half scale, and its own first child sits 0.25 up.
        Level("Top1Hat=1").Do("click shop CharacterSelect.ApplyHat 0\nframes 1");
        var hat = Play.Obj("turtle0Head").transform.GetChild(0);
        Assert.Equal("(0, 1.5, 0.5)", hat.localPosition.ToString());
        Assert.Equal("(0.5, 0.5, 0.5)", hat.localScale.ToString());
        Assert.Equal("(0, 0.25, 0)", hat.GetChild(0).localPosition.ToString());
    }

    [Fact]
    public void Shop_turtles_pick_day_night_candy_and_dungeon()
    {
        // All ten turtles are unlocked so every selection takes effect; the themes array maps them
        // to themes 0 to 3, e.g. turtle 4 picks theme 2, and each selection saves its index as
        // SelectedTurtle.
        var prefs = new[] { "GreenTurtle", "RedTurtle", "PinkTurtle", "IceTurtle", "PeppermintTurtle", "GirlCandyTurtle", "CookieTurtle", "LavaTurtle", "SkeletonTurtle", "WizardTurtle" };
        var play = Level(prefs.Select(p => p + "=1").ToArray());
        int[] themes = { 0, 0, 1, 1, 2, 2, 2, 3, 3, 3 };
        for (int i = 0; i < 10; i++)
        {
            play.Do("click shop CharacterSelect.SelectCharacter " + i);
            Assert.Equal(themes[i], PlayerPrefs.GetInt("theme"));
            Assert.Equal(i, PlayerPrefs.GetInt("SelectedTurtle"));
        }
    }
}
