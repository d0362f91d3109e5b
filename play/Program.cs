// The host's part: holds the three scenes in code (the build settings), runs the frames, and takes
// typed commands in place of the mouse.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each of the three scenes in code, registers them with SceneManager by name, loads Title
/// and then reads commands from standard input one line at a time until input ends. A "click" looks
/// up a button by object name or by shown text and invokes its listeners. A "wait" runs as many
/// fixed 0.02-second frames as fit the seconds. After the start and after every command, Show
/// prints the loaded scene and each live object. The scene builders wire components together by
/// assigning fields before SceneManager wakes them. Make and UpgradeButtonPrefab are public so the
/// rule tests can build the same objects without loading a scene.
/// </summary>
public static class Program
{
    /// <summary>
    /// Seconds per frame, passed to every Engine.Step; a wait of 1 second runs 1 / 0.02 = 50
    /// frames.
    /// </summary>
    const float FrameTime = 0.02f;

    static void Main()
    {
        // Scenes must be registered before any LoadScene, which finds the builder by name and does
        // nothing but log when the name is absent.
        SceneManager.Scenes["Title"] = Title;
        SceneManager.Scenes["CharacterSelect"] = CharacterSelect;
        SceneManager.Scenes["MainScene"] = MainScene;
        SceneManager.LoadScene("Title");
        // One frame right after loading, so Start and a first Update have run before the first
        // Show.
        Engine.Step(FrameTime);
        Show();
        // Each line is split into at most two parts, so a shown text after "click" may hold
        // spaces. Show is the loop's step, so it follows every command, even an unknown one. The
        // loop ends when ReadLine gives null at end of input.
        for (string line; (line = Console.ReadLine()) != null; Show())
            Run(line.Trim().Split(' ', 2));
    }

    static void Run(string[] command)
    {
        // A command with no argument falls through to the unknown-command message.
        if (command.Length == 2 && command[0] == "click")
        {
            // Takes the first object, in Engine.Objects order, whose name or Text matches, then
            // climbs to the nearest Button. For example, "click Lamp" matches a copied Title child
            // showing "Lamp" and reaches the Button on its UpgradeButton parent. Objects taken out
            // by Engine.Prefab are not in the list and cannot be clicked.
            Button button = Engine.Objects.Where(o => o.name == command[1] || o.GetComponent<Text>()?.text == command[1])
                .Select(o => ButtonOf(o.transform)).FirstOrDefault(b => b != null);
            if (button == null)
            {
                Console.WriteLine($"no button named or showing '{command[1]}'");
                return;
            }
            // One frame follows the listeners, so a scene they load gets Start and Update before
            // Show.
            button.onClick.Invoke();
            Engine.Step(FrameTime);
        }
        else if (command.Length == 2 && command[0] == "wait" &&
            double.TryParse(command[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
        {
            // The frame count is rounded. "wait 4.5" runs 225 frames, while 0.005 seconds gives
            // 0.25 and so no frame at all.
            for (int frame = 0; frame < Math.Round(seconds / FrameTime); frame++) Engine.Step(FrameTime);
        }
        else
        {
            // Also reached for a wait whose number does not parse.
            Console.WriteLine($"unknown command '{string.Join(' ', command)}': use click NAME or wait SECONDS");
        }
    }

    /// <summary>
    /// Walks up through parents and gives null when no object on the way has a Button.
    /// </summary>
    static Button ButtonOf(Transform transform) =>
        transform == null ? null : transform.GetComponent<Button>() ?? ButtonOf(transform.parent);

    // The loaded scene, then one line for each live object with what it shows.
    static void Show()
    {
        Console.WriteLine("scene: " + SceneManager.loadedScene);
        foreach (GameObject o in Engine.Objects)
        {
            string line = o.name;
            // Newlines are escaped so each object stays on one output line; the tests match a
            // currency text as "10\nX0".
            if (o.GetComponent<Text>() is Text text) line += " text=\"" + text.text.Replace("\n", "\\n") + "\"";
            if (o.GetComponent<SpriteRenderer>()?.sprite is Sprite sprite) line += " sprite=" + sprite.name;
            // Fill is printed with at most two decimals, so 5/30 shows as 0.17.
            if (o.GetComponent<Image>() is Image image) line += FormattableString.Invariant($" fill={image.fillAmount:0.##}");
            // The formatted text is compared, so a position that rounds to zero under "0.##" is
            // left off as well.
            if (o.transform.position.ToString() != "(0, 0, 0)") line += " position=" + o.transform.position;
            if (o.transform.eulerAngles.ToString() != "(0, 0, 0)") line += " rotation=" + o.transform.eulerAngles;
            Console.WriteLine(line);
        }
    }

    /// <summary>
    /// The GameObject joins Engine.Objects when constructed, and its parent is set before the
    /// component is added. Nothing here calls Awake.
    /// </summary>
    public static T Make<T>(string name, GameObject parent = null) where T : Component, new()
    {
        var gameObject = new GameObject(name);
        gameObject.transform.parent = parent?.transform;
        return gameObject.AddComponent<T>();
    }

    static Sprite Art(string name) => new Sprite { name = name };

    static void Title()
    {
        Make<Music>("Music");
        Button start = Make<Button>("StartButton");
        start.gameObject.AddComponent<GoToCharacterSelect>().startButton = start;
    }

    static void CharacterSelect()
    {
        CharacterClick click = Make<CharacterClick>("CharacterClick");
        click.characterSelectComponent = Make<CharacterSelect>("CharacterSelect");
        click.character1 = Make<Button>("Character1");
        click.character2 = Make<Button>("Character2");
        click.character3 = Make<Button>("Character3");
        click.character4 = Make<Button>("Character4");
        Button play = Make<Button>("Play");
        play.onClick.AddListener(play.gameObject.AddComponent<GoToMainScene>().go);
    }

    static void MainScene()
    {
        SpriteRenderer look = Make<SpriteRenderer>("Character");
        look.sprite = Art("character1");
        Character character = look.gameObject.AddComponent<Character>();
        character.sprite2 = Art("character2");
        character.sprite3 = Art("character3");
        character.sprite4 = Art("character4");

        Score score = Make<Text>("Score").gameObject.AddComponent<Score>();
        score.xpbar = Make<Image>("ScoreXP");
        score.xpbar.fillAmount = 0;
        // Score levels need 10 XP and then 30 XP. AddXP carries the rest over, so 15 XP passes the
        // first and leaves 5 of 30.
        score.multiplierLevels = new List<ScoreMultiplierLevel> { new() { xpNeeded = 10, multiplier = 60 }, new() { xpNeeded = 30, multiplier = 3600 } };
        Make<Text>("ScoreUnit").gameObject.AddComponent<ScoreUnit>().scoreComponent = score;

        Currency currency = Make<Text>("Currency").gameObject.AddComponent<Currency>();
        currency.xpbar = Make<Image>("CurrencyXP");
        currency.xpbar.fillAmount = 0;
        currency.multiplierLevels = new List<CurrencyMultiplierLevel> { new() { xpNeeded = 10, multiplier = 2 }, new() { xpNeeded = 30, multiplier = 5 } };
        Make<Text>("Multiplier").gameObject.AddComponent<Multiplier>().currencyComponent = currency;

        // UpgradeList is parented to the shop, so the listed buttons move with the shop's
        // position.
        Shop shop = Make<Shop>("Shop");
        shop.upgradeList = new GameObject("UpgradeList");
        shop.upgradeList.transform.parent = shop.transform;
        shop.currencyComponent = currency;
        shop.scoreComponent = score;
        // The prefab is outside the scene; the shop's copies of it become the visible buttons.
        shop.upgradeFancyButtonPrefab = UpgradeButtonPrefab();
        SpriteRenderer room = Make<SpriteRenderer>("Room");
        room.sprite = Art("room0");
        // Only the Room path has an imageToChange, whose sprite the bought upgrade replaces. The
        // Desk upgrades carry no sprite.
        shop.upgradePaths = new List<UpgradePath>
        {
            new() { name = "Room", imageToChange = room, upgrades = new List<Upgrade> {
                new() { name = "Lamp", price = 20, currencyXp = 15, scoreXp = 15, sprite = Art("room1") },
                new() { name = "Rug", price = 60, currencyXp = 30, scoreXp = 30, sprite = Art("room2") } } },
            new() { name = "Desk", upgrades = new List<Upgrade> {
                new() { name = "Clock", price = 40, currencyXp = 5, scoreXp = 5 },
                new() { name = "Radio", price = 120, currencyXp = 10, scoreXp = 10 },
                new() { name = "Globe", price = 300, currencyXp = 20, scoreXp = 20 } } },
        };
        Button menu = Make<Button>("MenuButton");
        OpenMenu openMenu = menu.gameObject.AddComponent<OpenMenu>();
        openMenu.menuUI = shop;
        openMenu.menuButton = menu;

        SpriteRenderer sky = Make<SpriteRenderer>("Sky");
        sky.sprite = Art("night");
        TimedSpriteChange timed = sky.gameObject.AddComponent<TimedSpriteChange>();
        timed.score = score;
        // The sky changes at 10 and at 60 on the timeline; the tests expect dawn after 10.5
        // seconds of play and day after 60.5.
        timed.SpriteTimeline = new List<SpriteTimer> { new() { sprite = Art("dawn"), time_to_change = 10 }, new() { sprite = Art("day"), time_to_change = 60 } };
        Make<Rotator>("Sun");

        Button awaken = Make<Button>("Awaken");
        awaken.onClick.AddListener(awaken.gameObject.AddComponent<Awaken>().QuitToTitle);
    }

    // An UpgradeButton with its Texts and icon on children, and a Button bound to PurchaseUpgrade;
    // kept out of the scene, as a prefab is.
    public static GameObject UpgradeButtonPrefab()
    {
        UpgradeButton upgradeButton = Make<UpgradeButton>("UpgradeButton");
        GameObject prefab = upgradeButton.gameObject;
        upgradeButton.title = Make<Text>("Title", prefab);
        upgradeButton.description = Make<Text>("Description", prefab);
        upgradeButton.cost = Make<Text>("Cost", prefab);
        upgradeButton.icon = Make<Image>("Icon", prefab);
        // The Button sits on the root, so a click on the Title, Description or Cost child climbs
        // to it through ButtonOf.
        upgradeButton.button = prefab.AddComponent<Button>();
        upgradeButton.button.onClick.AddListener(upgradeButton.PurchaseUpgrade);
        // Taking the tree out of Engine.Objects keeps it from Show and from clicks. Instantiate
        // gives each copy its own listener, bound to that copy's UpgradeButton.
        return Engine.Prefab(prefab);
    }
}
