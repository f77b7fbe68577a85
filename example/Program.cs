using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host's part that the Unity player would play: it loads the scenes, turns each line of input into a
// key pressed for one frame or a button clicked, and prints what the screen would show.
public static class Host
{
    public static int Main(string[] args)
    {
        Scenes.Register(args.Select(path => (Path.GetFileNameWithoutExtension(path), File.ReadAllText(path))).ToList());
        Start();
        Print();
        string line;
        while (!Engine.QuitCalled && (line = Console.ReadLine()) != null)
        {
            if (Do(line.Trim()))
                Print();
            else
                Console.WriteLine("buttons: " + string.Join(" | ", Buttons().Keys) + "\nkeys: " + string.Join(" ", Enum.GetNames(typeof(KeyCode))));
        }
        return 0;
    }

    public static void Start()
    {
        SceneManager.LoadScene("MainMenu");
        Frames();
    }

    // A key's name presses it for one frame; a button's label clicks it, then a frame runs. Returns false for
    // any other line. One more frame runs, so that what was loaded or shot has had its Start.
    public static bool Do(string line)
    {
        Engine.Played.Clear();
        if (Enum.GetNames(typeof(KeyCode)).Contains(line))
            Engine.Press(Enum.Parse<KeyCode>(line));
        else if (Buttons().TryGetValue(line, out Action click))
            click();
        else
            return false;
        Frames();
        return true;
    }

    private static void Frames()
    {
        Engine.RunFrame();
        Engine.RunFrame();
    }

    private static string Scene()
    {
        return SceneManager.GetActiveScene().name;
    }

    private static Dictionary<string, Action> Buttons()
    {
        return Scenes.Buttons.GetValueOrDefault(Scene(), new Dictionary<string, Action>());
    }

    // The level's squares, top row first, each drawn with the sprite names of what stands there.
    public static string[] Map()
    {
        GridController grid = UnityEngine.Object.FindObjectOfType<GridController>();
        string[,] cells = new string[grid.sizeX, grid.sizeY];
        foreach (SpriteRenderer r in UnityEngine.Object.FindObjectsOfType<SpriteRenderer>().OrderBy(Layer))
            cells[(int)r.transform.position.x, (int)r.transform.position.y] = r.sprite.name;
        return Enumerable.Range(0, grid.sizeY).Reverse()
            .Select(y => string.Concat(Enumerable.Range(0, grid.sizeX).Select(x => cells[x, y] ?? ".."))).ToArray();
    }

    private static int Layer(SpriteRenderer r)
    {
        GridObject obj = r.GetComponent<GridObject>();
        return obj is BulletController ? 2 : (obj.Tag & Tag.Solid) > 0 ? 1 : 0;
    }

    public static string Hud()
    {
        Image type = UnityEngine.Object.FindObjectOfType<UIBulletType>().GetComponent<Image>();
        bool key = UnityEngine.Object.FindObjectOfType<UIKey>().KeySprite.color.a > 0;
        return "ammo " + UnityEngine.Object.FindObjectOfType<UIBullets>().GetComponent<Text>().text + "  bullet " + type.sprite?.name + "  key " + (key ? "yes" : "no");
    }

    private static void Print()
    {
        Console.WriteLine("== " + Scene() + string.Concat(Buttons().Keys.Select(b => "  [" + b + "]")));
        if (Engine.Played.Count > 0)
            Console.WriteLine("played: " + string.Join(", ", Engine.Played));
        if (UnityEngine.Object.FindObjectOfType<GridController>() == null)
            return;
        Console.WriteLine(string.Join("\n", Map()));
        Console.WriteLine(Hud());
    }
}
