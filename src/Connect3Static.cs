/*
 * Keeps static fields shared by any code that references the class: flags, counters, turn markers,
 * piece and mode strings, position lists and a matrix. The values last as long as the application
 * domain, so they carry over Unity scene loads until something resets them.
 */
using UnityEngine;
using System.Collections.Generic;

public static class Connect3Static {

    #region helper bool

    public static bool isGrid_initialised;
    public static int player1_won;
    public static int player2_won;
    public static int matchdrawn;
    public static bool IsResultPopUpActive;
    public static int No_of_Moves;
    public static int aspectRatio;

    public static string GameMode = string.Empty;
    public static string PlayerSelection = string.Empty;
    public static string Player1_Piece = "Blue";
    public static string WhosFirstTurn = "Player1";

    #endregion

    // Is Player 1 Turn
    public static bool IsPlayer1_Plays;

    // Is Player 2 Turn
    public static bool IsPlayer2_Plays;

    /// <summary>
    /// These lists and the two-dimensional matrix start as null, because the class itself never
    /// initialises them.
    /// </summary>
    public static List<Vector3> Positions_Of_Nine_Points;
    public static List<Vector2> Pos_In_Matrix_Row_col;
    public static PosInMatrix[,] _fullMatrix;
    public static List<GameObject> initialPositionOfPiece;

    public static List<Vector3> initPos;

    public static string matrixFormat = string.Empty;

    public static bool isMyTurn;

    public static int Player1Won_Num = 0;
    public static int Player2Won_Num = 0;

    //if Ads is loaded
    public static bool isAdLoaded;
}
