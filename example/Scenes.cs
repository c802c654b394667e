// The engine's scenes are not written: the host builds each one in code, with blank placeholders for art and sound.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
    /// <summary>
    /// Parallel arrays: index i is the language whose pack Home builds as (PackConfig.Languages)i,
    /// and codes[i] prefixes that pack's clips and texts; index 0, Spanish, also gives card names
    /// without a suffix.
    /// </summary>
    static readonly string[] languages = { "Spanish", "English", "French" };
    static readonly string[] codes = { "es", "en", "fr" };
    // The card table's placeholders: one for each type but Null, two for Infiltrado, Fanatico and Ciudadano.
    static readonly Card.Type[] table = Enum.GetValues<Card.Type>().Skip(1)
        .SelectMany(t => t == Card.Type.Infiltrado || t == Card.Type.Fanatico || t == Card.Type.Ciudadano ? new[] { t, t } : new[] { t }).ToArray();

    /// <summary>
    /// Only build indices 0, 1, 2, 3 and 8 have builders; loading any other index makes the
    /// dictionary lookup in loadPending throw at the end of that frame.
    /// </summary>
    public static void Register()
    {
        SceneManager.builders[0] = Splash;
        SceneManager.builders[1] = Home;
        SceneManager.builders[2] = CardTable;
        SceneManager.builders[3] = Night;
        SceneManager.builders[8] = Day;
    }

    /// <summary>
    /// The set call writes the private next_scene_id field of temp_Wait_and_Next_Scene, here 1, the
    /// Home build index.
    /// </summary>
    public static void Splash()
    {
        GameObject splash = make("Splash");
        splash.AddComponent<UILabel>().text = "Splash";
        set(splash.AddComponent<temp_Wait_and_Next_Scene>(), "next_scene_id", 1);
        splash.AddComponent<resetPrefs>();
    }

    public static void Home()
    {
        GameObject data = make("GameData");
        // Tagged so that FindGameObjectWithTag("GameData") returns it while it is active.
        data.tag = "GameData";
        GameData gameData = data.AddComponent<GameData>();
        gameData.gamemodes = new[] { "Infiltrado" };
        // The same languages array feeds the language spinner, and the three packs set next become
        // children of GameData in index order 0 to 2.
        gameData.languages = languages;
        set(data.AddComponent<PacksContainer>(), "packs", Enumerable.Range(0, 3).Select(i => pack((PackConfig.Languages)i, data)).ToArray());

        // The third argument goes to the spinner's private fixType field, converted to the field's
        // enum type if it has one.
        spinner("LanguageSpinner", languages, 1);
        spinner("GamemodeSpinner", gameData.gamemodes, 0);
        NarrationSelector narration = make("Narration").AddComponent<NarrationSelector>();
        narration.title = label("NarrationTitle", narration.gameObject);
        narration.label = label("NarrationVoice", narration.gameObject);
        PlayerNumberManager players = make("Players").AddComponent<PlayerNumberManager>();
        players.playerNumberLabel = players.gameObject.AddComponent<UILabel>();
        make("GameTime").AddComponent<GameTimerController>()._label = label("GameTimeLabel", null);
        make("RoleTime").AddComponent<RoleTimerController>()._label = label("RoleTimeLabel", null);
        // s_1 is one of the two keys each pack's UIPackManager maps, e.g. to "Players" in the
        // English pack.
        label("PlayersCaption", null).gameObject.AddComponent<GetUIText>().UI_Code = "s_1";
        GameObject flag = make("Flag");
        flag.AddComponent<UITexture>();
        flag.AddComponent<getImageByLanguage>().options = new[] { "Spanish", "English", "default" }
            .Select(l => new ImageLang { language = l, image = image("flag_" + l) }).ToArray();

        manualWindowScript manual = make("ManualWindow").AddComponent<manualWindowScript>();
        // Placed at x 908, so show lists this window together with its position.
        manual.transform.position = new Vector3(908, 0, 0);
        manual._lManual = label("ManualText", manual.gameObject);
        manual.g_scrollView = label("ScrollView", null).gameObject;
        manual.g_scrollView.GetComponent<UILabel>().text = "the menu";
        make("ManualButton").AddComponent<ManualButtonScripts>();
        GameObject story = make("StoryWindow");
        story.transform.position = new Vector3(908, 0, 0);
        story.AddComponent<AudioSource>();
        storyWindowManager lore = story.AddComponent<storyWindowManager>();
        lore.windowPanel = story;
        lore._lLore = label("StoryText", story);
        make("Developer").AddComponent<SyvitiaScript>();
        GameObject exit = make("Exit");
        ShowToast toast = exit.AddComponent<ShowToast>();
        toast.label = label("Toast", exit);
        // The toast label starts hidden; ShowToast.show turns it on for two seconds.
        toast.label.gameObject.SetActive(false);
        exit.AddComponent<ExitAppController>().toastManager = toast;
        GameObject slider = make("Slider");
        CustomSliderController sliderController = slider.AddComponent<CustomSliderController>();
        sliderController.slider = slider.AddComponent<UISlider>();
        // The fill sprite is a child of the slider, so it goes inactive with it; the slide command
        // sets this UISlider's value.
        sliderController.sliderForegound = make("SliderFill", slider).AddComponent<UI2DSprite>();
        GameObject pressMe = make("PressMe");
        pressMe.AddComponent<UITexture>().mainTexture = image("button");
        pressMe.AddComponent<ChangeSpriteOnButtonPressed>().pressedSprite = image("button_pressed");
        temp_ChangeActiveGameobject panels = make("SwitchPanel").AddComponent<temp_ChangeActiveGameobject>();
        panels.HideThis = label("PanelA", null).gameObject;
        panels.ShowThis = label("PanelB", null).gameObject;
        // PanelB starts inactive, so Find and show miss it until it is turned on.
        panels.ShowThis.SetActive(false);
        set(make("Next").AddComponent<temp_NextScene>(), "next_scene_id", 2);
    }

    public static void CardTable()
    {
        GameObject panel = make("CardPanel");
        panel.tag = "CardPanel";
        // A type that appears twice in table gets a second placeholder with a 2 added, e.g.
        // Infiltrado and Infiltrado2; this needs the pair side by side, as SelectMany puts them.
        GameObject[] cards = table.Select((t, i) => card(t, i > 0 && table[i - 1] == t ? t + "2" : t.ToString(), panel)).ToArray();
        GameObject manager = make("Manager");
        manager.tag = "Manager";
        manager.AddComponent<GameSceneManager>().numberPlayersLabel = label("PlayersCount", manager);
        manager.AddComponent<CardGenerator>().placeholders = cards;
        GameObject data = make("Data");
        data.tag = "Data";
        data.AddComponent<DataContainer>();
        PlayButtonScript play = make("Play").AddComponent<PlayButtonScript>();
        play.nextSceneId = 3;
        play.label = play.gameObject.AddComponent<UILabel>();
        // Home and Back both load scene 1; only Back also carries CleanData.
        GameObject home = make("Home");
        home.AddComponent<HomeButtonEvents>();
        set(home.AddComponent<temp_NextScene>(), "next_scene_id", 1);
        GameObject back = make("Back");
        back.AddComponent<CleanData>();
        set(back.AddComponent<temp_NextScene>(), "next_scene_id", 1);
    }

    public static void Night()
    {
        GameObject narration = make("Story");
        StoryManager story = narration.AddComponent<StoryManager>();
        // With two AudioSources on one object, GetComponent<AudioSource>() returns only the
        // narration one; the background source is reached through its field.
        story.narrationSource = narration.AddComponent<AudioSource>();
        story.backgroundSource = narration.AddComponent<AudioSource>();
        story._background = clip("background");
        story._icon = make("Icon", narration);
        story._icon.AddComponent<UITexture>();
        story._name = label("RoleName", narration).gameObject;
        story._text = label("Text", narration).gameObject;
        story.pauseWindow = window("Paused");
        // Pause and Resume point at each other; Resume starts inactive, so at first only Pause can
        // be found and clicked.
        GameObject pause = make("Pause"), resume = make("Resume");
        pause.AddComponent<PauseStoryButton>()._resumeButton = resume;
        resume.AddComponent<ResumeStoryButton>()._pauseButton = pause;
        resume.SetActive(false);
    }

    /// <summary>
    /// Day is build index 8; its countdown is given scene index 2, the card table.
    /// </summary>
    public static void Day()
    {
        GameObject clock = make("Countdown");
        CountdownScript countdown = clock.AddComponent<CountdownScript>();
        countdown.label = clock.AddComponent<UILabel>();
        countdown._audioSource = clock.AddComponent<AudioSource>();
        countdown._pauseWindow = window("Paused");
        countdown.sceneID = 2;
        GameObject pause = make("Pause"), resume = make("Resume");
        pause.AddComponent<PauseCountdownButtonScript>()._resumeButton = resume;
        resume.AddComponent<ResumeCountdownButtonScript>()._pauseButton = pause;
        resume.SetActive(false);
    }

    static GameObject pack(PackConfig.Languages language, GameObject data)
    {
        string code = codes[(int)language];
        GameObject pack = make("Pack", data);
        pack.AddComponent<PackConfig>().language = language;
        set(pack.AddComponent<CardPackManager>(), "cards", table.Select(t =>
        {
            // Each table entry, duplicates included, adds a CardBox to the pack object, so a pack
            // holds one box per placeholder.
            CardBox box = pack.AddComponent<CardBox>();
            box.type = t;
            box.image = image(t.ToString());
            // Spanish names are the bare type and the others get the code: Ciudadano gives
            // Ciudadano, Ciudadano (en) and Ciudadano (fr).
            box.names = languages.Select((l, i) => map(l, i == 0 ? t.ToString() : t + " (" + codes[i] + ")")).ToArray();
            return box;
        }).ToArray());
        // The UI strings are picked by the same language index: pack 2 maps s_6 to "Temps :".
        pack.AddComponent<UIPackManager>().UI = new[] {
            map("s_1", new[] { "Jugadores", "Players", "Joueurs" }[(int)language]),
            map("s_6", new[] { "Tiempo:", "Time:", "Temps :" }[(int)language]) };
        AudioPackManager audio = pack.AddComponent<AudioPackManager>();
        // Public fields of AudioPackManager are filled by type: an AudioClip field gets a clip
        // named code, space, field name (en t_e_11a); a field typed exactly Texture gets an image
        // of its name; a string field gets words from its name split on underscores. Fields of
        // other types keep their defaults.
        foreach (FieldInfo f in typeof(AudioPackManager).GetFields())
        {
            if (f.FieldType == typeof(AudioClip)) f.SetValue(audio, clip(code + " " + f.Name));
            if (f.FieldType == typeof(Texture)) f.SetValue(audio, image(f.Name));
            if (f.FieldType == typeof(string)) f.SetValue(audio, words(f.Name.Split('_'), code));
        }
        pack.AddComponent<ManualPackManager>().manual = "https://manual.example/" + code;
        LorePackManager lore = pack.AddComponent<LorePackManager>();
        lore.story_left = code + ": the left story";
        lore.story_right = code + ": the right story";
        lore.aStory_left = clip(code + " left story");
        lore.aStory_right = clip(code + " right story");
        return pack;
    }

    // A narration text ("t_e_11a"), or the role's name ("n_e_11a"); "e" opens a role and "s" closes it.
    static string words(string[] field, string code)
    {
        // Trace for code en: "t_e_11a" splits to t, e, 11a; Card.getType(11) gives the role R, so
        // the text is "en: R wakes up", while "n_e_11a" gives just R. A final "b" adds " (b)". A
        // two-part name such as "t_s" gives "en: day breaks", whatever its first part. A name with
        // fewer than two parts, or whose third part does not start with two digits, throws.
        bool opening = field[1] == "e";
        if (field.Length == 2) return code + ": " + (opening ? "night falls" : "day breaks");
        string role = Card.getType(int.Parse(field[2].Substring(0, 2))).ToString();
        if (field[0] == "n") return role;
        return code + ": " + role + (opening ? " wakes up" : " goes to sleep") + (field[2].EndsWith("b") ? " (b)" : "");
    }

    /// <summary>
    /// Each item is a child label showing its own name, plus a UIButton and a UISpinnerComponent;
    /// the UISpinner gets the items in array order.
    /// </summary>
    static void spinner(string id, string[] items, int fixType)
    {
        GameObject spinner = make(id);
        set(spinner.AddComponent<SpinnerSyncWithGameDataFix>(), "fixType", fixType);
        UISpinner ui = spinner.AddComponent<UISpinner>();
        ui.spinnerID = id;
        ui.position = new Vector3(100, 0, 0);
        ui.angle = new Vector3(0, 30, 0);
        ui._items = items.Select(name =>
        {
            GameObject item = label(name, spinner).gameObject;
            item.GetComponent<UILabel>().text = name;
            item.AddComponent<UIButton>();
            return item.AddComponent<UISpinnerComponent>();
        }).ToArray();
    }

    /// <summary>
    /// Child names derive from the placeholder's: Infiltrado2 gets Infiltrado2Cover,
    /// Infiltrado2Check holding Infiltrado2Count, and Infiltrado2Name, whose object also holds the
    /// name background texture.
    /// </summary>
    static GameObject card(Card.Type type, string name, GameObject panel)
    {
        GameObject placeholder = make(name, panel);
        placeholder.AddComponent<UITexture>();
        Card card = placeholder.AddComponent<Card>();
        card.type = type;
        card.coverImage = make(name + "Cover", placeholder);
        card.coverImage.AddComponent<UITexture>().mainTexture = image("chosen");
        card.checkImage = make(name + "Check", placeholder);
        label(name + "Count", card.checkImage);
        card.nameLabel = label(name + "Name", placeholder);
        card.nameBackground = card.nameLabel.gameObject.AddComponent<UITexture>();
        return placeholder;
    }

    /// <summary>
    /// A root label built inactive; Night and Day each make one named Paused, and these never meet,
    /// since a load destroys the previous scene's roots.
    /// </summary>
    static GameObject window(string name)
    {
        GameObject window = label(name, null).gameObject;
        window.GetComponent<UILabel>().text = "paused";
        window.SetActive(false);
        return window;
    }

    /// <summary>
    /// With no parent the object is a root, which the next scene load destroys unless
    /// DontDestroyOnLoad marks it; a child goes with its root.
    /// </summary>
    static GameObject make(string name, GameObject parent = null)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent?.transform;
        return made;
    }

    static UILabel label(string name, GameObject parent) { return make(name, parent).AddComponent<UILabel>(); }
    static Texture2D image(string name) { return new Texture2D { name = name }; }
    /// <summary>
    /// Every clip lasts 3 s, the time AudioSource.isPlaying counts as playing, so 30 frames of 0.1
    /// s.
    /// </summary>
    static AudioClip clip(string name) { return new AudioClip { name = name, length = 3 }; }
    static CustomStringMap map(string key, string value) { return new CustomStringMap { key = key, value = value }; }

    // Sets a serialized field, as the scene file would.
    static void set(object target, string name, object value)
    {
        // Only non-public instance fields are looked up, so a public or unknown name makes
        // GetField return null and SetValue throw. An int given to an enum field is converted by
        // Enum.ToObject.
        FieldInfo field = target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
        field.SetValue(target, field.FieldType.IsEnum ? Enum.ToObject(field.FieldType, value) : value);
    }
}
