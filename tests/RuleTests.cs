/*
 * Checks the rules the jobs rely on: restoring the last play, how paired cards share counts, how
 * the story list is built from card ids, case-blind pack lookups, limits on players and timers,
 * spinner wrapping and the exit timeout. counts reads each named card's cardCount, or 0 when it is
 * not selected, so several cards compare in one array.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests : GameTest
{
    static int[] counts(params string[] names) { return names.Select(n => card(n).isSelected ? card(n).cardCount : 0).ToArray(); }

    [Fact]
    public void CardGenerator_RestoresTheLastPlayForTheSamePlayerCountElseSetsUpTheDefaultSet()
    {
        home();
        // A 4-player play saves seven entries, and returning with 4 players shows that set again.
        // Changing to 8 players sets up the default set instead, where Ciudadano reads 0 and
        // Ciudadano2 reads 1.
        play("send Players OnClickPlus", "click Next", "wait 0.3", "click Play");
        load(2);
        play("wait 0.2");
        Assert.Equal(("4", "11%1|11%1|15%1|16%1|20%1|21%1|21%1"), (text("PlayersCount"), PlayerPrefs.GetString("LAST_PLAY_DATA")));
        play("click Home", "send GameData OnPlayerNumberChangesEvent 8", "click Next", "wait 0.3");
        Assert.Equal("8", text("PlayersCount"));
        Assert.Equal(new[] { 0, 1 }, counts("Ciudadano", "Ciudadano2"));
    }

    [Fact]
    public void Card_TheInfiltradoPairSharesAtMostTwoAndTheFanaticoPairFollowsEachOther()
    {
        table();
        // The Infiltrado pair shares at most two: once both are used, clicking the other card
        // moves one over, from 2,0 to 1,1 to 0,2. Selecting or deselecting Fanatico does the same
        // to Fanatico2 within 0.2 seconds.
        play("click Infiltrado");
        Assert.Equal(new[] { 1, 0 }, counts("Infiltrado", "Infiltrado2"));
        play("click Infiltrado");
        Assert.Equal(new[] { 2, 0 }, counts("Infiltrado", "Infiltrado2"));
        play("click Infiltrado2");
        Assert.Equal(new[] { 1, 1 }, counts("Infiltrado", "Infiltrado2"));
        play("click Infiltrado2");
        Assert.Equal(new[] { 0, 2 }, counts("Infiltrado", "Infiltrado2"));
        play("click Fanatico", "wait 0.2");
        Assert.True(card("Fanatico2").isSelected);
        play("click Fanatico", "wait 0.2");
        Assert.False(card("Fanatico2").isSelected);
    }

    [Fact]
    public void StoryManager_DropsRepeatsAndMinusOneTakesVariantBWith12AndSkipsCodesWithoutAFragment()
    {
        PlayerPrefs.SetInt("roleTime", 1);
        table();
        play("click Play");
        // The repeated 11 and both -1 entries do not show up as their own items.
        get<DataContainer>().cards = new[] { 13, -1, 11, 12, 11, -1 };
        load(3);
        StoryManager story = get<StoryManager>();
        // The ids come out ascending, each once, with direction 0 then 1, between an id-0 opener
        // and closer. Here 11 and 13 get type 2 while 12 keeps type 1.
        Assert.Equal(new[] { (0, 0, 1), (11, 0, 2), (11, 1, 2), (12, 0, 1), (12, 1, 1), (13, 0, 2), (13, 1, 2), (0, 1, 1) },
            story.cards.Select(c => (c._id, c._direction, c._type)));
        restart();
        table();
        play("click Play");
        // With 13 and 21 every item is type 1. Enchufado's sleep line shows by 10 s, day by 16 s
        // and scene 8 by 19 s.
        get<DataContainer>().cards = new[] { 13, 21 };
        load(3);
        Assert.All(get<StoryManager>().cards, c => Assert.Equal(1, c._type));
        play("wait 10");
        Assert.Equal("en: Enchufado goes to sleep", text("Text"));
        play("wait 6");
        Assert.Equal("en: day breaks", text("Text"));
        play("wait 3");
        Assert.Equal(8, SceneManager.loaded);
    }

    [Fact]
    public void Packs_MatchKeysWithoutRegardToCaseAndAnswerNullForAnUnknownOne()
    {
        GameObject pack = new GameObject("Pack");
        UIPackManager ui = pack.AddComponent<UIPackManager>();
        ui.UI = new[] { new CustomStringMap { key = "S_6", value = "Time:" } };
        CardBox box = pack.AddComponent<CardBox>();
        box.names = new[] { new CustomStringMap { key = "ENGLISH", value = "Witch" } };
        // Keys match regardless of case, so S_6 answers s_6 and ENGLISH answers English. A missing
        // key yields the string null.
        Assert.Equal(("Time:", "null"), (ui.getValue("s_6"), ui.getValue("s_7")));
        Assert.Equal(("Witch", "null"), (box.getName(PackConfig.Languages.English), box.getName(PackConfig.Languages.French)));
    }

    [Fact]
    public void TimersAndPlayers_StayWithinTheirFloorsAndCeilings()
    {
        home();
        // From 3, six plus clicks and two increment events stop at 8. Minus clicks stop at 2, but
        // the decrement event goes down to 1. Game time floors at 30 seconds and role time at 0.
        play(Enumerable.Repeat("send Players OnClickPlus", 6).Concat(Enumerable.Repeat("send GameData OnPlayerNumberIncrementEvent", 2)).ToArray());
        Assert.Equal(("8", 8), (text("Players"), get<GameData>().playersNumber));
        play(Enumerable.Repeat("send Players OnClickMinus", 7).ToArray());
        Assert.Equal("2", text("Players"));
        play(Enumerable.Repeat("send GameData OnPlayerNumberDecrementEvent", 2).ToArray());
        Assert.Equal((1, 1), (get<GameData>().playersNumber, PlayerPrefs.GetInt("players")));
        play(Enumerable.Repeat("send GameTime OnGameTimeDecrease", 10).ToArray());
        Assert.Equal(("00 : 30", 30), (text("GameTimeLabel"), PlayerPrefs.GetInt("gameTime")));
        play(Enumerable.Repeat("send RoleTime OnRoleTimeDecrease", 6).ToArray());
        Assert.Equal(("0 sec.", 0), (text("RoleTimeLabel"), PlayerPrefs.GetInt("roleTime")));
    }

    [Fact]
    public void LanguageSpinner_WrapsAtBothEnds()
    {
        home();
        UISpinner spinner = find("LanguageSpinner").GetComponent<UISpinner>();
        // Two clicks from index 1 wrap to 0, Spanish, and scrolling down from 0 wraps back to 2,
        // French.
        play("click LanguageSpinner", "click LanguageSpinner");
        Assert.Equal((0, PackConfig.Languages.Spanish), (spinner.currentCenter, get<GameData>().language));
        spinner.animateScrollDown();
        Assert.Equal(2, spinner.currentCenter);
        Assert.Equal(Vector3.zero, find("French").transform.localPosition);
    }

    [Fact]
    public void Exit_TwoEscapesFarApartDoNotQuit()
    {
        home();
        // Escapes 0.3 seconds apart do not quit, and the toast is gone 2.1 seconds later.
        play("key Escape", "wait 0.3", "key Escape");
        Assert.False(Application.ended);
        Assert.NotNull(find("Toast"));
        play("wait 2.1");
        Assert.Null(find("Toast"));
    }
}
