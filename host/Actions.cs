using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns a typed action into what a player does on the screen: a button press, typing, a slider
/// move, a drag of a piece. Frames run after each action.
/// </summary>
public static class Actions
{
    /// <summary>Time that passes after each action.</summary>
    public const float AfterAction = 0.5f;

    /// <summary>Does one action; false once the player quits.</summary>
    public static bool Do (string line)
    {
        string[] w = line.Trim ().Split (' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0)
            return true;
        switch (w [0]) {
        case "quit":
            return false;
        case "show":
            Show ();
            return true;
        case "wait":
            Engine.Run (Number (w [1]));
            return true;
        case "click":
            Click (w [1]);
            break;
        case "type":
            Named (w [1]).GetComponent<Text> ().text = w.Length > 2 ? w [2] : "";
            break;
        case "slide":
            var slider = Named (w [1]).GetComponent<Slider> ();
            slider.value = Number (w [2]);
            slider.onValueChanged ();
            break;
        case "open":
        case "close":
            Named (w [1]).SetActive (w [0] == "open");
            break;
        case "drag":
            var n = line.Split (' ', StringSplitOptions.RemoveEmptyEntries).Skip (1).Select (int.Parse).ToArray ();
            Drag (n [0], n [1], n [2], n [3]);
            break;
        case "host":
            Network.InitializeServer (1, int.Parse (w [1]), false);
            break;
        case "join":
            Network.Connect ("127.0.0.1", int.Parse (w [1]));
            break;
        default:
            Console.WriteLine ("Unknown action: " + w [0]);
            return true;
        }
        Engine.Run (AfterAction);
        return true;
    }

    static float Number (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

    /// <summary>Any object of the open scene, shown or hidden.</summary>
    public static GameObject Named (string name)
    {
        return Engine.Objects.FirstOrDefault (o => o.name == name) ?? throw new ArgumentException ("No object " + name);
    }

    /// <summary>A button calls a public method of a script on a shown object.</summary>
    static void Click (string method)
    {
        var target = Engine.Behaviours.FirstOrDefault (b => b.gameObject.activeInHierarchy
            && b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null) != null);
        if (target == null)
            Console.WriteLine ("No button calls " + method + " here");
        else
            Engine.Call (target, method);
    }

    /// <summary>The nine points, row by row.</summary>
    public static Vector3[] Points (FullMatrix board)
    {
        return new[] { board.pos1_pos, board.pos2_pos, board.pos3_pos, board.pos4_pos, board.pos5_pos,
            board.pos6_pos, board.pos7_pos, board.pos8_pos, board.pos9_pos };
    }

    /// <summary>
    /// Presses on the piece at the first point, moves the pointer to the second over some frames
    /// and lets go. The black overlay, when shown, takes the press instead.
    /// </summary>
    public static void Drag (int fromRow, int fromCol, int toRow, int toCol)
    {
        if (GameObject.Find ("BlackTransparent") != null) {
            Console.WriteLine ("The board is covered: wait for your turn.");
            return;
        }
        var board = Engine.Behaviours.OfType<FullMatrix> ().First ();
        var piece = board._fullMatrix [fromRow, fromCol].gameObject;
        var handle = Engine.Behaviours.FirstOrDefault (b => b.transform.parent == piece.transform);
        if (handle == null) {
            Console.WriteLine ("No piece there.");
            return;
        }
        Vector3[] points = Points (board);
        Vector3 from = points [fromRow * 3 + fromCol], to = points [toRow * 3 + toCol];
        Input.mousePosition = from;
        Engine.Call (handle, "DragStart");
        for (int f = 1; f <= 10; f++) {
            Input.mousePosition = Vector3.Lerp (from, to, f / 10f);
            Engine.Step ();
        }
        Engine.Call (handle, "DragEnd");
    }

    /// <summary>The open scene: open popups, shown texts, the board, the sound levels.</summary>
    public static void Show ()
    {
        Console.WriteLine ("Scene: " + Application.loadedLevelName);
        var shown = Engine.Objects.Where (o => o.activeInHierarchy).ToList ();
        Console.WriteLine ("Open: " + string.Join (", ", shown.Where (o => o.name.Contains ("PopUp") || o.name == "Alert" || o.name == "BlackTransparent").Select (o => o.name)));
        foreach (var o in shown.Where (o => o.GetComponent<Text> () != null))
            Console.WriteLine ("  " + o.name + ": " + o.GetComponent<Text> ().text);
        var board = Engine.Behaviours.OfType<FullMatrix> ().FirstOrDefault ();
        for (int r = 0; board != null && r < 3; r++)
            Console.WriteLine ("  " + string.Join (" ", Enumerable.Range (0, 3).Select (c => board._fullMatrix [r, c].player)));
        Console.WriteLine ("Sound: " + string.Join (", ", Engine.Objects.Where (o => o.GetComponent<AudioSource> () != null)
            .Select (o => o.name + " " + o.GetComponent<AudioSource> ().volume.ToString ("0.##", CultureInfo.InvariantCulture))));
    }
}
