/*
 * Plays each job of the game as a player would: splash, home settings, card table, night narration
 * and day countdown. Tests feed clicks, waits, key presses, slides and sent messages through play,
 * then check labels, textures, audio, loaded scene indexes and saved preferences. Each test starts
 * from the fresh game that the base constructor sets up. Where persistence matters, restart is
 * used because it keeps preferences.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One test for each job of the game, played through the example host as a player would.
public class JobTests : GameTest
{
    [Fact]
    public void Job01_Splash()
    {
        // The splash stays on scene 0 at 2.9 seconds, yet by then the last-play keys are already
        // reset to -1 and an empty string.
        play("wait 2.9");
        Assert.Equal(0, SceneManager.loaded);
        Assert.Equal(-1, PlayerPrefs.GetInt("LAST_PLAY_N"));
        Assert.True(PlayerPrefs.HasKey("LAST_PLAY_DATA") && PlayerPrefs.GetString("LAST_PLAY_DATA") == "");
        // The extra 0.1 seconds crosses the splash limit and scene 1 loads.
        play("wait 0.1");
        Assert.Equal(1, SceneManager.loaded);
        restart();
        // After a restart, a click skips the wait and loads scene 1 at once.
        play("click Splash");
        Assert.Equal(1, SceneManager.loaded);
    }

    [Fact]
    public void Job02_SettingsKeptBetweenRuns()
    {
        home();
        GameData data = get<GameData>();
        // With nothing saved, the defaults are Infiltrado, English, 3 players, a 5-second role
        // time and a 300-second game time, with the language stored as 1.
        Assert.Equal((PackConfig.Modes.Infiltrado, PackConfig.Languages.English, 3, 5, 300), (data.gamemode, data.language, data.playersNumber, data.roleTime, data.gameTime));
        Assert.Equal((1, 3, 5, 300), (PlayerPrefs.GetInt("language"), PlayerPrefs.GetInt("players"), PlayerPrefs.GetInt("roleTime"), PlayerPrefs.GetInt("gameTime")));
        // Each change is saved at once, which is why the restart below brings back 3+1=4 players,
        // 5+1=6 seconds and 300+30=330 seconds.
        play("send GameData setLanguageByName French", "send Players OnClickPlus", "send RoleTime OnRoleTimeIncrease", "send GameTime OnGameTimeIncrease");
        restart();
        home();
        data = get<GameData>();
        Assert.Equal((PackConfig.Languages.French, 4, 6, 330), (data.language, data.playersNumber, data.roleTime, data.gameTime));
    }

    [Fact]
    public void Job03_LanguageSpinner()
    {
        home();
        UISpinner spinner = find("LanguageSpinner").GetComponent<UISpinner>();
        // The spinner starts centred on index 1 with English at the origin. One click moves it to
        // 2, which selects French, saves 2 and relabels the captions.
        Assert.Equal(1, spinner.currentCenter);
        Assert.Equal(Vector3.zero, find("English").transform.localPosition);
        Assert.Equal("Players", text("PlayersCaption"));
        play("click LanguageSpinner");
        Assert.Equal(2, spinner.currentCenter);
        Assert.Equal((PackConfig.Languages.French, 2), (get<GameData>().language, PlayerPrefs.GetInt("language")));
        Assert.Equal("Joueurs", text("PlayersCaption"));
    }

    [Fact]
    public void Job04_GamemodeSpinner()
    {
        home();
        // Forcing the mode to 3 shows that a click wraps the spinner back to index 0, Infiltrado.
        get<GameData>().gamemode = (PackConfig.Modes)3;
        play("click GamemodeSpinner");
        Assert.Equal(0, find("GamemodeSpinner").GetComponent<UISpinner>().currentCenter);
        Assert.Equal(PackConfig.Modes.Infiltrado, get<GameData>().gamemode);
    }

    [Fact]
    public void Job05_NarrationSelector()
    {
        home();
        // Each moveForward steps the voice to the next language and changes the game language with
        // it. The title only changes wording at Spanish, and moveBackward steps back to French.
        Assert.Equal(("Narration", "Male, en 1"), (text("NarrationTitle"), text("NarrationVoice")));
        play("send Narration moveForward");
        Assert.Equal(("Narration", "Male, fr 1", PackConfig.Languages.French), (text("NarrationTitle"), text("NarrationVoice"), get<GameData>().language));
        play("send Narration moveForward");
        Assert.Equal(("Narración", "Hombre, es 1", PackConfig.Languages.Spanish), (text("NarrationTitle"), text("NarrationVoice"), get<GameData>().language));
        play("send Narration moveBackward");
        Assert.Equal(PackConfig.Languages.French, get<GameData>().language);
    }

    [Fact]
    public void Job06_NumberOfPlayers()
    {
        home();
        // Plus and minus change the count by one and save it. The GameData increment event also
        // saves, taking 2 to 3.
        Assert.Equal("3", text("Players"));
        play("send Players OnClickPlus");
        Assert.Equal(("4", 4, 4), (text("Players"), get<GameData>().playersNumber, PlayerPrefs.GetInt("players")));
        play("send Players OnClickMinus", "send Players OnClickMinus");
        Assert.Equal(("2", 2), (text("Players"), PlayerPrefs.GetInt("players")));
        play("send GameData OnPlayerNumberIncrementEvent");
        Assert.Equal(3, PlayerPrefs.GetInt("players"));
    }

    [Fact]
    public void Job07_GameTime()
    {
        home();
        // Game time moves in 30-second steps shown as minutes : seconds. 300 reads 05 : 00, one
        // increase gives 330 and 05 : 30, and two decreases give 270 and 04 : 30.
        Assert.Equal("05 : 00", text("GameTimeLabel"));
        play("send GameTime OnGameTimeIncrease");
        Assert.Equal(("05 : 30", 330), (text("GameTimeLabel"), PlayerPrefs.GetInt("gameTime")));
        play("send GameTime OnGameTimeDecrease", "send GameTime OnGameTimeDecrease");
        Assert.Equal(("04 : 30", 270), (text("GameTimeLabel"), PlayerPrefs.GetInt("gameTime")));
    }

    [Fact]
    public void Job08_RoleTime()
    {
        home();
        // Role time moves in one-second steps, from 5 to 6 and then down twice to 4.
        Assert.Equal("5 sec.", text("RoleTimeLabel"));
        play("send RoleTime OnRoleTimeIncrease");
        Assert.Equal(("6 sec.", 6), (text("RoleTimeLabel"), PlayerPrefs.GetInt("roleTime")));
        play("send RoleTime OnRoleTimeDecrease", "send RoleTime OnRoleTimeDecrease");
        Assert.Equal(("4 sec.", 4), (text("RoleTimeLabel"), PlayerPrefs.GetInt("roleTime")));
    }

    [Fact]
    public void Job09_TextsAndImagesByLanguage()
    {
        home();
        Assert.Equal(("Players", "flag_English"), (text("PlayersCaption"), find("Flag").GetComponent<UITexture>().mainTexture.name));
        // French is saved as 2. After going to the table and back home, the caption reads Joueurs
        // and the flag falls back to flag_default.
        play("send GameData setGamemodeByName Infiltrado", "send GameData setLanguageByName French");
        Assert.Equal(2, PlayerPrefs.GetInt("language"));
        play("click Next", "click Home", "wait 0.2");
        Assert.Equal(("Joueurs", "flag_default"), (text("PlayersCaption"), find("Flag").GetComponent<UITexture>().mainTexture.name));
        // Pointing the caption at a code with no entry and rerunning Configurate shows that the
        // lookup yields the text null.
        find("PlayersCaption").GetComponent<GetUIText>().UI_Code = "s_9";
        play("send PlayersCaption Configurate");
        Assert.Equal("null", text("PlayersCaption"));
    }

    [Fact]
    public void Job10_Manual()
    {
        home();
        // Opening fills the text with the English manual address, removes ScrollView and moves the
        // window to x 0. Closing moves it back to x 908 and restores ScrollView.
        play("send ManualWindow open");
        Assert.Equal(("https://manual.example/en", null, 0f), (text("ManualText"), find("ScrollView"), find("ManualWindow").transform.position.x));
        play("send ManualWindow close");
        Assert.Equal(908f, find("ManualWindow").transform.position.x);
        Assert.NotNull(find("ScrollView"));
        // The host prints each opened address to the console, so said can capture it.
        Assert.Equal("Opening URL: https://manual.example/en", said("click ManualButton").Trim());
    }

    [Fact]
    public void Job11_LoreStories()
    {
        home();
        AudioSource audio = find("StoryWindow").GetComponent<AudioSource>();
        // openLeft and openRight each load the English text and clip for their side and start
        // playback at x 0. OnCloseClick moves the window back to x 908 and stops the audio.
        play("send StoryWindow openLeft");
        Assert.Equal(("en: the left story", "en left story", true, 0f), (text("StoryText"), audio.clip.name, audio.isPlaying, find("StoryWindow").transform.position.x));
        play("send StoryWindow openRight");
        Assert.Equal(("en: the right story", "en right story"), (text("StoryText"), audio.clip.name));
        play("send StoryWindow OnCloseClick");
        Assert.Equal((908f, false), (find("StoryWindow").transform.position.x, audio.isPlaying));
    }

    [Fact]
    public void Job12_DeveloperLink()
    {
        home();
        // The developer link is checked the same way, through captured console output.
        Assert.Equal("Opening URL: http://developer.example", said("click Developer").Trim());
    }

    [Fact]
    public void Job13_Exit()
    {
        home();
        // The first Escape only shows a Spanish toast asking for another press. An immediate
        // second Escape ends the application.
        play("key Escape");
        Assert.Equal("Presiente otra vez la tecla para salir de la aplicación", text("Toast"));
        Assert.False(Application.ended);
        play("key Escape");
        Assert.True(Application.ended);
    }

    [Fact]
    public void Job14_Slider()
    {
        home();
        UI2DSprite fill = find("SliderFill").GetComponent<UI2DSprite>();
        // Fill amounts are compared exactly: 0.1 gives 0.103, 0.95 gives 0.948 and 1 gives a full
        // 1.
        play("slide Slider 0.1");
        Assert.Equal(0.103f, fill.fillAmount);
        play("slide Slider 0.95");
        Assert.Equal(0.948f, fill.fillAmount);
        play("slide Slider 1");
        Assert.Equal(1f, fill.fillAmount);
    }

    [Fact]
    public void Job15_PressedSprite()
    {
        home();
        UITexture texture = find("PressMe").GetComponent<UITexture>();
        // The pressed texture still shows 0.3 seconds after the click and is back to normal by 0.5
        // seconds.
        play("click PressMe", "wait 0.3");
        Assert.Equal("button_pressed", texture.mainTexture.name);
        play("wait 0.2");
        Assert.Equal("button", texture.mainTexture.name);
    }

    [Fact]
    public void Job16_PanelsAndScenes()
    {
        home();
        // SwitchPanel replaces PanelA with PanelB, and Next from there loads scene 2.
        play("click SwitchPanel");
        Assert.Null(find("PanelA"));
        Assert.NotNull(find("PanelB"));
        play("click Next");
        Assert.Equal(2, SceneManager.loaded);
    }

    [Fact]
    public void Job17_Home()
    {
        // Going Home from the table reloads scene 1 with a single GameData that is not the one
        // used at the table. Going Back after OnGoingHome also leaves exactly one.
        table();
        GameData session = get<GameData>();
        play("send Players OnClickPlus");
        play("click Home", "wait 0.1");
        Assert.Equal(1, SceneManager.loaded);
        Assert.NotSame(session, Assert.Single(Object.FindObjectsOfType<GameData>()));
        play("click Next", "send Back OnGoingHome", "click Back", "wait 0.1");
        Assert.Single(Object.FindObjectsOfType<GameData>());
    }

    [Fact]
    public void Job18_CardTable()
    {
        home();
        // With 4 players and French, names are shown in French while the texture keeps the plain
        // card name. Seven cards are preselected, duplicates such as Infiltrado2 and Ciudadano2
        // included.
        play("send Players OnClickPlus", "send GameData setLanguageByName French", "click Next", "wait 0.3");
        Assert.Equal(("Bruja (fr)", "Bruja"), (text("BrujaName"), find("Bruja").GetComponent<UITexture>().mainTexture.name));
        string[] chosen = Object.FindObjectsOfType<Card>().Where(c => c.isSelected).Select(c => c.name).ToArray();
        Assert.Equal(new[] { "Infiltrado", "Infiltrado2", "Bruja", "Ladron", "Vigilante", "Ciudadano", "Ciudadano2" }, chosen);
    }

    [Fact]
    public void Job19_ChoosingCards()
    {
        table();
        // Only Chino moves PlayersCount. Corruptor leaves it unchanged both when selected and when
        // deselected again.
        play("click Bruja", "click Ladron", "click Vigilante", "click Portu");
        Assert.True(card("Bruja").isSelected);
        Assert.Equal("1", text("PlayersCount"));
        play("click Corruptor");
        Assert.Equal("1", text("PlayersCount"));
        play("click Chino");
        Assert.Equal("2", text("PlayersCount"));
        play("click Corruptor");
        Assert.False(card("Corruptor").isSelected);
        Assert.Equal("2", text("PlayersCount"));
    }

    [Fact]
    public void Job20_Play()
    {
        table();
        Assert.Equal("Time: 05 : 00", text("Play"));
        // Play loads scene 3 and hands ids 15 and 22 to DataContainer. Each selected card is saved
        // as its id followed by %1, joined by |, and LAST_PLAY_N stays at -1.
        play("click Bruja", "click Portu", "click Play");
        Assert.Equal(3, SceneManager.loaded);
        Assert.Equal(new[] { 15, 22 }, get<DataContainer>().cards);
        Assert.Equal((-1, "15%1|22%1"), (PlayerPrefs.GetInt("LAST_PLAY_N"), PlayerPrefs.GetString("LAST_PLAY_DATA")));
    }

    [Fact]
    public void Job21_NightNarration()
    {
        // A saved role time of 1 shortens the night. Counted from Play, the steps are: night falls
        // by 0.2 s, background music by 3.7 s, Bruja wakes by 5.7 s and sleeps by 9.7 s, day
        // breaks by 13.7 s and scene 8 loads by 16.7 s.
        PlayerPrefs.SetInt("roleTime", 1);
        table();
        play("click Bruja", "click Play", "wait 0.2");
        StoryManager story = get<StoryManager>();
        Assert.Equal(("en: night falls", "en e", null), (text("Text"), story.narrationSource.clip.name, find("RoleName")));
        play("wait 3.5");
        Assert.Equal(("background", true), (story.backgroundSource.clip.name, story.backgroundSource.isPlaying));
        play("wait 2");
        Assert.Equal(("en: Bruja wakes up", "Bruja", "tx_e_15a", "en e_15a"), (text("Text"), text("RoleName"), find("Icon").GetComponent<UITexture>().mainTexture.name, story.narrationSource.clip.name));
        play("wait 4");
        Assert.Equal(("en: Bruja goes to sleep", "en s_15a"), (text("Text"), story.narrationSource.clip.name));
        play("wait 4");
        Assert.Equal(("en: day breaks", null), (text("Text"), find("RoleName")));
        play("wait 3");
        Assert.Equal(8, SceneManager.loaded);
    }

    [Fact]
    public void Job22_PausingTheNarration()
    {
        table();
        // While paused, neither the narration nor the scene moves on, even over 10 seconds, and
        // Resume continues from where it stopped.
        play("click Bruja", "click Play", "wait 0.2", "click Pause");
        StoryManager story = get<StoryManager>();
        Assert.False(story.narrationSource.isPlaying);
        Assert.NotNull(find("Paused"));
        play("wait 10");
        Assert.Equal(("en: night falls", 3), (text("Text"), SceneManager.loaded));
        play("click Resume");
        Assert.True(story.narrationSource.isPlaying);
        Assert.Null(find("Paused"));
        play("wait 9");
        Assert.Equal("en: Bruja wakes up", text("Text"));
        // A pause during Bruja's turn keeps its remaining time: 4 seconds before plus 2 after is
        // not yet enough, but 1.5 more is.
        play("wait 4", "click Pause", "wait 10", "click Resume", "wait 2");
        Assert.Equal("en: Bruja wakes up", text("Text"));
        play("wait 1.5");
        Assert.Equal("en: Bruja goes to sleep", text("Text"));
    }

    [Fact]
    public void Job23_DayCountdown()
    {
        // Starting from 12 seconds, the label turns red and the countdown clip starts at ten
        // seconds left, then goes black a second later. Three paused seconds do not move it. At 00
        // : 00 the votation clip plays, and three seconds later scene 2 loads with DataContainer
        // deactivated.
        PlayerPrefs.SetInt("gameTime", 12);
        table();
        play("click Bruja", "click Play");
        load(8);
        Assert.Equal("00 : 11", text("Countdown"));
        play("wait 1");
        AudioSource audio = get<CountdownScript>()._audioSource;
        Assert.Equal(("00 : 10", "en countdown", true, Color.red), (text("Countdown"), audio.clip.name, audio.isPlaying, find("Countdown").GetComponent<UILabel>().color));
        play("wait 1");
        Assert.Equal(Color.black, find("Countdown").GetComponent<UILabel>().color);
        play("click Pause", "wait 3");
        Assert.Equal("00 : 09", text("Countdown"));
        play("click Resume", "wait 9.5");
        Assert.Equal(("00 : 00", "en votation"), (text("Countdown"), audio.clip.name));
        DataContainer data = get<DataContainer>();
        play("wait 3");
        Assert.Equal(2, SceneManager.loaded);
        Assert.False(data.gameObject.activeInHierarchy);
        play("wait 0.2", "click Play");
        load(8);
        // Sending stop ends the day at once and returns to scene 2.
        play("send Countdown stop");
        Assert.Equal(2, SceneManager.loaded);
    }

    [Fact]
    public void Job24_LongPressOnACard()
    {
        table();
        // A press held 0.5 seconds prints Long press!, while one held 0.2 seconds does not.
        Assert.Contains("Long press!", said("send Bruja OnPress true", "wait 0.5", "send Bruja OnPress false"));
        Assert.DoesNotContain("Long press!", said("send Bruja OnPress true", "wait 0.2", "send Bruja OnPress false"));
    }
}
