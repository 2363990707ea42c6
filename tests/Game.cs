using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Opens a scene afresh, as the host does, and reads what the player sees.</summary>
static class Game
{
    public static void Reset ()
    {
        Engine.Reset ();
        PlayerPrefs.DeleteAll ();
        FB.AppEvents.Logged.Clear ();
        GFaceBook.Stories.Clear ();
        MmediaAd.Instance ().bannerHidden = false;
        PushStatic.appPushString = false;
        Connect3Static.No_of_Moves = 0;
        Connect3Static.GameMode = "Easy";
        Connect3Static.PlayerSelection = string.Empty;
        Connect3Static.WhosFirstTurn = "Player1";
        Connect3Static.IsPlayer1_Plays = false;
        Connect3Static.isMyTurn = false;
        Scenes.Register ();
    }

    /// <summary>Loads the scene; its scripts are awake, and start with the first frame.</summary>
    public static void Load (string scene) { Engine.LoadLevel (scene); }

    public static void Start (string scene)
    {
        Reset ();
        Load (scene);
    }

    public static void Do (params string[] actions)
    {
        foreach (var a in actions)
            Actions.Do (a);
    }

    public static string Text (string name) { return Actions.Named (name).GetComponent<Text> ().text; }
    public static bool Shown (string name) { return Actions.Named (name).activeInHierarchy; }
    public static FullMatrix Board { get { return Engine.Behaviours.OfType<FullMatrix> ().First (); } }

    /// <summary>The board's players, row by row: "111/000/222" at the start.</summary>
    public static string Rows ()
    {
        return string.Join ("/", Enumerable.Range (0, 3).Select (r => string.Concat (Enumerable.Range (0, 3).Select (c => Board._fullMatrix [r, c].player))));
    }

    /// <summary>Sets the scene's nine board objects out as the rows say, before its first frame.</summary>
    public static void Arrange (string rows)
    {
        var points = Actions.Points (Board);
        var objects = Board.boardObjects.Select (o => o.GetComponent<PosInMatrix> ()).ToList ();
        string cells = rows.Replace ("/", "");
        for (int k = 0; k < 9; k++) {
            var cell = objects.First (o => o.player == cells [k] - '0');
            objects.Remove (cell);
            cell.j = k / 3;
            cell.i = k % 3;
            cell.transform.position = points [k];
            Board._fullMatrix [k / 3, k % 3] = cell;
        }
    }

    /// <summary>What the actions print.</summary>
    public static string Output (Action act)
    {
        var was = Console.Out;
        var written = new StringWriter ();
        Console.SetOut (written);
        try {
            act ();
        } finally {
            Console.SetOut (was);
        }
        return written.ToString ();
    }
}
