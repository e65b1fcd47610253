/*
 * Drives Program.Load and Program.Play as xUnit facts. Each fact captures standard output to check
 * what the scripts printed, played and loaded, and reads scene objects through GameObject.Find.
 * Every fact calls Program.Load first, so it begins from freshly built objects whatever ran before
 * it.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in keeps its scene in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test builds a scene with the example and plays it with the lines a player types.</summary>
public class GameTests
{
    /// <summary>Plays the lines through the example, one frame each, and returns what was printed.</summary>
    static string Play(params string[] lines)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        // Output is captured only while the lines play. The finally block restores the console
        // even when a frame throws, so later facts still print normally.
        Console.SetOut(printed);
        try
        {
            foreach (string line in lines)
            {
                Program.Play(line);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    /// <summary>Picks up the option at x along y = -3 and drops it at the given point.</summary>
    static string Drop(int option, string at) => Play($"mouse {3 * option - 6} -3", "down", "mouse " + at, "up");

    /// <summary>
    /// Throws NullReferenceException when no live object has that name.
    /// </summary>
    static T Script<T>(string obj) => GameObject.Find(obj).GetComponent<T>();

    [Fact]
    public void MenuStartsTheWorldOrTheMinigames()
    {
        // These static fields outlive scene loads and earlier facts, so they are reset first to
        // show that this menu's Start is what fills them.
        StartScript.audioStaticWin = StartScript.audioStaticLose = null;
        Program.Load("menu");
        Assert.Contains("LoadScene swiat1", Play("click Menu StartGame"));
        Assert.NotNull(GameObject.Find("Player"));
        Assert.Equal("win", StartScript.audioStaticWin.name);
        Assert.Equal("lose", StartScript.audioStaticLose.name);
        Program.Load("menu");
        Assert.Contains("LoadScene minigames", Play("click Menu Minigames"));
    }

    [Fact]
    public void OnlyTheFinishEndsTheWorld()
    {
        Program.Load("swiat1");
        // The player at x = -10 overlaps only the untagged Tree. The empty second line adds a
        // frame, and the fact expects nothing printed in either.
        Assert.Equal("", Play("move Player -10 0 0", ""));
        Assert.Contains("LoadScene minigames", Play("move Player 10 0 0"));
    }

    [Fact]
    public void SpaceStartsTheGuessGame()
    {
        Program.Load("minigames");
        // Without a key press, a frame loads nothing.
        Assert.Equal("", Play(""));
        Assert.Contains("LoadScene guess", Play("key Space"));
        Assert.NotNull(GameObject.Find("GuessObject"));
    }

    [Fact]
    public void GuessingTheSoundWinsStagesUntilTheRepeatsRunOut()
    {
        string[] animals = { "cow", "dog", "cat", "duck" }, voices = { "moo", "woof", "meow", "quack" };
        Program.Load("guess");
        // An empty first frame lets every script's Start run before any drag.
        Play("");
        for (int stage = 1; stage <= 3; stage++)
        {
            // Takes the first sound whose win flag is set; First throws if none is.
            int win = Enumerable.Range(1, 3).First(i => Script<DragableScript>("Sound" + i).win);
            // win % 3 + 1 picks another slot (3 gives 1, 1 gives 2, 2 gives 3). It is dropped on
            // GuessObject's centre at (0, 2), and the fact expects no win.
            Assert.DoesNotContain("win", Drop(win % 3 + 1, "0 2"));
            string voice = voices[Array.IndexOf(animals, Script<SpriteRenderer>("GuessObject").sprite.name)];
            string played = Drop(win, "0 2");
            Assert.Contains("play " + voice, played);
            Assert.Contains("win", played);
            // "dobrze" is expected on every stage but the last, and the last stage is expected to
            // print "sort".
            Assert.Equal(stage < 3, played.Contains("dobrze"));
            Assert.Equal(stage == 3, played.Contains("sort"));
        }
        Assert.Equal("", Play("mouse -3 -3", "mouse 5 5", "down", "up"));
        Play("click Sound1 Press");
        Assert.Equal("pressed", Script<SpriteRenderer>("Sound1").sprite.name);
        Play("click Sound1 Unpress");
        Assert.Equal("button", Script<SpriteRenderer>("Sound1").sprite.name);
    }

    [Fact]
    public void ItemsAreSortedOnlyIntoTheirOwnBasket()
    {
        Program.Load("sort");
        Manager manager = Script<Manager>("Manager");
        // The Apple at (-2, 2) dropped on the toy basket at (3, -3) is expected to play lose and
        // return to x = -2.
        Assert.Equal("play lose", Play("mouse -2 2", "down", "mouse 3 -3", "up").Trim());
        Assert.Equal(-2, GameObject.Find("Apple").transform.position.x);
        // A drop at (0, 0) touches no basket, so nothing plays and the Apple is back at y = 2.
        Assert.Equal("", Play("mouse -2 2", "down", "mouse 0 0", "up"));
        Assert.Equal(2, GameObject.Find("Apple").transform.position.y);
        Assert.Equal("play win", Play("mouse -2 2", "down", "mouse -3 -3", "up").Trim());
        // The Apple is expected to be destroyed on the fruit basket; RunFrame drops destroyed
        // objects, so Find gives null.
        Assert.Null(GameObject.Find("Apple"));
        Assert.Equal(1, manager.itemCounter);
    }

    [Fact]
    public void OnlyTheShownAnimalsSoundDroppedOnEndGoesOn()
    {
        Program.Load("sounds");
        Play("");
        SoundGame game = Script<SoundGame>("Animal");
        string voice = game.animals.First(a => a.sprite == game.sr.sprite).clip.name;
        // Each probe clicks a slot at x = 3i - 6 without moving it, one frame per slot, and stops
        // at the first slot whose played clip is the shown animal's voice.
        int right = Enumerable.Range(1, 3).First(i => Play($"mouse {3 * i - 6} -3", "down", "up").Contains("play " + voice));
        // A wrong slot dropped on End at (0, 0) is expected to print FAIL and play lose.
        string wrong = Drop(right % 3 + 1, "0 0");
        Assert.Contains("FAIL", wrong);
        Assert.Contains("play lose", wrong);
        Assert.Contains("LoadScene path", Drop(right, "0 0"));
        Program.Load("sounds");
        Assert.Contains("LoadScene minigames", Play("key Escape"));
    }

    [Fact]
    public void ThePathIsTracedFromStartToEndWithoutLeavingIt()
    {
        Program.Load("path");
        // Moving to y = 2 leaves both 1-high path boxes while the button is held, which the fact
        // expects to print fail.
        Assert.Contains("fail", Play("mouse -4 0", "down", "mouse -2 0", "mouse -2 2"));
        // Pressing at x = -2 starts off the Start box, so tracing to End is expected to do
        // nothing.
        Assert.Equal("", Play("mouse -2 0", "down", "mouse 1 0", "mouse 4 0"));
        // Releasing before reaching End is expected to fail.
        Assert.Contains("fail", Play("mouse -4 0", "down", "mouse -2 0", "up"));
        Assert.Contains("LoadScene menu", Play("mouse -4 0", "down", "mouse -2 0", "mouse 1 0", "mouse 4 0"));
    }
}
