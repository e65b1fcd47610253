/*
 * Stands in for Unity's scene loading and main loop. Each scene name maps to a builder that
 * creates objects, adds components and sets their serialized fields by reflection. Main feeds one
 * typed line per frame into Play, and Load must run before Play because Play acts on the objects
 * the loaded scene created. Load removes every object through PlayerLoop.Clear, then adds a camera
 * and calls the builder. Play turns a line's first word into an input change or a direct method
 * call, then runs one frame. When that frame asked for a scene, Play loads it, and an unknown name
 * stops the run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the host's part: builds each scene's objects from the project's classes, as its scene
/// file would, then runs one frame for each line typed on standard input.
/// </summary>
public static class Program
{
    /// <summary>
    /// The two arrays are paired by index, so cow goes with moo and duck with quack. The sounds
    /// scene zips them into animal entries, and the guess fact looks up a voice by its animal's
    /// index, so reordering one array without the other mismatches every sprite with its clip.
    /// </summary>
    static readonly string[] animals = { "cow", "dog", "cat", "duck" };
    static readonly string[] voices = { "moo", "woof", "meow", "quack" };

    /// <summary>
    /// The keys are the only names Load accepts, including those a frame passes to
    /// SceneManager.LoadScene; any other name ends the run.
    /// </summary>
    static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>
    {
        ["menu"] = () => Add<StartScript>(Obj("Menu"), ("audioWin", new AudioClip("win")), ("audioLose", new AudioClip("lose"))),
        ["swiat1"] = () =>
        {
            GameObject player = Obj("Player");
            player.AddComponent<Collider>();
            Add<NextScene3d>(player, ("nextScene", "minigames"));
            // The player's default 1-unit box and these 2-unit boxes overlap when their centres
            // are less than 1.5 apart on every axis (|dx| * 2 < 1 + 2). Moving the player to x =
            // 10 touches the tagged Finish; the Tree at x = -10 touches the same way but carries
            // no tag.
            Add<Collider>(Obj("Finish", 10, 0, "Koniec"), ("size", new Vector3(2, 2, 2)));
            Add<Collider>(Obj("Tree", -10, 0), ("size", new Vector3(2, 2, 2)));
        },
        ["minigames"] = () => Add<NextScene>(Obj("Minigames"), ("nextScene", "guess")),
        ["guess"] = () =>
        {
            Add<MinigameManager>(Obj("MinigameManager"), ("sprites", animals.Select(a => new Sprite(a)).ToArray()),
                ("sounds", voices.Select(v => new AudioClip(v)).ToArray()), ("nextScene", "sort"), ("numberOfRepeats", 3));
            string[] startingClips = { "oink", "baa", "neigh" };
            for (int i = 1; i <= 3; i++)
            {
                // x = 3i - 6 puts the three sound buttons at x = -3, 0 and 3 along y = -3, the
                // same slots the tests compute when they pick one up.
                GameObject sound = Box(Obj("Sound" + i, 3 * i - 6, -3), 2, 2);
                Add<DragableScript>(sound, ("pressedSprite", new Sprite("pressed")), ("unpressedSprite", new Sprite("button")));
                Add<AudioSource>(sound, ("clip", new AudioClip(startingClips[i - 1])));
                sound.AddComponent<SpriteRenderer>();
            }
            GameObject guessObject = Box(Obj("GuessObject", 0, 2), 3, 3);
            guessObject.AddComponent<SpriteRenderer>();
            guessObject.AddComponent<GuessAnimalScript>();
            guessObject.AddComponent<AudioSource>();
            Box(Obj("Cursor"), 0.2f, 0.2f).AddComponent<CursorScript>();
        },
        ["sort"] = () =>
        {
            // The order of this array goes with the des values set below: the sort fact expects
            // the Apple (des 0) to win only on the first basket, at (-3, -3).
            GameObject[] baskets = { Box(Obj("Fruit basket", -3, -3, "Basket"), 3, 3), Box(Obj("Toy basket", 3, -3, "Basket"), 3, 3) };
            Add<Dragger>(Obj("Dragger"), ("winSound", new AudioClip("win")), ("loseSound", new AudioClip("lose")), ("baskets", baskets));
            Obj("Manager").AddComponent<Manager>();
            Add<Draggable>(Box(Obj("Apple", -2, 2, "Drag")), ("des", 0));
            Add<Draggable>(Box(Obj("Ball", 2, 2, "Drag")), ("des", 1));
        },
        ["sounds"] = () =>
        {
            GameObject shown = Obj("Animal", 0, 3);
            // sr and source are set to the very components just added to the shown object, so the
            // script drives that object's renderer and audio source.
            Add<SoundGame>(shown, ("winSound", new AudioClip("win")), ("loseSound", new AudioClip("lose")),
                ("nextLevel", "path"), ("backLevel", "minigames"), ("sr", shown.AddComponent<SpriteRenderer>()),
                ("source", shown.AddComponent<AudioSource>()), ("animals", animals.Zip(voices,
                    (a, v) => new SoundGame.Animal { sprite = new Sprite(a), clip = new AudioClip(v) }).ToArray()));
            for (int i = 1; i <= 3; i++)
            {
                // The three answer slots at x = -3, 0 and 3 are bare tagged boxes with no script
                // of their own.
                Box(Obj("a" + i, 3 * i - 6, -3, "Drag"));
            }
            Box(Obj("End", 0, 0, "End"), 2, 2);
        },
        ["path"] = () =>
        {
            Add<Way>(Obj("Way"), ("nextLevel", "menu"));
            Box(Obj("Start", -4, 0, "Start"));
            // Each path box is 5 wide and 1 high, so Path1 spans x -4.5 to 0.5 and Path2 spans
            // -0.5 to 4.5. They overlap around x = 0 and cover Start at -4 and End at 4, while a
            // point at y = 2 lies off both.
            Box(Obj("Path1", -2, 0, "Sciezka"), 5, 1);
            Box(Obj("Path2", 2, 0, "Sciezka"), 5, 1);
            Box(Obj("End", 4, 0, "End"));
        },
    };

    public static void Main(string[] args)
    {
        // The first argument picks the starting scene; an unknown name makes Load return false, so
        // the loop never reads input.
        bool playing = Load(args.Length > 0 ? args[0] : "menu");
        string line;
        // Stops at the end of input, when ReadLine gives null, or when a frame loads a scene the
        // example lacks.
        while (playing && (line = Console.ReadLine()) != null)
        {
            playing = Play(line);
        }
    }

    /// <summary>Unloads the objects and builds the named scene; false when the example has no such scene.</summary>
    public static bool Load(string scene)
    {
        // An unknown name returns before anything is cleared, so the current scene's objects stay
        // loaded.
        if (!scenes.TryGetValue(scene, out Action build))
        {
            return false;
        }
        PlayerLoop.Clear();
        // The camera is built before the scene's objects, so Camera.main finds it first. Because
        // it sits at x = 0, y = 0, the stub's ScreenToWorldPoint maps a typed mouse point (3, -3)
        // to world (3, -3).
        Obj("Main Camera", 0, 0, "MainCamera", -10).AddComponent<Camera>();
        build();
        return true;
    }

    /// <summary>
    /// Takes one typed line as this frame's input, runs the frame and builds the scene loaded in it.
    /// False when the run ends.
    /// </summary>
    public static bool Play(string line)
    {
        // A blank line gives no words, so FirstOrDefault is null, no case matches and the frame
        // runs with no new input.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "mouse":
                // Coordinates parse with the invariant culture, so "1.5" works on any locale; a
                // missing word throws IndexOutOfRangeException.
                Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                break;
            case "down":
                Input.buttonPressed = true;
                break;
            case "up":
                Input.buttonReleased = true;
                break;
            case "key":
                // Enum.Parse is case-sensitive here, so only exact member names such as Space and
                // Escape parse.
                Input.keysPressed.Add(Enum.Parse<KeyCode>(words[1]));
                break;
            case "click":
                // Stands in for a UI button event by calling the named public parameterless method
                // on every script of the object, skipping scripts that lack it. An unknown object
                // name makes Find return null and this line throw.
                foreach (MonoBehaviour script in GameObject.Find(words[1]).GetComponents<MonoBehaviour>())
                {
                    script.GetType().GetMethod(words[2])?.Invoke(script, null);
                }
                break;
            case "move":
                // The position is set before the frame runs, so this frame's overlap pass already
                // sees the object at its new place.
                GameObject.Find(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                break;
        }
        // RunFrame consumes the input set above and resets the button edges and keys at its end.
        string loaded = PlayerLoop.RunFrame();
        return loaded == null || Load(loaded);
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static GameObject Obj(string name, float x = 0, float y = 0, string tag = "Untagged", float z = 0)
    {
        GameObject obj = new GameObject(name) { tag = tag };
        obj.transform.position = new Vector3(x, y, z);
        return obj;
    }

    /// <summary>A 2D box collider of the given size around the object.</summary>
    static GameObject Box(GameObject obj, float width = 1, float height = 1)
    {
        obj.AddComponent<Collider2D>().size = new Vector2(width, height);
        return obj;
    }

    /// <summary>Adds a component and sets its serialized fields, private ones too, as Unity's loader does.</summary>
    static void Add<T>(GameObject obj, params (string field, object value)[] fields) where T : Component, new()
    {
        T component = obj.AddComponent<T>();
        foreach ((string field, object value) in fields)
        {
            // A misspelled field makes GetField return null, so SetValue throws
            // NullReferenceException. A value not assignable to the field's type makes SetValue
            // throw ArgumentException.
            typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
        }
    }
}
