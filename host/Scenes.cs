/*
 * Builds each scene's objects in code when Engine loads a level: Register hands Build to
 * Engine.SceneBuilder, and Build passes the scene name to Menu or Game. Make, MakeText and
 * MakeSound create named objects, shown or hidden, under an optional parent. The two builders then
 * attach the game scripts and fill their public fields. All of this finishes before
 * Engine.LoadLevel calls Wake, so every Awake finds its fields set.
 */
using System;
using System.Linq;
using LostPolygon.AndroidBluetoothMultiplayer.Examples;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the scene files would hold: each scene's objects, with the scripts' public fields wired as
/// the editor would.
/// </summary>
public static class Scenes
{
    /// <summary>Neighbouring points stand this far apart.</summary>
    public const float Spacing = 10.05f;

    /// <summary>
    /// Must run before the first Engine.LoadLevel, which calls SceneBuilder with no null check;
    /// Program.cs does this before loading Menu.
    /// </summary>
    public static void Register ()
    {
        Engine.SceneBuilder = Build;
    }

    /// <summary>
    /// The three game scenes share one layout, which Game varies by name. Any other name throws,
    /// and that includes a name a script passes to Application.LoadLevel, which the next Step then
    /// loads.
    /// </summary>
    static void Build (string name)
    {
        if (name == "Menu")
            Menu ();
        else if (name == "GamePlayVer1" || name == "GamePlayVerSinglePlayer" || name == "GamePlayBluetooth")
            Game (name);
        else
            throw new ArgumentException ("No scene " + name);
    }

    /// <summary>
    /// The parent is set before SetActive, so a child of a hidden popup stays hidden in the
    /// hierarchy even when it is itself active.
    /// </summary>
    static GameObject Make (string name, GameObject parent = null, bool active = true)
    {
        var o = new GameObject (name, typeof (RectTransform));
        if (parent != null)
            o.transform.parent = parent.transform;
        o.SetActive (active);
        return o;
    }

    static GameObject MakeText (string name, GameObject parent = null, string text = "")
    {
        var o = Make (name, parent);
        o.AddComponent<Text> ().text = text;
        return o;
    }

    static GameObject MakeSound (string name)
    {
        var o = Make (name);
        o.AddComponent<AudioSource> ();
        return o;
    }

    static void Menu ()
    {
        var m = Make ("MenuController").AddComponent<MenuController> ();
        m.Logo = Make ("Logo");
        m.Buttons = Make ("Buttons");
        // Popups start hidden, so GameObject.Find and Click skip them until they are shown;
        // Actions.Named still reaches them.
        m.PlayerSelectionPopUp = Make ("PlayerSelectionPopUp", null, false);
        m.TweakPopUp = Make ("TweakPopUp", null, false);
        m.DifficultyPopUp = Make ("DifficultyPopUp", null, false);
        m.RegistrationPopUp = Make ("RegistrationPopUp", null, false);
        m.StatusPopUp = Make ("StatusPopUp", null, false);
        m.InsTructionPopUp = Make ("InsTructionPopUp", null, false);
        m.ResetPopUp = Make ("ResetPopUp", null, false);
        m.WhosTurnPopUp = Make ("WhosTurnPopUp", null, false);
        m.RemoveAdPopUp = Make ("RemoveAdPopUp", null, false);
        m.Player1Name = MakeText ("Player1Name", m.RegistrationPopUp);
        m.prev_double_player_name = Make ("prev_double_player_name", m.RegistrationPopUp);
        m.Player2Name = MakeText ("Player2Name", m.prev_double_player_name);
        m.double_player_name = Make ("double_player_name", m.RegistrationPopUp, false);
        m.opponet_Text = MakeText ("opponet_Text", m.double_player_name, "OPPONENT");
        m.WhosFirstTurn = MakeText ("WhosFirstTurn", m.WhosTurnPopUp);
        m.EasyWin = MakeText ("EasyWin", m.StatusPopUp);
        m.EasyLose = MakeText ("EasyLose", m.StatusPopUp);
        m.EasyTie = MakeText ("EasyTie", m.StatusPopUp);
        m.MediumWin = MakeText ("MediumWin", m.StatusPopUp);
        m.MediumLose = MakeText ("MediumLose", m.StatusPopUp);
        m.MediumTie = MakeText ("MediumTie", m.StatusPopUp);
        m.HardWin = MakeText ("HardWin", m.StatusPopUp);
        m.HardLose = MakeText ("HardLose", m.StatusPopUp);
        m.HardTie = MakeText ("HardTie", m.StatusPopUp);
        m.ProWin = MakeText ("ProWin", m.StatusPopUp);
        m.ProLose = MakeText ("ProLose", m.StatusPopUp);
        m.ProTie = MakeText ("ProTie", m.StatusPopUp);
        m.audio = MakeSound ("ButtonSound");
        m.BackSound = MakeSound ("BackSound");
        // No field points to it; it still appears in the sound levels that Show prints.
        MakeSound ("BackGroundMusic");
        var slider = Make ("BGMusicSlider", m.TweakPopUp);
        var s = slider.AddComponent<Slider> ();
        // The handler is Change_Volume taken as a no-argument Action. The slide action sets value
        // and then calls it directly, even though the slider sits under the hidden TweakPopUp.
        s.onValueChanged = slider.AddComponent<BGMusicVolume> ().Change_Volume;
        Make ("MediaSessionLength").AddComponent<MediaSessionLength> ();
    }

    static void Game (string scene)
    {
        bool bluetooth = scene == "GamePlayBluetooth";
        var camera = Make ("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera> ();
        var noOfMoves = MakeText ("NoOfMoves");
        var pieceSound = MakeSound ("PieceSound");
        var wrongMove = MakeSound ("WrongMoveSound");
        var alert = Make ("Alert", null, false);
        var wrongMoveText = MakeText ("WrongMoveText", alert).GetComponent<Text> ();
        // The text is hidden both by itself and through Alert, so both must be shown before it
        // appears.
        wrongMoveText.gameObject.SetActive (false);
        var shadow = Make ("Shadow", null, false);
        // While this overlay is shown, Actions.Drag refuses to move a piece. In the Bluetooth
        // scene, Trial.Start shows it until a device connects.
        var blackTransparent = Make ("BlackTransparent", null, false);

        var board = Make ("Board").AddComponent<FullMatrix> ();
        // The loop below fills this array. FullMatrix.Awake reads it by index when LoadLevel wakes
        // the scene, which happens after Game returns.
        board.boardObjects = new GameObject[9];
        var ai = Make ("AI").AddComponent<AI> ();
        ai.fullMatrix = board;
        ai.NoOfMoves = noOfMoves;
        ai.Piece_sound = pieceSound;
        ai.blackTransparent = blackTransparent;
        // Only the single-player scene gets AI's Start and Update; its Awake still runs, because
        // Wake ignores enabled.
        ai.enabled = scene == "GamePlayVerSinglePlayer";

        // Player 1 on row 0, player 2 on row 2, row 1 empty.
        for (int k = 0; k < 9; k++) {
            // Row 0 lies at the top. For example, k = 5 gives row 1, col 2: an empty point named
            // Empty5 at (10.05, 0, 0). k = 6 gives Piece2_0 at (-10.05, -10.05, 0).
            int row = k / 3, col = k % 3;
            int player = row == 0 ? 1 : row == 2 ? 2 : 0;
            var point = Make (player == 0 ? "Empty" + k : "Piece" + player + "_" + col);
            point.transform.position = new Vector3 ((col - 1) * Spacing, (1 - row) * Spacing, 0);
            var place = point.AddComponent<PosInMatrix> ();
            place.player = player;
            place.j = row;
            place.i = col;
            // The index is k = row * 3 + col, the order that FullMatrix.Awake and Actions.Points
            // also use.
            board.boardObjects [k] = point;
            // Empty points get no Drag child, so Actions.Drag answers that there is no piece
            // there.
            if (player == 0) {
                point.tag = "EmptySpace";
                continue;
            }
            // Actions.Drag finds this handle as the script whose transform's parent is the point,
            // then calls its DragStart and DragEnd.
            var handle = Make ("Drag", point);
            if (bluetooth) {
                var d = handle.AddComponent<BluetoothDragPieces> ();
                d.Parent = point; d.fullMatrix = board; d._connect3 = ai; d.NoOfMoves = noOfMoves;
                d.Piece_sound = pieceSound; d.wrong_move = wrongMove; d.alert = alert;
                d.wrongMoveText = wrongMoveText; d.Shadow = shadow;
                d.mainCamera = camera; d.blackTransparent = blackTransparent;
            } else {
                var d = handle.AddComponent<DragPieces> ();
                d.Parent = point; d.fullMatrix = board; d._connect3 = ai; d.NoOfMoves = noOfMoves;
                d.Piece_sound = pieceSound; d.wrong_move = wrongMove; d.alert = alert;
                d.wrongMoveText = wrongMoveText; d.Shadow = shadow;
            }
        }

        var matchWon = Make ("MatchWonPopUp", null, false);
        matchWon.AddComponent<MatchWonPopUpDataSaved> ()._fullMatrix = board;
        if (bluetooth) {
            camera.AddComponent<NetworkView> ();
            // Trial goes on the camera beside the NetworkView because it sends through
            // GetComponent<NetworkView>() on its own object. Its Start reads the board that
            // FullMatrix.Awake has already filled.
            var trial = camera.AddComponent<Trial> ();
            trial.fullMatrix = board;
            trial.blackTransparent = blackTransparent;
            trial.NoOfMoves = noOfMoves;
        }
    }
}
