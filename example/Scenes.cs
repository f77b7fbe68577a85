/*
 * Builds every scene in code. Register gives Engine one builder per scene name, and fills Buttons
 * with each scene's labels and the calls a click makes. Each call looks up the scene's component
 * at the moment of the click. A level's builder keeps the file text and the next level's name, and
 * parses both only when that scene loads, so each load builds a fresh level. BuildLevel turns the
 * text into a grid of game objects named by the Kinds letters. Each object gets a sprite whose
 * two-character name is what Host prints for its square.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The scenes the Unity editor would hold, built in code: MainMenu, Win, Lose and one for each level.
public static class Scenes
{
    // The buttons of each scene: label, then what a click calls.
    public static readonly Dictionary<string, Dictionary<string, Action>> Buttons = new Dictionary<string, Dictionary<string, Action>>();

    /// <summary>
    /// Letters a level file may use. Any other letter than these or '.' makes BuildLevel throw
    /// KeyNotFoundException.
    /// </summary>
    private static readonly Dictionary<char, Type> Kinds = new Dictionary<char, Type>
    {
        ['B'] = typeof(Border), ['W'] = typeof(Wall), ['w'] = typeof(BreakableWall), ['C'] = typeof(Crate),
        ['c'] = typeof(BreakableCrate), ['D'] = typeof(Door), ['E'] = typeof(EnemyDoor), ['F'] = typeof(Flag),
        ['K'] = typeof(Key), ['S'] = typeof(Sentry), ['s'] = typeof(KillableSentry), ['R'] = typeof(Roamer),
        ['P'] = typeof(Player),
    };

    /// <summary>
    /// Each name must be a public field of AudioPlayerObject, because BuildMainMenu sets them by
    /// reflection; an unknown name makes GetField return null and SetValue throw.
    /// </summary>
    private static readonly string[] Clips =
    {
        "CrateBreak", "Death", "DoorOpen", "Explosion", "Gun", "GunEmpty", "MetalHit", "KeyPickup",
        "BackgroundMusic", "MenuMusic", "WinMusic",
    };

    // Registers the menus and the levels, in play order: each level's text as its file holds it.
    public static void Register(IList<(string name, string text)> levels)
    {
        // Clearing lets Register run again; AddScene replaces a builder that has the same name.
        Buttons.Clear();
        Engine.AddScene("MainMenu", BuildMainMenu);
        // Labels are "Play " plus the file name, so two levels with the same name make
        // ToDictionary throw.
        Buttons["MainMenu"] = levels.ToDictionary(l => "Play " + l.name, l => (Action)(() => Find<MainMenu>().PlayLevel(l.name)));
        Buttons["MainMenu"]["Quit"] = () => Find<MainMenu>().Quit();
        Engine.AddScene("Win", () => new GameObject("Win").AddComponent<WinScreen>());
        Buttons["Win"] = new Dictionary<string, Action>
        {
            ["Next"] = () => Find<WinScreen>().NextLevel(),
            ["Menu"] = () => Find<WinScreen>().MainMenu(),
            ["Exit"] = () => Find<WinScreen>().Exit(),
        };
        Engine.AddScene("Lose", () => new GameObject("Lose").AddComponent<LoseScreen>());
        Buttons["Lose"] = new Dictionary<string, Action>
        {
            ["Retry"] = () => Find<LoseScreen>().Retry(),
            ["Exit"] = () => Find<LoseScreen>().Exit(),
        };
        for (int i = 0; i < levels.Count; i++)
        {
            (string name, string text) = levels[i];
            // Chains the levels in the order given: with levels A and B, A leads to B and B leads
            // back to MainMenu.
            string next = i + 1 < levels.Count ? levels[i + 1].name : "MainMenu";
            // name, text and next are new variables on each pass, so each builder keeps its own
            // level.
            Engine.AddScene(name, () => BuildLevel(text, next));
        }
    }

    /// <summary>
    /// Runs at click time, so it finds the component of the scene now loaded, or null if there is
    /// none.
    /// </summary>
    private static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    private static Sprite Sprite(string name)
    {
        return new Sprite { name = name };
    }

    private static void BuildMainMenu()
    {
        GameObject audio = new GameObject("Audio");
        audio.AddComponent<AudioSource>();
        AudioPlayerObject player = audio.AddComponent<AudioPlayerObject>();
        foreach (string clip in Clips)
            typeof(AudioPlayerObject).GetField(clip).SetValue(player, new AudioClip { name = clip });
        new GameObject("MainMenu").AddComponent<MainMenu>();
    }

    // The first line holds the four ammo counts; then the rows, top row first, two characters a square:
    // the object's letter or '.', and its direction (0 up, 1 left, 2 down, 3 right).
    private static void BuildLevel(string text, string next)
    {
        // TrimEnd strips a trailing '\r' as well, so files with CRLF line endings parse the same,
        // and blank lines are dropped.
        string[] lines = text.Split('\n').Select(l => l.TrimEnd()).Where(l => l.Length > 0).ToArray();
        // Four numbers are expected in bullet order basic, explosion, flip, knockback; fewer makes
        // placing a player throw IndexOutOfRangeException.
        int[] ammo = lines[0].Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
        string[] rows = lines.Skip(1).ToArray();

        GameObject level = new GameObject("Level");
        level.AddComponent<Grid>().cellSize = new Vector3(1, 1, 0);
        GridController grid = level.AddComponent<GridController>();
        // Width comes from the first row at two characters a square: a 10-character row gives 5
        // squares, and a shorter later row throws when read.
        grid.sizeX = rows[0].Length / 2;
        grid.sizeY = rows.Length;
        level.AddComponent<GameController>().NextLevel = next;
        InputController input = level.AddComponent<InputController>();

        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>();
        Child(canvas, "Bullets").AddComponent<Text>().gameObject.AddComponent<UIBullets>();
        Child(canvas, "BulletType").AddComponent<Image>().gameObject.AddComponent<UIBulletType>();
        Child(canvas, "Key").AddComponent<Image>().gameObject.AddComponent<UIKey>();

        // The bullets are prefabs, kept out of the scene, that shooting copies.
        GameObject basic = Bullet("*b", typeof(BasicBullet));
        GameObject[] bullets = { basic, Bullet("*x", typeof(ExplosionBullet)), Bullet("*f", typeof(FlipBullet)), Bullet("*k", typeof(KnockbackBullet)) };
        // The flip bullet carries the basic bullet as its InternalBullet.
        bullets[2].GetComponent<FlipBullet>().InternalBullet = basic;

        for (int row = 0; row < rows.Length; row++)
            for (int x = 0; x < grid.sizeX; x++)
            {
                // Even characters hold the letter, odd ones the direction.
                char letter = rows[row][2 * x];
                if (letter == '.')
                    continue;
                GameObject go = new GameObject(Kinds[letter].Name);
                // Row 0 is the top, so y is flipped, and +0.5 centres the object: with 5 rows, row
                // 0 and x 2 give (2.5, 4.5), which Host.Map truncates back to square (2, 4).
                go.transform.position = new Vector3(x + 0.5f, rows.Length - 1 - row + 0.5f, 0);
                // Border prints as "##", anything else as its letter doubled, such as "WW".
                go.AddComponent<SpriteRenderer>().sprite = Sprite(letter == 'B' ? "##" : new string(letter, 2));
                GridObject obj = (GridObject)go.AddComponent(Kinds[letter]);
                // Any character gives a number here: '3' gives 3, and a non-digit gives a value
                // outside 0 to 3.
                obj.direction = rows[row][2 * x + 1] - '0';
                if (obj is Door door)
                    door.OpenSprite = Sprite("[]");
                if (obj is EnemyDoor enemyDoor)
                    enemyDoor.OpenSprite = Sprite("{}");
                // Only sentries, roamers and the player turn, so only they get four facing
                // sprites, named by letter and arrow, such as "P>".
                if ("SsRP".IndexOf(letter) < 0)
                    continue;
                Orientable orientable = go.AddComponent<Orientable>();
                orientable.Back = Sprite(letter + "^");
                orientable.Left = Sprite(letter + "<");
                orientable.Front = Sprite(letter + "v");
                orientable.Right = Sprite(letter + ">");
                if (obj is Player player)
                {
                    // With several 'P' squares, the last in reading order drives the input.
                    input.player = player;
                    Ammo a = go.AddComponent<Ammo>();
                    (a.Bullet1, a.Ammo1, a.Sprite1) = (bullets[0], ammo[0], Sprite("Basic"));
                    (a.Bullet2, a.Ammo2, a.Sprite2) = (bullets[1], ammo[1], Sprite("Explosion"));
                    (a.Bullet3, a.Ammo3, a.Sprite3) = (bullets[2], ammo[2], Sprite("Flip"));
                    (a.Bullet4, a.Ammo4, a.Sprite4) = (bullets[3], ammo[3], Sprite("Knockback"));
                }
                else
                    obj.GetType().GetField("Bullet").SetValue(obj, basic);
            }
    }

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    private static GameObject Bullet(string sprite, Type interaction)
    {
        GameObject bullet = new GameObject("Bullet", true);
        bullet.AddComponent<SpriteRenderer>().sprite = Sprite(sprite);
        bullet.AddComponent<BulletController>();
        bullet.AddComponent(interaction);
        return bullet;
    }
}
