/*
 * Drives the board scenes through Game and checks the rows, piece positions, turn flag, move
 * counter and win checks after each drag or wait. Rows read from row 0 down, with one player digit
 * per point. A drag gives the source row and column, then the target row and column. TwoPlayers
 * and Computer arrange the board before the first frame, so the scripts start on that board.
 */
using System.Linq;
using LostPolygon.AndroidBluetoothMultiplayer.Examples;
using UnityEngine;
using Xunit;

public class BoardTests
{
    static void TwoPlayers (string rows = null)
    {
        Game.Start ("GamePlayVer1");
        if (rows != null)
            Game.Arrange (rows);
        Engine.Step ();
    }

    [Fact]
    public void A_move_swaps_the_piece_with_the_empty_point_passes_the_turn_and_counts_down ()
    {
        TwoPlayers ();
        Game.Do ("drag 0 1 1 1");
        Assert.Equal ("101/010/222", Game.Rows ());
        // The two pieces trade places: the moved 1 now stands at the centre's origin, and the
        // empty piece stands one Spacing above it.
        Assert.Equal (new Vector3 (0, 0, 0), Game.Board._fullMatrix [1, 1].transform.position);
        Assert.Equal (new Vector3 (0, Scenes.Spacing, 0), Game.Board._fullMatrix [0, 1].transform.position);
        // The flag is false while the 1s are on turn and becomes true after their move.
        Assert.True (Connect3Static.IsPlayer1_Plays);
        Assert.Equal ("NO. OF MOVES : 29", Game.Text ("NoOfMoves"));
    }

    [Fact]
    public void A_piece_of_the_side_not_on_turn_does_not_follow ()
    {
        TwoPlayers ();
        // Row 2 holds the 2s, which are not on turn, so nothing moves and the flag stays false.
        Game.Do ("drag 2 1 1 1");
        Assert.Equal ("111/000/222", Game.Rows ());
        Assert.False (Connect3Static.IsPlayer1_Plays);
        Assert.Equal (new Vector3 (0, -Scenes.Spacing, 0), Game.Board._fullMatrix [2, 1].transform.position);
    }

    [Fact]
    public void A_short_drag_is_a_tap ()
    {
        TwoPlayers ();
        Game.Do ("drag 0 1 0 1");
        Assert.Equal ("111/000/222", Game.Rows ());
        Assert.Equal ("NO. OF MOVES : 30", Game.Text ("NoOfMoves"));
        Assert.Equal (0, Actions.Named ("WrongMoveSound").GetComponent<AudioSource> ().plays);
    }

    [Fact]
    public void A_drop_on_an_unconnected_point_goes_back ()
    {
        TwoPlayers ();
        // Top middle to middle left is a diagonal step, which the test expects to be refused like
        // an unconnected point.
        Game.Do ("drag 0 1 1 0");
        Assert.Equal ("111/000/222", Game.Rows ());
        Assert.Equal (new Vector3 (0, Scenes.Spacing, 0), Game.Board._fullMatrix [0, 1].transform.position);
        Assert.False (Connect3Static.IsPlayer1_Plays);
    }

    [Fact]
    public void A_drop_on_an_occupied_point_goes_back_with_the_wrong_move_blink ()
    {
        TwoPlayers ("111/020/202");
        Game.Do ("drag 0 1 0 0");
        Assert.Equal ("111/020/202", Game.Rows ());
        Assert.True (Game.Shown ("Alert"));
        Game.Do ("wait 1.5");
        Assert.False (Game.Shown ("Alert"));
    }

    [Fact]
    public void A_drop_on_an_empty_neighbour_lands_while_a_farther_one_is_empty_too ()
    {
        TwoPlayers ();
        // The board goes 101/010/222, then 101/210/022, then the centre 1 moves back up to give
        // 111/200/022. Three moves take the counter from 30 to 27.
        Game.Do ("drag 0 1 1 1", "drag 2 0 1 0", "drag 1 1 0 1");
        Assert.Equal ("111/200/022", Game.Rows ());
        Assert.Equal ("NO. OF MOVES : 27", Game.Text ("NoOfMoves"));
    }

    [Fact]
    public void Each_side_wins_with_a_line_but_not_with_its_home_row ()
    {
        // A side's own home row doesn't win. A row, column or diagonal elsewhere does, including
        // the other side's home row.
        var rules = new[] { ("111/000/222", false, false), ("000/111/222", true, false), ("222/000/111", true, true),
            ("120/120/102", true, false), ("201/020/112", false, true) };
        foreach (var (rows, blue, red) in rules) {
            TwoPlayers (rows);
            var drag = Engine.Behaviours.OfType<DragPieces> ().First ();
            // Pairing each result with its rows names the failing layout in the assertion message.
            Assert.Equal ((rows, blue), (rows, drag.hasBlueWon ()));
            Assert.Equal ((rows, red), (rows, drag.hasRedWon ()));
        }
    }

    static void Computer (string rows)
    {
        Game.Start ("GamePlayVerSinglePlayer");
        Game.Arrange (rows);
        // This is set after loading but before the first frame, so the computer's side moves
        // first.
        Connect3Static.WhosFirstTurn = "Player2";
    }

    [Fact]
    public void The_computer_answers_a_move_and_counts_down ()
    {
        Game.Start ("GamePlayVerSinglePlayer");
        Engine.Step ();
        Game.Do ("drag 0 1 1 1", "wait 2");
        Assert.Equal ("101", Game.Rows ().Substring (0, 3));
        Assert.Equal (1, Game.Board._fullMatrix [1, 1].player);
        Assert.Equal (3, Game.Rows ().Count (c => c == '2'));
        Assert.NotEqual ("101/010/222", Game.Rows ());
        Assert.Equal ("NO. OF MOVES : 48", Game.Text ("NoOfMoves"));
        Assert.False (Connect3Static.IsPlayer1_Plays);
        Assert.False (Game.Shown ("BlackTransparent"));
    }

    [Fact]
    public void The_computer_takes_a_win_in_one_and_then_stops ()
    {
        // The 2s at top right and centre need the bottom left to make a diagonal, and the
        // bottom-middle 2 steps there.
        Computer ("112/120/020");
        Game.Do ("wait 2");
        Assert.Equal ("112/120/200", Game.Rows ());
        // Even with the turn handed over again, the won game gets no further move.
        Connect3Static.IsPlayer1_Plays = true;
        Game.Do ("wait 2");
        Assert.Equal ("112/120/200", Game.Rows ());
    }

    [Fact]
    public void With_no_win_in_reach_the_computer_steps_into_the_centre ()
    {
        // With no line in reach, the bottom-right 2 takes the centre.
        Computer ("111/200/202");
        Game.Do ("wait 2");
        Assert.Equal ("111/220/200", Game.Rows ());
    }

    [Fact]
    public void The_computer_blocks_a_win_in_one_and_its_search_leaves_the_pieces_as_they_were ()
    {
        // The 1s at top left and centre need the empty bottom right, and the 2 above it fills that
        // point.
        Computer ("120/012/210");
        // Each object's player is recorded here, so the check below shows the search undid its
        // trial moves.
        var players = Game.Board.boardObjects.ToDictionary (o => o, o => o.GetComponent<PosInMatrix> ().player);
        Game.Do ("wait 2");
        Assert.Equal (2, Game.Board._fullMatrix [2, 2].player);
        Assert.All (players, p => Assert.Equal (p.Value, p.Key.GetComponent<PosInMatrix> ().player));
        Assert.Equal ("GamePlayVerSinglePlayer", Application.loadedLevelName);
    }
}
