/*
 * Plays the computer side of a sliding game on a 3x3 board. In the player field, 1 is the user, 2
 * is the computer and 0 is an empty cell, and a side wins by filling one of the four lines through
 * the centre. Update notices the shared turn flag, puts the live board's component references into
 * temp_Matrix and schedules BestMove. BestMove tries every slide of a computer piece to an
 * adjacent empty cell, scores each with an alpha-beta Minimax whose depth depends on the game
 * mode, then swaps the chosen cells in fullMatrix while MoveTo animates the piece. Trial moves
 * write the player field of the same PosInMatrix components that fullMatrix and GRID hold, so
 * Minimax reverses every trial slide after scoring it. heuristicFunction scores the positions
 * where the search stops, line by line.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;


namespace LostPolygon.AndroidBluetoothMultiplayer.Examples
{

    public class AI : MonoBehaviour
    {

        /// <summary>
        /// Its AudioSource is played at the start of each animated computer move in MoveTo.
        /// </summary>
        public GameObject Piece_sound;
        public GameObject blue, red, white, par;
        /// <summary>
        /// Its Text component shows the moves left; BestMove sets it at the end of each computer
        /// move that does not finish the game.
        /// </summary>
        public GameObject NoOfMoves;
        /// <summary>
        /// Overlay switched on when the computer's turn starts in Update and switched off only when
        /// MoveTo lands the piece.
        /// </summary>
        public GameObject blackTransparent;
        /// <summary>
        /// Live board. _fullMatrix is a 3x3 grid of PosInMatrix indexed [row, column], and BestMove
        /// swaps two of its entries when a piece moves.
        /// </summary>
        public FullMatrix fullMatrix;
        public List<MovesAndScores> rootsChildrenScores;
        public List<int> VisitedNodes;
        List<Vector2> PrevPos;
        int index, MaxPlayerTurn, MinPlayerTurn;
        /// <summary>
        /// Each row lists the flattened GRID indexes (row * 3 + column) of one line: main diagonal,
        /// middle row, middle column, anti-diagonal. For example, index 5 is cell [1, 2].
        /// </summary>
        int[,] wins;
        /// <summary>
        /// Flattened board filled by Init_Grid; heuristicFunction reads it through wins.
        /// </summary>
        public PosInMatrix[] GRID;
        /// <summary>
        /// Rebuilt by Update each turn from the same PosInMatrix references as fullMatrix, so
        /// writing player here changes the live components. GetAdjacentNodes, the position scans
        /// and the whole search read it.
        /// </summary>
        public PosInMatrix[,] temp_Matrix;
        /// <summary>
        /// Limit used by the moves counter. Each of the four known modes sets 50 in Awake; any
        /// other mode leaves it at 0.
        /// </summary>
        int no_of_moves;
        int computerTurns, medium_level_AIMove;
        // Use this for initialization
        void Awake()
        {
            medium_level_AIMove = 0;
            // GameMode is compared as exact strings, and all four branches set the same limit.
            if (Connect3Static.GameMode == "Easy")
            {
                no_of_moves = 50;
            }
            else if (Connect3Static.GameMode == "Medium")
            {
                no_of_moves = 50;
            }
            else if (Connect3Static.GameMode == "Hard")
            {
                no_of_moves = 50;
            }
            else if (Connect3Static.GameMode == "Pro")
            {
                no_of_moves = 50;
            }
        }
        void Start()
        {
            // Index 4, the centre, appears in every row, so no line can be completed without the
            // centre.
            wins = new int[4, 3] { { 0, 4, 8 }, { 3, 4, 5 }, { 1, 4, 7 }, { 2, 4, 6 } };
            PrevPos = new List<Vector2>();
            // Init_Grid runs 0.3 seconds after Start. BestMove is invoked 0.7 seconds after some
            // Update, which comes after Start, so GRID is always filled before heuristicFunction
            // first reads it.
            Invoke("Init_Grid", 0.3f);
        }

        /// <summary>
        /// Walks rows then columns, so GRID[i * 3 + j] takes the component at [i, j]. For example,
        /// [2, 1] lands at index 7.
        /// </summary>
        void Init_Grid() {
            GRID = new PosInMatrix[9];
            int index = 0;
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++) { 
                    
               GRID [index] = fullMatrix._fullMatrix[i,j].gameObject.GetComponent<PosInMatrix>();
                    GRID[index].GetComponent<PosInMatrix>().player = fullMatrix._fullMatrix[i, j].gameObject.GetComponent<PosInMatrix>().player;
                    index++;
                }

              
        }


        // Update is called once per frame
        void Update()
        {

            // Starts the computer's turn only while the shared flag is set, neither side holds a
            // line on the live board, and fewer than 50 moves have been counted.
            if (Connect3Static.IsPlayer1_Plays && !(hasBlueWon())&& !(hasRedWon()) && Connect3Static.No_of_Moves < 50)
            {
                blackTransparent.SetActive(true);
                VisitedNodes = new List<int>();
                computerTurns++;
                VisitedNodes.Clear();
                // The loop below copies references, not components, so every trial move made on
                // temp_Matrix lands on the live pieces.
                temp_Matrix = new PosInMatrix[3, 3];
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        temp_Matrix[i, j] = fullMatrix._fullMatrix[i, j];
                    }
                }
                String str = String.Empty;
                for (int i = 2; i >= 0; i--)
                {

                    for (int j = 0; j < 3; j++)
                    {
                        if (fullMatrix._fullMatrix[i, j].gameObject.GetComponent<PosInMatrix>().player == 1)
                        {
                            str += "\t1";
                        }
                        else if (fullMatrix._fullMatrix[i, j].gameObject.GetComponent<PosInMatrix>().player == 2)
                        {
                            str += "\t2";
                        }
                        else if (fullMatrix._fullMatrix[i, j].gameObject.GetComponent<PosInMatrix>().player == 0)
                        {
                            str += "\t0";
                        }
                    }
                    str += "\n";
                }
                // BestMove runs 0.7 seconds later. Clearing the flag right away stops the frames
                // in between from scheduling it again.
                Invoke("BestMove", 0.7f);
                Connect3Static.IsPlayer1_Plays = false;
            }
        }
        
        //Returns the vecotr of nodes which have the below indexes
        Vector2[] GetAdjacentNodeIndexes(int r, int c) {
            // Candidates may fall off the board; GetAdjacentNodes drops those. After that filter,
            // corners reach their two edge neighbours and the centre, edges reach their two
            // corners and the centre, and the centre reaches all eight cells. So a diagonal step
            // always starts or ends at the centre.
            if (r == 2 && c == 2)
            {
                Vector2[] v = { new Vector2(r, (c - 1)), new Vector2((r - 1), (c - 1)), new Vector2((r - 1), c) };
                return v;
            }

            else if (r == c)
            {
                // Covers [0,0] and [1,1]. For [0,0], only [0,1], [1,1] and [1,0] survive the
                // bounds filter.
                Vector2[] s = { new Vector2((r - 1), (c + 1)), new Vector2((r - 1), (c - 1)), new Vector2((r - 1), (c)), new Vector2(r, (c + 1)), new Vector2(r, (c - 1)), new Vector2((r + 1), (c - 1)), new Vector2((r + 1), (c)), new Vector2((r + 1), (c + 1)) };
                return s;
            }

            else if (r == 0 && c == 1)
            {
                // Gives up, right, left and down. Up is off the board, leaving [0,2], [0,0] and
                // [1,1].
                Vector2[] s = { new Vector2((r - 1), (c)), new Vector2(r, (c + 1)), new Vector2(r, (c - 1)), new Vector2((r + 1), (c)) };
                return s;
            }

            else if (r == 2 && c == 1)
            {
                // For [2,1], the down candidate is off the board, leaving [1,1], [2,2] and [2,0].
                Vector2[] s = { new Vector2((r - 1), (c)), new Vector2(r, (c + 1)), new Vector2(r, (c - 1)), new Vector2((r + 1), (c)) };
                return s;
            }

            else if (r == 1 && c == 0)
            {
                // For [1,0], only [0,0], [1,1] and [2,0] are in range.
                Vector2[] s = { new Vector2((r - 1), (c)), new Vector2((r - 1), (c - 1)), new Vector2(r, (c + 1)), new Vector2(r, (c - 1)), new Vector2((r + 1), (c - 1)), new Vector2((r + 1), (c)) };
                return s;
            }
            else if (r == 1 && c == 2)
            {
                // For [1,2], only [0,2], [1,1] and [2,2] are in range.
                Vector2[] s = { new Vector2((r - 1), (c + 1)), new Vector2((r - 1), (c)), new Vector2(r, (c + 1)), new Vector2(r, (c - 1)), new Vector2((r + 1), (c)), new Vector2((r + 1), (c + 1)) };
                return s;
            }
            else
            {
                // Reached for [0,2] and [2,0]. For example, [2,0] keeps [1,1], [1,0] and [2,1].
                Vector2[] s = { new Vector2((r - 1), (c + 1)), new Vector2((r - 1), (c)), new Vector2((r - 1), (c - 1)), new Vector2(r, (c + 1)), new Vector2(r, (c - 1)), new Vector2((r + 1), (c - 1)), new Vector2((r + 1), (c)), new Vector2((r + 1), (c + 1)) };
                return s;
            }
        }
        //Returns the vector of nodes which are empty
        List<Vector2> GetAdjacentNodes(int r, int c)
        {
            Vector2[] a = GetAdjacentNodeIndexes(r, c);
            List<Vector2> l = new List<Vector2>();
            for (int i = 0; i < a.Length; i++)
            {
                int x = (int)(a[i].x);
                int y = (int)(a[i].y);
                // Keeps only in-range, non-null cells whose player is 0 in temp_Matrix, which
                // Update must have filled first.
                if (x < 0 || y < 0 || x >= 3 || y >= 3)
                    continue;
                else
                {
                    if (temp_Matrix[x, y] != null && temp_Matrix[x, y].gameObject.GetComponent<PosInMatrix>().player == 0)
                    {

                        l.Add(new Vector2(x, y));

                    }

                }
            }

            return l;
        }

        //This method returns the position of all the pition pieces that have been placed by the player
        List<Vector2> GetThePositions_Player1()
        {
            List<Vector2> v = new List<Vector2>();
            int n = temp_Matrix.GetLength(0);
            int m = temp_Matrix.GetLength(1);
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < m; j++)
                {
                    if ((temp_Matrix[i, j].gameObject.GetComponent<PosInMatrix>().player) == 1)
                    {
                        // The Vector2 takes the component's j, then i. BestMove sets these to row,
                        // then column, so the result matches the (row, column) order
                        // GetAdjacentNodes expects.
                        v.Add(new Vector2((temp_Matrix[i, j].gameObject.GetComponent<PosInMatrix>().j), temp_Matrix[i, j].gameObject.GetComponent<PosInMatrix>().i));
                    }
                }
            }
            return v;
        }
        // This method returns the positions of all the position pieces that have been placed by The Computer
        List<Vector2> GetThePositions_Player2()
        {
            List<Vector2> v = new List<Vector2>();
            int n = temp_Matrix.GetLength(0);
            int m = temp_Matrix.GetLength(1);
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < m; j++)
                {
                    if ((temp_Matrix[i, j].gameObject.GetComponent<PosInMatrix>().player) == 2)
                    {
                        // Same (row, column) order as the user scan; results follow the row-major
                        // scan of temp_Matrix.
                        v.Add(new Vector2((temp_Matrix[i, j].gameObject.GetComponent<PosInMatrix>().j), temp_Matrix[i, j].gameObject.GetComponent<PosInMatrix>().i));
                    }
                }
            }
            return v;
        }
        //If the player has won this method returns true

        public bool hasBlueWon()
        {

            // Checks the same four centre lines as wins. A line counts only when all three cells
            // are non-null and hold player 1.
            if (fullMatrix._fullMatrix[0, 0] != null && fullMatrix._fullMatrix[1, 1] != null && fullMatrix._fullMatrix[2, 2] != null)
            {
                if (fullMatrix._fullMatrix[0, 0].player == fullMatrix._fullMatrix[1, 1].player &&
                fullMatrix._fullMatrix[0, 0].player == fullMatrix._fullMatrix[2, 2].player && fullMatrix._fullMatrix[0, 0].player == 1)
                {
                    return true;
                }
            }
            if (fullMatrix._fullMatrix[0, 2] != null && fullMatrix._fullMatrix[1, 1] != null && fullMatrix._fullMatrix[2, 0] != null)
            {
                if (fullMatrix._fullMatrix[0, 2].player == fullMatrix._fullMatrix[1, 1].player &&
                fullMatrix._fullMatrix[0, 2].player == fullMatrix._fullMatrix[2, 0].player && fullMatrix._fullMatrix[0, 2].player == 1)
                {
                    return true;
                }
            }
            if (fullMatrix._fullMatrix[1, 0] != null && fullMatrix._fullMatrix[1, 1] != null && fullMatrix._fullMatrix[1, 2] != null)
            {
                if (fullMatrix._fullMatrix[1, 0].player == fullMatrix._fullMatrix[1, 1].player &&
                fullMatrix._fullMatrix[1, 0].player == fullMatrix._fullMatrix[1, 2].player && fullMatrix._fullMatrix[1, 0].player == 1)
                {
                    return true;
                }
            }
            if (fullMatrix._fullMatrix[0, 1] != null && fullMatrix._fullMatrix[1, 1] != null && fullMatrix._fullMatrix[2, 1] != null)
            {
                if (fullMatrix._fullMatrix[0, 1].player == fullMatrix._fullMatrix[1, 1].player &&
                fullMatrix._fullMatrix[0, 1].player == fullMatrix._fullMatrix[2, 1].player && fullMatrix._fullMatrix[0, 1].player == 1)
                {
                    return true;
                }
            }
            return false;
        }

        public bool hasRedWon()
        {
            // Mirror of hasBlueWon on the live board, requiring player 2 in all three cells.
            if (fullMatrix._fullMatrix[0, 0] != null && fullMatrix._fullMatrix[1, 1] != null && fullMatrix._fullMatrix[2, 2] != null)
            {
                if (fullMatrix._fullMatrix[0, 0].player == fullMatrix._fullMatrix[1, 1].player && 
                fullMatrix._fullMatrix[0, 0].player == fullMatrix._fullMatrix[2, 2].player && 
                fullMatrix._fullMatrix[0, 0].player == 2)
                {
                    return true;
                }
            }
            if (fullMatrix._fullMatrix[0, 2] != null && fullMatrix._fullMatrix[1, 1] != null && fullMatrix._fullMatrix[2, 0] != null)
            {
                if (fullMatrix._fullMatrix[0, 2].player == fullMatrix._fullMatrix[1, 1].player && fullMatrix._fullMatrix[0, 2].player == 
                fullMatrix._fullMatrix[2, 0].player && fullMatrix._fullMatrix[0, 2].player == 2)
                {
                    return true;
                }
            }
            if (fullMatrix._fullMatrix[1, 0] != null && fullMatrix._fullMatrix[1, 1] != null && fullMatrix._fullMatrix[1, 2] != null)
            {
                if (fullMatrix._fullMatrix[1, 0].player == fullMatrix._fullMatrix[1, 1].player && fullMatrix._fullMatrix[1, 0].player == 
                fullMatrix._fullMatrix[1, 2].player && fullMatrix._fullMatrix[1, 0].player == 2)
                {
                    return true;
                    
                }
            }
            if (fullMatrix._fullMatrix[0, 1] != null && fullMatrix._fullMatrix[1, 1] != null && fullMatrix._fullMatrix[2, 1] != null)
            {
                if (fullMatrix._fullMatrix[0, 1].player == fullMatrix._fullMatrix[1, 1].player && fullMatrix._fullMatrix[0, 1].player == 
                fullMatrix._fullMatrix[2, 1].player && fullMatrix._fullMatrix[0, 1].player == 2)
                {
                    return true;
                }
            }
            return false;
        }


        List<Vector4> Get_All_Moves()
        {
            List<Vector4> l = new List<Vector4>();
            List<Vector2> temp = GetThePositions_Player2();
            for (int i = 0; i < temp.Count; i++)
            {
                List<Vector2> p = GetAdjacentNodes((int)temp[i].x, (int)temp[i].y);
                for (int k = 0; k < p.Count; k++)
                {
                    // Each entry packs one slide as (fromRow, fromCol, toRow, toCol), and callers
                    // read x,y as the source and z,w as the destination. For example, a piece at
                    // [0,0] with only [0,1] empty yields (0,0,0,1). The list is empty when no
                    // computer piece has an empty neighbour.
                    l.Add(new Vector4(temp[i].x, temp[i].y, p[k].x, p[k].y));
                }
            }

            return l;

        }

        List<Vector4> Get_All_Moves_User()
        {
            List<Vector4> l = new List<Vector4>();
            List<Vector2> temp = GetThePositions_Player1();
            for (int i = 0; i < temp.Count; i++)
            {
                List<Vector2> p = GetAdjacentNodes((int)temp[i].x, (int)temp[i].y);
                for (int k = 0; k < p.Count; k++)
                {
                    // Same packing for the user's pieces, used by Minimax on turn 1.
                    l.Add(new Vector4(temp[i].x, temp[i].y, p[k].x, p[k].y));
                }
            }

            return l;
        }



        public bool isValidMove(int x, int y)
        {
            // Decided by the GameObject tag of the live cell, not by its player field.
            if (fullMatrix._fullMatrix[x, y].gameObject.tag == "EmptySpace")
            {
                return true;
            }
            return false;
        }

        void GetChildrenInForUser(List<Vector4> movesList,List<Vector4> StorageList)
        {
            // Appends in order without clearing movesList, so Minimax passes a new list each call.
            for (int i = 0; i < StorageList.Count; i++)
            {
                movesList.Add(StorageList[i]);
            }
        }
        void GetChildrenInForCPU(List<Vector4> movesList, List<Vector4> StorageList)
        {
            for (int i = 0; i < StorageList.Count; i++)
            {
                movesList.Add(StorageList[i]);
            }
        }


        bool haswon()
        {
            // Every branch returns, so the first line whose three cells are all non-null decides
            // the result. Its player values are compared only with each other, not against 1 or 2.
            if (fullMatrix._fullMatrix[0, 0] != null && fullMatrix._fullMatrix[1, 1] != null && fullMatrix._fullMatrix[2, 2] != null)
            {
                if (fullMatrix._fullMatrix[0, 0].player == fullMatrix._fullMatrix[1, 1].player && 
                fullMatrix._fullMatrix[0, 0].player == fullMatrix._fullMatrix[2, 2].player)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            if (fullMatrix._fullMatrix[0, 2] != null && fullMatrix._fullMatrix[1, 1] != null && fullMatrix._fullMatrix[2, 0] != null)
            {
                if (fullMatrix._fullMatrix[0, 2].player == fullMatrix._fullMatrix[1, 1].player && 
                fullMatrix._fullMatrix[0, 2].player == fullMatrix._fullMatrix[2, 0].player)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            if (fullMatrix._fullMatrix[1, 0] != null && fullMatrix._fullMatrix[1, 1] != null && fullMatrix._fullMatrix[1, 2] != null)
            {
                if (fullMatrix._fullMatrix[1, 0].player == fullMatrix._fullMatrix[1, 1].player && 
                fullMatrix._fullMatrix[1, 0].player == fullMatrix._fullMatrix[1, 2].player)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            if (fullMatrix._fullMatrix[0, 1] != null && fullMatrix._fullMatrix[1, 1] != null && fullMatrix._fullMatrix[2, 1] != null)
            {
                if (fullMatrix._fullMatrix[0, 1].player == fullMatrix._fullMatrix[1, 1].player && 
                fullMatrix._fullMatrix[0, 1].player == fullMatrix._fullMatrix[2, 1].player)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        public bool hasBlueWon_param(PosInMatrix [,] Mat)
        {

            // Same four centre lines as hasBlueWon, read from the passed matrix. Minimax passes
            // temp_Matrix after applying a user slide.
            if (Mat[0, 0] != null && Mat[1, 1] != null && Mat[2, 2] != null)
            {
                if (Mat[0, 0].player == Mat[1, 1].player && Mat[0, 0].player == Mat[2, 2].player && Mat[0, 0].player == 1)
                {
                    return true;
                }
            }
            if (Mat[0, 2] != null && Mat[1, 1] != null && Mat[2, 0] != null)
            {
                if (Mat[0, 2].player == Mat[1, 1].player && Mat[0, 2].player == Mat[2, 0].player && Mat[0, 2].player == 1)
                {
                    return true;
                }
            }
            if (Mat[1, 0] != null && Mat[1, 1] != null && Mat[1, 2] != null)
            {
                if (Mat[1, 0].player == Mat[1, 1].player && Mat[1, 0].player == Mat[1, 2].player && Mat[1, 0].player == 1)
                {
                    return true;
                }
            }
            if (Mat[0, 1] != null && Mat[1, 1] != null && Mat[2, 1] != null)
            {
                if (Mat[0, 1].player == Mat[1, 1].player && Mat[0, 1].player == Mat[2, 1].player && Mat[0, 1].player == 1)
                {
                    return true;
                }
            }
            return false;
        }

        public bool hasRedWon_param(PosInMatrix[,] Mat)
        {
            // Player-2 version of hasBlueWon_param, used by BestMove and the computer branch of
            // Minimax.
            if (Mat[0, 0] != null && Mat[1, 1] != null && Mat[2, 2] != null)
            {
                if (Mat[0, 0].player == Mat[1, 1].player && Mat[0, 0].player == Mat[2, 2].player && Mat[0, 0].player == 2)
                {
                    return true;
                }
            }
            if (Mat[0, 2] != null && Mat[1, 1] != null && Mat[2, 0] != null)
            {
                if (Mat[0, 2].player == Mat[1, 1].player && Mat[0, 2].player == Mat[2, 0].player && Mat[0, 2].player == 2)
                {
                    return true;
                }
            }
            if (Mat[1, 0] != null && Mat[1, 1] != null && Mat[1, 2] != null)
            {
                if (Mat[1, 0].player == Mat[1, 1].player && Mat[1, 0].player == Mat[1, 2].player && Mat[1, 0].player == 2)
                {
                    return true;
                }
            }
            if (Mat[0, 1] != null && Mat[1, 1] != null && Mat[2, 1] != null)
            {
                if (Mat[0, 1].player == Mat[1, 1].player && Mat[0, 1].player == Mat[2, 1].player && Mat[0, 1].player == 2)
                {
                    return true;
                }
            }
            return false;
        }
        public void BestMove()
        {
            int val;
            // Starts below any result Minimax can return, since those stay within -1000 to 1000.
            int best = -10000;
            // Stays -1 only when the computer has no slide, which skips the move block below.
            int index_root = -1;
            int fromRow = -1;
            int fromCol = -1, toRow = -1, toCol = -1;

            Vector3 v1 = new Vector3(0, 0, 0);
            Vector3 v2 = new Vector3(0, 0, 0);
            List<Vector4> l = Get_All_Moves();
            List<int> Scores = new List<int>();
            for (int i = 0; i < l.Count; i++)
            {
                int x1 = (int)(l[i].x);
                int x2 = (int)(l[i].y);
                int y1 = (int)(l[i].z);
                int y2 = (int)(l[i].w);
                // Make the move
                temp_Matrix[x1, x2].gameObject.GetComponent<PosInMatrix>().player = 0;
                // Trial slide on the live components: the source is emptied and the destination
                // given to the computer.
                temp_Matrix[y1, y2].gameObject.GetComponent<PosInMatrix>().player = 2;

                // compute evaluation function for this
                // move.
                int d = 6;
                // Search depth in plies. The default is 6 for an unknown mode. Easy uses 2, or 4
                // while fewer than 15 moves are counted. Hard uses 7, dropping to 6 after 10
                // moves. Pro always uses 7.
                if (Connect3Static.GameMode == "Easy")
                {
                    d = 2;
                    if (Connect3Static.No_of_Moves < 15)
                    {
                        d = 4;
                    }
                   
                }
                else if (Connect3Static.GameMode == "Medium")
                {
                    d = 4;
                    // Range with int bounds excludes the upper one, so rand is 0, 1 or 2, giving
                    // depth 2 one time in three and 4 otherwise. It is drawn again for each
                    // candidate, so candidates in one turn can be searched to different depths.
                    // After 20 moves, depth is always 2.
                    int rand = UnityEngine.Random.Range(0, 3);
                    if (rand == 0)
                    {
                        d = 2;
                    }
                    else if (rand == 1 || rand == 2)
                    {
                        d = 4;
                    }
                    if (Connect3Static.No_of_Moves > 20)
                    {
                        d = 2;
                    }
                }
                else if (Connect3Static.GameMode == "Hard")
                {
                    d = 7;
                    if (Connect3Static.No_of_Moves > 10)
                    {
                        d = 6;
                    }
                }
                else if (Connect3Static.GameMode == "Pro")
                {
                    d = 7;

                }
                 // The user replies next (turn 1). Each candidate starts with the full -1000..1000
                 // window, so no bound carries over between candidates.
                 val = Minimax(d, 1, -1000, 1000);
                Scores.Add(val);
                // A slide that completes a computer line is taken at once. The break leaves this
                // trial slide applied, and the swap below sets both cells' player values again.
                if (hasRedWon_param(temp_Matrix))
                {

                    index_root = i;
                    break;
                }
                else
                {
                    // Using >= gives ties to the later slide in list order. For example, scores
                    // 10, 10, 5 pick index 1.
                    if (val >= best)
                    {
                        best = val;
                        index_root = i;
                    }
                }
                    // Undo computer move
                    temp_Matrix[x1, x2].gameObject.GetComponent<PosInMatrix>().player = 2;
                    temp_Matrix[y1, y2].gameObject.GetComponent<PosInMatrix>().player = 0;
                  }
            
            

                if (index_root != -1)
                {

                    fromRow = (int)l[index_root].x;
                    fromCol = (int)l[index_root].y;
                    toRow = (int)l[index_root].z;
                    toCol = (int)l[index_root].w;
                    Debug.Log(fromRow + "," + fromCol + "," + toRow + "," + toCol);

                    // Both world positions are read before any entry is swapped, so v1 and v2 are
                    // the old source and target positions.
                    v1 = fullMatrix._fullMatrix[fromRow, fromCol].gameObject.transform.position;
                    v2 = fullMatrix._fullMatrix[toRow, toCol].gameObject.transform.position;
                    // p holds the piece's component so it can be stored at the target after the
                    // target's component has moved into the source slot.
                    PosInMatrix p = fullMatrix._fullMatrix[fromRow, fromCol].gameObject.GetComponent<PosInMatrix>();
                    StartCoroutine(MoveTo(fullMatrix._fullMatrix[fromRow, fromCol].gameObject, v1, v2));


                    // The target's empty-cell component takes the source slot, with j set to the
                    // row, i to the column, and player 0.
                    fullMatrix._fullMatrix[fromRow, fromCol] = fullMatrix._fullMatrix[toRow, toCol].gameObject.GetComponent<PosInMatrix>();
                    fullMatrix._fullMatrix[fromRow, fromCol].gameObject.GetComponent<PosInMatrix>().j = fromRow;
                    fullMatrix._fullMatrix[fromRow, fromCol].gameObject.GetComponent<PosInMatrix>().i = fromCol;
                    fullMatrix._fullMatrix[fromRow, fromCol].gameObject.GetComponent<PosInMatrix>().player = 0;


                    // The empty-cell object jumps straight to the old piece position, while the
                    // piece glides to v2 in MoveTo.
                    fullMatrix._fullMatrix[toRow, toCol].gameObject.transform.position = v1;


                    // The piece's component now sits at the target with matching j and i, and
                    // player 2 below.
                    fullMatrix._fullMatrix[toRow, toCol] = p;
                    fullMatrix._fullMatrix[toRow, toCol].gameObject.GetComponent<PosInMatrix>().j = toRow;
                    fullMatrix._fullMatrix[toRow, toCol].gameObject.GetComponent<PosInMatrix>().i = toCol;



                    fullMatrix._fullMatrix[toRow, toCol].gameObject.GetComponent<PosInMatrix>().player = 2;

                    // A slide keeps three cells for each side and three empty. Any other tally
                    // reloads the current scene.
                    int countPlayer1 = 0;
                    int countPlayer2 = 0;
                    int countPlayer0 = 0;
                    for (int i = 2; i >= 0; i--)
                    {

                        for (int j = 0; j < 3; j++)
                        {
                            if (fullMatrix._fullMatrix[i, j].gameObject.GetComponent<PosInMatrix>().player == 1)
                            {
                                countPlayer1++;
                            }
                            else if (fullMatrix._fullMatrix[i, j].gameObject.GetComponent<PosInMatrix>().player == 2)
                            {
                                countPlayer2++;
                            }
                            else if (fullMatrix._fullMatrix[i, j].gameObject.GetComponent<PosInMatrix>().player == 0)
                            {
                                countPlayer0++;
                            }
                        }
                    }

                    if (countPlayer1 != 3 || countPlayer2 != 3 || countPlayer0 != 3)
                    {
                        Debug.Log("hit it");
                        Application.LoadLevel(Application.loadedLevelName);
                    }


                }

            // Clears the flag again, then returns before counting the move if either side now
            // holds a line.
            Connect3Static.IsPlayer1_Plays = false;
                if(hasRedWon() || hasBlueWon())
                {
                    return;
                }
                Connect3Static.No_of_Moves++;
                // Shows the limit minus the shared count. For example, 50 and 12 give "NO. OF
                // MOVES : 38".
                NoOfMoves.GetComponent<Text>().text = "NO. OF MOVES : " + (no_of_moves - Connect3Static.No_of_Moves).ToString();

            }

        
		/// <summary>
		/// Coroutine started by BestMove. It plays the move sound, then moves g one step per frame.
		/// </summary>
		IEnumerator MoveTo(GameObject g, Vector3 OldPos, Vector3 NewPos)
        {
           
            Piece_sound.GetComponent<AudioSource>().Play();     
            float timeSinceStarted = 0f;

			while (true)
			{

				// Lerp clamps its fraction to 1. At four units per second the fraction reaches 1
				// after about 0.25 seconds, the position then equals NewPos and the loop ends.
				timeSinceStarted += 4f * Time.deltaTime;
				
				g.transform.position = Vector3.Lerp(OldPos, NewPos, timeSinceStarted);

                if (g.transform.position == NewPos)
                {
                    // The overlay shown in Update stays up until the piece lands here.
                    blackTransparent.SetActive(false);
                    g.transform.position = NewPos;
                    yield break;
                }
				yield return null;
			}
		}
		/// <summary>
		/// Scores the board through GRID, which shares components with temp_Matrix, so trial moves
		/// are included. For each line, the table is indexed by [computer (player-2) count, user
		/// (player-1) count], as the computer maximizes. Two player-2 pieces and no player-1 piece
		/// add 10; one of each add 0; one player-1 piece alone adds -1.
		/// </summary>
		int heuristicFunction() {
			// Rows and columns both run from 0 to 3 pieces in one line. Any line holding both
			// kinds scores 0, and three user pieces alone give -100.
			int[,] value = { 
			                 { 0, -1, -10, -100 }, 
			                 { 1, 0, 0, 0 },
			                 { 10, 0, 0, 0 },
			                 { 100, 0, 0, 0 }
			};

			int i, j;
			int score = 0;
			for (i = 0; i < 4; i += 1) {
				int countMax = 0;
				int countMin = 0;
				for (j = 0; j < 3; j++) {
					// The three cells of each line come from one row of wins. A null entry or
					// player 0 counts for neither side.
					if (GRID [wins [i, j]] != null && GRID [wins [i, j]].gameObject.GetComponent<PosInMatrix> ().player == 2) {
						countMax++;
					} else if (GRID [wins [i, j]] != null && GRID [wins [i, j]].gameObject.GetComponent<PosInMatrix> ().player == 1) {
						countMin++;
					}
				}
				// Summed over the four lines. For example, the computer alone twice on the
				// diagonal (10), the user alone once in the middle row (-1) and two empty lines
				// (0) give 9. The total stays within -400 to 400.
				score += value [countMax, countMin];
			}

			return score;
		}


        /// <summary>
        /// Alpha-beta search over slides. Turn 2 is the computer, which raises alpha, and turn 1 is
        /// the user, which lowers beta; depth counts the plies left.
        /// </summary>
        public int Minimax(int depth, int turn, int alpha, int beta)
        {
            int score = 0;
            List<Vector4> m = new List<Vector4>();
            if (turn == 1)
            {
                // Moves are gathered from temp_Matrix as it stands with every trial slide made
                // above this call still applied.
                GetChildrenInForUser(m, Get_All_Moves_User());
            }
            else
            {
                GetChildrenInForCPU(m, Get_All_Moves());
            }
            // A side with no slide, or a depth of 0, ends the branch with heuristicFunction, whose
            // range stays well inside the ±1000 given to a completed line.
            if (m.Count == 0 || depth == 0)
                // Return evaluation function value of
               
                return heuristicFunction() ;
            if (turn == 2)
            {
                for (int i = 0; i < m.Count; i++)
                {
                    temp_Matrix[(int)m[i].z, (int)m[i].w].gameObject.GetComponent<PosInMatrix>().player = 2;
                    temp_Matrix[(int)m[i].x, (int)m[i].y].gameObject.GetComponent<PosInMatrix>().player = 0;
                    // A completed computer line scores 1000 without further search. Depth does not
                    // change this value, so a quick win and a slow one score the same.
                    if (hasRedWon_param(temp_Matrix))
                    {
                        score = 1000;
                    }
                    else
                    {
                        score = Minimax(depth - 1, 1, alpha, beta);
                    }
                    // alpha only rises, starting from the caller's bound, so the value returned is
                    // never below it.
                    if (score >= alpha)
                    {
                        alpha = score;

                    }
                    // The undo restores the destination to 0 and the source to 2. It runs before
                    // the cutoff test, so a break never leaves a trial slide applied.
                    temp_Matrix[(int)m[i].z, (int)m[i].w].gameObject.GetComponent<PosInMatrix>().player = 0;
                    temp_Matrix[(int)m[i].x, (int)m[i].y].gameObject.GetComponent<PosInMatrix>().player = 2;
                  
                    // The user above already has a reply worth at most beta, so further computer
                    // slides here cannot change the result.
                    if (alpha >= beta)
                    {
                        break;
                    }

                }
                // Returns alpha, kept within the caller's window.
                return alpha;
            }
            else
            {
                for (int i = 0; i < m.Count; i++)
                {
                    // The user's trial slide is applied to the shared components and restored
                    // after it is scored.
                    temp_Matrix[(int)m[i].z, (int)m[i].w].gameObject.GetComponent<PosInMatrix>().player = 1;
                    temp_Matrix[(int)m[i].x, (int)m[i].y].gameObject.GetComponent<PosInMatrix>().player = 0;
                    // -1000 for a completed user line, the mirror of the computer's 1000.
                    if (hasBlueWon_param(temp_Matrix)) {
                        score = -1000;
                    }
                    else {
                        score = Minimax(depth - 1, 2, alpha, beta);
                    }
                    // beta only falls, starting from the caller's bound, so the value returned is
                    // never above it.
                    if (score <= beta)
                    {
                        beta = score;
                    }
                    // Restores destination 0 and source 1 before the cutoff, as in the computer
                    // branch.
                    temp_Matrix[(int)m[i].z, (int)m[i].w].gameObject.GetComponent<PosInMatrix>().player = 0;
                    temp_Matrix[(int)m[i].x, (int)m[i].y].gameObject.GetComponent<PosInMatrix>().player = 1;
                    
                    // The computer above already has an option worth at least alpha, so it would
                    // not choose this branch.
                    if (beta <= alpha)
                    {
                        break;
                    }
                }
                // Returns beta, kept within the caller's window.
                return beta;
            }
        }
    }
}
