/*
 * Lets a piece on a 3x3 board be dragged onto an empty neighbouring cell, swaps it with that cell
 * in the shared board matrix, and passes the turn. DragStart records where the piece started and
 * fills two parallel static lists in Connect3Static with the world positions and matrix indexes of
 * its empty neighbours. Update moves the piece with the pointer while a drag is active and it is
 * that piece's side's turn. DragEnd picks the nearest candidate in range and either swaps or sends
 * the piece back, playing sounds or a blinking warning on rejected drops. So a drag needs
 * DragStart, then DragEnd. Below these sit board queries: neighbour and empty-cell listing, and
 * win checks for player values 1 and 2.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

namespace LostPolygon.AndroidBluetoothMultiplayer.Examples
{

	/// <summary>
	/// Parent is the object that is actually dragged and swapped. Its PosInMatrix gives this
	/// component the piece's board position and player value, rather than this component's own
	/// transform.
	/// </summary>
	public class DragPieces : MonoBehaviour
	{

		/// <summary>
		/// Its AudioSource plays when a drop onto a neighbouring cell is accepted.
		/// </summary>
		public GameObject Piece_sound;
		/// <summary>
		/// Its AudioSource is the wrong-move sound, played by BlinkWrongMove and by the
		/// rejected-drop checks in DragEnd.
		/// </summary>
		public GameObject wrong_move;
		/// <summary>
		/// Shown for the length of the warning blink in BlinkWrongMove, together with
		/// wrongMoveText.
		/// </summary>
		public GameObject alert;
		public Text wrongMoveText;
		/// <summary>
		/// _connect3.GRID is rebuilt from the board matrix after every accepted swap, as a 9-slot
		/// row-major array.
		/// </summary>
		public AI _connect3;
		private bool IsPlayer1;
		private bool IsPlayer2;
		/// <summary>
		/// Visible only during a drag: DragStart turns it on and both branches of DragEnd turn it
		/// off.
		/// </summary>
		public GameObject Shadow;
		public List<MovesAndScores> rootsChildrenScores;
		public GameObject Parent;
		public Canvas GameCanvas;
		private float distance;
		public Transform Projectile;
		private Transform myTransform;
		public Transform Target;
		private Vector3 mousePosition;
		public GameObject pos2;
		/// <summary>
		/// _fullMatrix holds the PosInMatrix of each cell, indexed [row, col] by the loops here.
		/// The posN_pos fields are world drop targets numbered row-major from 1, so pos5_pos
		/// belongs to [1,1].
		/// </summary>
		public FullMatrix fullMatrix;
		private Vector3 screenSpace;
		private Vector3 PrevPos;
		private Vector3 UpdatePos;
		/// <summary>
		/// Set by DragStart and cleared by DragEnd; Update only moves the piece while it is true.
		/// </summary>
		public bool IsDragStart;
		public bool IsDirectionDone;
		public bool IsPosInLineCreate;
		private float gravity = 1F;
		public float firingAngle = 45.0f;
		private Vector3 curPosition;
		/// <summary>
		/// World position of the piece when the current drag began. It is the snap-back target, the
		/// reference for every distance test in DragEnd, and the new position of the empty cell's
		/// object after a swap.
		/// </summary>
		private Vector3 PermanentPevPos;
		private List<Vector2> PositionList;
		private List<Vector3> PosInLine;
		private Vector3 screenSpaceNew;
		private Vector3 curScreenSpace;
		private Vector3 offset;
		private Vector3 PrevMousePos;
		private Vector3 CurMousePos;
		private Vector3 PrevGoPos;
		private Vector3 CurGoPos;

		/// <summary>
		/// Label showing the remaining moves, the limit in no_of_moves minus
		/// Connect3Static.No_of_Moves.
		/// </summary>
		public GameObject NoOfMoves;
		/// <summary>
		/// Move limit for this scene; DragEnd adds one to Connect3Static.No_of_Moves on each
		/// accepted swap.
		/// </summary>
		private int no_of_moves;
		private bool IsForward;


		void Awake ()
		{
			// In the single-player scene each of the four listed GameMode values gives a limit of
			// 50, and any other scene gives 30. A GameMode outside those four names leaves the
			// limit at 0.
			if (Application.loadedLevelName == "GamePlayVerSinglePlayer") {
				if (Connect3Static.GameMode == "Easy") {
					no_of_moves = 50;
				} else if (Connect3Static.GameMode == "Medium") {
					no_of_moves = 50;
				} else if (Connect3Static.GameMode == "Hard") {
					no_of_moves = 50;
				} else if (Connect3Static.GameMode == "Pro") {
					no_of_moves = 50;
				}
			} else {
				no_of_moves = 30;
			}
			
			// Example: a limit of 30 with 4 moves already counted shows NO. OF MOVES : 26.
			NoOfMoves.GetComponent<Text> ().text = "NO. OF MOVES : " + (no_of_moves - Connect3Static.No_of_Moves).ToString ();
		}

		/// <summary>
		/// Setting IsPlayer1_Plays to true is the state in which Update lets pieces with player
		/// value 2 follow the pointer.
		/// </summary>
		void Player2_first ()
		{
			Connect3Static.IsPlayer1_Plays = true;
		}		 

		// Use this for initialization
		void Start ()
		{
			// WhosFirstTurn Player1 clears IsPlayer1_Plays, which is the state in which Update
			// lets player-1 pieces be dragged. Any other value leaves the flag as it was.
			if (Connect3Static.WhosFirstTurn == "Player1") {
				Connect3Static.IsPlayer1_Plays = false;
			} else if (Connect3Static.WhosFirstTurn == "Player2") {
				Connect3Static.IsPlayer1_Plays = true;
			}
			IsPlayer1 = false;
			IsPlayer2 = true;
			curScreenSpace = Camera.main.WorldToScreenPoint (this.transform.position);
			distance = 1000f;
			myTransform = this.transform;
			PositionList = new List<Vector2> ();
			PosInLine = new List<Vector3> ();
			IsDragStart = false;
			screenSpace = Camera.main.WorldToScreenPoint (this.transform.position);
			// The start position comes from Parent, the object that is dragged, not from this
			// component's own transform.
			PermanentPevPos = Parent.transform.position;
		
			curPosition = this.transform.position;
		}

	

		/// <summary>
		/// Fills a fresh 9-slot GRID row-major, so cell [row, col] lands at index 3*row + col; for
		/// example [2,1] goes to index 7. DragEnd repeats the same loop after each swap.
		/// </summary>
		void Initialise_Grid ()
		{
			_connect3.GRID = new PosInMatrix[9];
			int count = 0;
			for (int row = 0; row < 3; row++) {
				for (int col = 0; col < 3; col++) {
					_connect3.GRID [count] = fullMatrix._fullMatrix [row, col].gameObject.GetComponent<PosInMatrix> ();
					_connect3.GRID [count].GetComponent<PosInMatrix> ().player = fullMatrix._fullMatrix [row, col].gameObject.GetComponent<PosInMatrix> ().player;
					count++;
				}
			}
		}

		#region Valid Move       
		/// <summary>
		/// A cell counts as valid only if it is present and its object carries the EmptySpace tag.
		/// Throughout this class the tag, not the player value, marks an empty cell.
		/// </summary>
		public bool isValidMove (int x, int y)
		{        
			if (fullMatrix._fullMatrix [x, y] != null && fullMatrix._fullMatrix [x, y].gameObject.tag == "EmptySpace") {
				return true;
			}
			return false;
		}
		#endregion

		/// <summary>
		/// Appends points to PosInLine, with j stepping by 0.02 from 0, so they run from StartPos
		/// toward EndPos. z is taken from Parent so every point lies at the piece's depth. The list
		/// is never cleared here.
		/// </summary>
		private void PositionInTheLine (Vector3 StartPos, Vector3 EndPos)
		{
			
			for (float j = 0.0f; j < 1f; j += 0.02f) {
				PosInLine.Add (new Vector3 ((1 - j) * StartPos.x + (j) * EndPos.x, (1 - j) * StartPos.y + (j) * EndPos.y, Parent.transform.position.z));
			}
		}



		#region Movement
		/// <summary>
		/// Each frame of a drag the piece follows the pointer, but only on its side's turn. Pieces
		/// with player value 1 move while IsPlayer1_Plays is false, and pieces with value 2 move
		/// while it is true. A piece with any other value never follows.
		/// </summary>
		void Update ()
		{
		
			if (IsDragStart) {
			    
				if (Parent.GetComponent<PosInMatrix> ().player == 1) {
					if (Connect3Static.IsPlayer1_Plays == false) {
						
							// PermanentPevPos.z is passed as the depth argument of
							// ScreenToWorldPoint, so the same depth is used on every frame of the
							// drag.
							Parent.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, PermanentPevPos.z));
					}
				} else if (Parent.GetComponent<PosInMatrix> ().player == 2) {
					if (Connect3Static.IsPlayer1_Plays == true) {
							Parent.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, PermanentPevPos.z));
					
					}
				}
			
			}
		}


		/// <summary>
		/// Begins a drag: records the start position, then lists the empty cells this piece may
		/// move to. The two Connect3Static lists are parallel. Entry k of Positions_Of_Nine_Points
		/// is the world target for the matrix index held in entry k of Pos_In_Matrix_Row_col, and
		/// DragEnd relies on that pairing.
		/// </summary>
		public void DragStart ()
		{

			Shadow.SetActive (true);
			// Refreshed on every drag start, so a snap-back always returns the piece to where this
			// drag began.
			PermanentPevPos = Parent.transform.position;
			curPosition = Parent.transform.position;
			PrevGoPos = Parent.transform.position;
			PrevMousePos = Input.mousePosition;
			curScreenSpace = Camera.main.WorldToScreenPoint (this.transform.position);
			screenSpaceNew = Camera.main.WorldToScreenPoint (this.transform.position);
			offset = this.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
			IsDragStart = true;
			PrevPos = Input.mousePosition;
			// New lists for each drag. DragEnd reads them, and nothing else in this class fills
			// them.
			Connect3Static.Positions_Of_Nine_Points = new List<Vector3> ();
			Connect3Static.Pos_In_Matrix_Row_col = new List<Vector2> ();
			// The piece's j and i values are compared as first and second matrix index. A corner
			// reaches its two edge neighbours and the centre, an edge midpoint reaches the two
			// corners beside it and the centre, and the centre reaches all eight cells. If j and i
			// match none of these cases, both lists stay empty.
			if (Parent.GetComponent<PosInMatrix> ().j == 0 && Parent.GetComponent<PosInMatrix> ().i == 0) {
			
				#region  position 0,0 in 3x3 matrix
				// Example: a piece at [0,0] with [0,1] and [1,1] empty gets the candidates
				// pos2_pos and pos5_pos, paired with (0,1) and (1,1).
				if (fullMatrix._fullMatrix [0, 1].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos2_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (0, 1));
	
				}
				if (fullMatrix._fullMatrix [1, 0].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos4_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (1, 0));
	
				}
				if (fullMatrix._fullMatrix [1, 1].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos5_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (1, 1));
	
				}
				#endregion
				
			} else if (Parent.GetComponent<PosInMatrix> ().j == 0 && Parent.GetComponent<PosInMatrix> ().i == 1) {


				#region  position 0,1 in 3x3 matrix
				if (fullMatrix._fullMatrix [0, 0].gameObject.tag == "EmptySpace") {
	
					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos1_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (0, 0));
	
				}
				if (fullMatrix._fullMatrix [0, 2].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos3_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (0, 2));
	
				}

				if (fullMatrix._fullMatrix [1, 1].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos5_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (1, 1));
	
				}
				#endregion
				
			} else if (Parent.GetComponent<PosInMatrix> ().j == 0 && Parent.GetComponent<PosInMatrix> ().i == 2) {
				
				#region  position 0,2 in 3x3 matrix
				if (fullMatrix._fullMatrix [0, 1].gameObject.tag == "EmptySpace") {
	
					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos2_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (0, 1));
	
				}
				if (fullMatrix._fullMatrix [1, 2].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos6_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (1, 2));
				}

				if (fullMatrix._fullMatrix [1, 1].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos5_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (1, 1));
	
				}
				#endregion
				
				
			} else if (Parent.GetComponent<PosInMatrix> ().j == 1 && Parent.GetComponent<PosInMatrix> ().i == 0) {
				
				#region  position 1,0 in 3x3 matrix
				if (fullMatrix._fullMatrix [0, 0].gameObject.tag == "EmptySpace") {
	
					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos1_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (0, 0));
	
				}
				if (fullMatrix._fullMatrix [1, 1].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos5_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (1, 1));
	
				}
				if (fullMatrix._fullMatrix [2, 0].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos7_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (2, 0));
	
				}
				#endregion
				
			} else if (Parent.GetComponent<PosInMatrix> ().j == 1 && Parent.GetComponent<PosInMatrix> ().i == 1) {
				#region  position 1,1 in 3x3 matrix
				// Centre piece: all eight other cells are checked, in row-major order, so the
				// candidate order follows the board order.
				if (fullMatrix._fullMatrix [0, 0].gameObject.tag == "EmptySpace") {
	
					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos1_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (0, 0));
	
				}
				if (fullMatrix._fullMatrix [0, 1].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos2_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (0, 1));
	
				}
				if (fullMatrix._fullMatrix [0, 2].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos3_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (0, 2));
	
				}
				if (fullMatrix._fullMatrix [1, 0].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos4_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (1, 0));
	
				}
				if (fullMatrix._fullMatrix [1, 2].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos6_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (1, 2));
	
				}
				if (fullMatrix._fullMatrix [2, 0].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos7_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (2, 0));
	
				}
				if (fullMatrix._fullMatrix [2, 1].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos8_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (2, 1));
	
				}
				if (fullMatrix._fullMatrix [2, 2].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos9_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (2, 2));
	
				}
				#endregion
				
			} else if (Parent.GetComponent<PosInMatrix> ().j == 1 && Parent.GetComponent<PosInMatrix> ().i == 2) {
				
				#region  position 1,2 in 3x3 matrix
				if (fullMatrix._fullMatrix [0, 2].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos3_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (0, 2));
	
				}
				if (fullMatrix._fullMatrix [1, 1].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos5_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (1, 1));
	
				}
				if (fullMatrix._fullMatrix [2, 2].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos9_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (2, 2));
	
				}
				#endregion
				
			} else if (Parent.GetComponent<PosInMatrix> ().j == 2 && Parent.GetComponent<PosInMatrix> ().i == 0) {
				
				#region  position 2,0 in 3x3 matrix
				if (fullMatrix._fullMatrix [1, 0].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos4_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (1, 0));
	
				}
				if (fullMatrix._fullMatrix [1, 1].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos5_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (1, 1));
	
				}
				if (fullMatrix._fullMatrix [2, 1].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos8_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (2, 1));
	
				}
				#endregion
				
			} else if (Parent.GetComponent<PosInMatrix> ().j == 2 && Parent.GetComponent<PosInMatrix> ().i == 1) {
				
				#region position 2,1 in 3x3 matrix
				if (fullMatrix._fullMatrix [2, 0].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos7_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (2, 0));
	
				}
				if (fullMatrix._fullMatrix [1, 1].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos5_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (1, 1));
	
				}
				if (fullMatrix._fullMatrix [2, 2].gameObject.tag == "EmptySpace") {
					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos9_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (2, 2));
	
				}
				#endregion
				
			} else if (Parent.GetComponent<PosInMatrix> ().j == 2 && Parent.GetComponent<PosInMatrix> ().i == 2) {
				
				#region position 2,2 in 3x3 matrix
				if (fullMatrix._fullMatrix [2, 1].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos8_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (2, 1));
	
				}
				if (fullMatrix._fullMatrix [1, 1].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos5_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (1, 1));
	
				}
				if (fullMatrix._fullMatrix [1, 2].gameObject.tag == "EmptySpace") {

					Connect3Static.Positions_Of_Nine_Points.Add (fullMatrix.pos6_pos);
					Connect3Static.Pos_In_Matrix_Row_col.Add (new Vector2 (1, 2));
	
				}
				#endregion
				
			}
		}


		/// <summary>
		/// Ends a drag. A drop less than 1 unit from the start just returns the piece. Otherwise
		/// the nearest candidate from DragStart is tested: a passing drop swaps the piece with that
		/// empty cell and passes the turn. A failing drop returns the piece and may play the
		/// wrong-move sound or start BlinkWrongMove.
		/// </summary>
		public void DragEnd ()
		{

			// Only x and y are measured; z is ignored. Example: start (0,0) and drop (0.6,0.8)
			// give exactly 1.0, which is not greater than 1, so the else branch sends the piece
			// back.
			if (Mathf.Sqrt (Mathf.Pow (PermanentPevPos.x - Parent.transform.position.x, 2) + Mathf.Pow (PermanentPevPos.y - Parent.transform.position.y, 2)) > 1f) {
				IsDragStart = false;
				IsDirectionDone = false;
				IsPosInLineCreate = false;
				Shadow.SetActive (false);
				PrevPos = UpdatePos;
				screenSpace = Camera.main.WorldToScreenPoint (UpdatePos);
				Parent.GetComponent<RectTransform> ().eulerAngles = new Vector3 (0, 0, 0);
				// Local best distance. It starts high, so the first candidate within range always
				// becomes the best.
				float distance = 1000000f;
				// The default outcome is a return to the start; only an accepted candidate changes
				// it.
				Vector3 pos_to_go_to = PermanentPevPos;
				List<float> List_distance = new List<float> ();
				Vector3 parent_pos = Parent.transform.position;
				bool All_dist_meas = false;
				// -1 means no candidate has been chosen. The swap block below needs all four
				// indexes to be 0 or more.
				int row_to_go_to = -1;
				int col_to_go_to = -1;
				int to_get_row_pos = -1;
				int to_get_col_pos = -1;
				Vector3 temp_pos = PermanentPevPos;

				// No empty neighbour was listed. For the four edge-midpoint pieces, a drop landing
				// between 10 and 10.09 units from one of the named cells starts the blinking
				// warning. The piece still returns to its start further down.
				if (Connect3Static.Positions_Of_Nine_Points.Count == 0) {
					UnityEngine.Debug.Log ("hhhhhhhhhhhh");
					#region Invalid_Moves

					if (Parent.GetComponent<PosInMatrix> ().j == 0 && Parent.GetComponent<PosInMatrix> ().i == 1) {
						if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [1, 0].gameObject.transform.position) > 10f && Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [1, 0].gameObject.transform.position) < 10.09f) {
						
							StartCoroutine ("BlinkWrongMove");
						} else if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [1, 2].gameObject.transform.position) > 10f && Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [1, 2].gameObject.transform.position) < 10.09f) {
						
							StartCoroutine ("BlinkWrongMove");
						
						} 
					}
					if (Parent.GetComponent<PosInMatrix> ().j == 1 && Parent.GetComponent<PosInMatrix> ().i == 0) {
						if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [0, 1].gameObject.transform.position) > 10f && Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [0, 1].gameObject.transform.position) < 10.09f) {
						
							StartCoroutine ("BlinkWrongMove");
						
						} else if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [2, 1].gameObject.transform.position) > 10f && Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [2, 1].gameObject.transform.position) < 10.09f) {
						
							StartCoroutine ("BlinkWrongMove");
						
						} 
					}
					if (Parent.GetComponent<PosInMatrix> ().j == 2 && Parent.GetComponent<PosInMatrix> ().i == 1) {
						if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [0, 1].gameObject.transform.position) > 10f && Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [0, 1].gameObject.transform.position) < 10.09f) {
						
							StartCoroutine ("BlinkWrongMove");
						
						} else if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [1, 0].gameObject.transform.position) > 10f && Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [1, 0].gameObject.transform.position) < 10.09f) {
						
							StartCoroutine ("BlinkWrongMove");
						
						}
					}
					UnityEngine.Debug.Log (Parent.GetComponent<PosInMatrix> ().j + "," + Parent.GetComponent<PosInMatrix> ().i);
					if (Parent.GetComponent<PosInMatrix> ().j == 1 && Parent.GetComponent<PosInMatrix> ().i == 2) {
						if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [0, 1].gameObject.transform.position) > 10.0f && Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [0, 1].gameObject.transform.position) < 10.09f) {
						
							StartCoroutine ("BlinkWrongMove");
						
						} else if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [2, 1].gameObject.transform.position) > 10f && Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [2, 1].gameObject.transform.position) < 10.09f) {
						
							StartCoroutine ("BlinkWrongMove");
						
						}
					}
					#endregion
				}
				// Each candidate is measured from the piece's current position. parent_pos holds
				// that same position, read once before the loop.
				for (int i = 0; i < Connect3Static.Positions_Of_Nine_Points.Count; i++) {
					var temp_distance = Vector3.Distance (Parent.transform.position, Connect3Static.Positions_Of_Nine_Points [i]);
					UnityEngine.Debug.Log (Vector3.Distance (parent_pos, Connect3Static.Positions_Of_Nine_Points [i]));
					// Only candidates within 12.5 units are considered. Among those, a strictly
					// closer one replaces the best so far, so on a tie the earlier candidate
					// stays.
					if (Vector3.Distance (parent_pos, Connect3Static.Positions_Of_Nine_Points [i]) < 12.5f) {
						
						if (distance > temp_distance) {

							// The origin indexes come from the dragged piece, and the target
							// indexes from the paired entry in Pos_In_Matrix_Row_col.
							row_to_go_to = Parent.GetComponent<PosInMatrix> ().j;
							col_to_go_to = Parent.GetComponent<PosInMatrix> ().i;
							to_get_row_pos = (int)Connect3Static.Pos_In_Matrix_Row_col [i].x;
							to_get_col_pos = (int)Connect3Static.Pos_In_Matrix_Row_col [i].y;
							distance = temp_distance;
							Vector2 centerParent = new Vector2 (Parent.transform.position.x, Parent.transform.position.y);
							Vector2 centerChild = new Vector2 (fullMatrix._fullMatrix [to_get_row_pos, to_get_col_pos].gameObject.transform.position.x, fullMatrix._fullMatrix [to_get_row_pos, to_get_col_pos].gameObject.transform.position.y);
							// Being nearest is not enough. The piece's centre must also lie within
							// 0.55 units, in x and y, of the target cell's object, or the drop
							// counts as a miss and the piece is sent back.
							if (Vector2.Distance (centerParent, centerChild) < 0.55f) {
								pos_to_go_to = Connect3Static.Positions_Of_Nine_Points [i];
								Piece_sound.GetComponent<AudioSource> ().Play ();
							} else {
								#region wrongMove
								// The same edge-midpoint distance checks as in the no-candidate
								// case, run here when the nearest candidate is in range but fails
								// the 0.55 test.
								if (Parent.GetComponent<PosInMatrix> ().j == 0 && Parent.GetComponent<PosInMatrix> ().i == 1) {
									if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [1, 0].gameObject.transform.position) > 10f && Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [1, 0].gameObject.transform.position) < 10.09f) {
										
										StartCoroutine ("BlinkWrongMove");
									} else if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [1, 2].gameObject.transform.position) > 10f && Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [1, 2].gameObject.transform.position) < 10.09f) {
										
										StartCoroutine ("BlinkWrongMove");
										
									} 
								}
								if (Parent.GetComponent<PosInMatrix> ().j == 1 && Parent.GetComponent<PosInMatrix> ().i == 0) {
									if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [0, 1].gameObject.transform.position) > 10f && Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [0, 1].gameObject.transform.position) < 10.09f) {
										
										StartCoroutine ("BlinkWrongMove");
										
									} else if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [2, 1].gameObject.transform.position) > 10f && Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [2, 1].gameObject.transform.position) < 10.09f) {
										
										StartCoroutine ("BlinkWrongMove");
										
									} 
								}
								if (Parent.GetComponent<PosInMatrix> ().j == 2 && Parent.GetComponent<PosInMatrix> ().i == 1) {
									if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [0, 1].gameObject.transform.position) > 10f && Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [0, 1].gameObject.transform.position) < 10.09f) {
										
										StartCoroutine ("BlinkWrongMove");
										
									} else if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [1, 0].gameObject.transform.position) > 10f && Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [1, 0].gameObject.transform.position) < 10.09f) {
										
										StartCoroutine ("BlinkWrongMove");
										
									}
								}
								if (Parent.GetComponent<PosInMatrix> ().j == 1 && Parent.GetComponent<PosInMatrix> ().i == 2) {
									if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [0, 1].gameObject.transform.position) > 10.0f && Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [0, 1].gameObject.transform.position) < 10.09f) {
										
										StartCoroutine ("BlinkWrongMove");
										
									} else if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [2, 1].gameObject.transform.position) > 10f && Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [2, 1].gameObject.transform.position) < 10.09f) {
										
										StartCoroutine ("BlinkWrongMove");
										
									}
								}
								// This resets any earlier accepted target, so a closer candidate
								// that fails the alignment test overrides a farther one that
								// passed.
								pos_to_go_to = PermanentPevPos;
								#endregion
							}

						}
					
					
					} else if (row_to_go_to < 0 && i == Connect3Static.Positions_Of_Nine_Points.Count - 1) {
						UnityEngine.Debug.Log (Vector3.Distance (Parent.transform.position, PermanentPevPos));

						wrong_move.GetComponent<AudioSource> ().Play ();
						pos_to_go_to = PermanentPevPos;
						row_to_go_to = col_to_go_to = to_get_row_pos = to_get_col_pos = -1;
					
					}

					// All_dist_meas turns true only on the last index, so the swap block runs at
					// most once per DragEnd.
					if (i == Connect3Static.Positions_Of_Nine_Points.Count - 1) {
						All_dist_meas = true;
					}
					// The swap only happens on the last pass (All_dist_meas), after every
					// candidate has been measured. So the nearest candidate within 12.5 wins,
					// whatever its place in the list. The wrong-move sound for candidates out of
					// range plays only when the last is out of range and none in range was picked.
					if (row_to_go_to >= 0 && col_to_go_to >= 0 && to_get_row_pos >= 0 && to_get_col_pos >= 0 && All_dist_meas) {
						Vector2 centerParent = new Vector2 (Parent.transform.position.x, Parent.transform.position.y);
						Vector2 centerChild = new Vector2 (fullMatrix._fullMatrix [to_get_row_pos, to_get_col_pos].gameObject.transform.position.x, fullMatrix._fullMatrix [to_get_row_pos, to_get_col_pos].gameObject.transform.position.y);
						// The alignment test runs again because the chosen candidate may have
						// failed it; in that case no swap takes place.
						if (Vector2.Distance (centerParent, centerChild) < 0.55f) {
						
							// The move is a swap of two cells. The empty cell's object takes the
							// piece's old position, and the matrix slots are then rewritten to
							// match. The empty cell must be read at [to_get_row_pos,
							// to_get_col_pos] before that slot is overwritten with Parent.
							fullMatrix._fullMatrix [to_get_row_pos, to_get_col_pos].gameObject.transform.position = PermanentPevPos;
							fullMatrix._fullMatrix [row_to_go_to, col_to_go_to] = fullMatrix._fullMatrix [to_get_row_pos, to_get_col_pos].gameObject.GetComponent<PosInMatrix> ();
						
							// The empty object, now stored in the piece's old cell, gets that
							// cell's indexes and the EmptySpace tag, so the next DragStart sees
							// the vacated cell as open.
							fullMatrix._fullMatrix [row_to_go_to, col_to_go_to].GetComponent<PosInMatrix> ().j = row_to_go_to;
							fullMatrix._fullMatrix [row_to_go_to, col_to_go_to].GetComponent<PosInMatrix> ().i = col_to_go_to;
							fullMatrix._fullMatrix [row_to_go_to, col_to_go_to].gameObject.tag = "EmptySpace";
							// Parent then takes the target slot and its indexes, which completes
							// the swap. Example: a piece at [0,0] dropped on an empty [1,1] leaves
							// the empty object at [0,0] and the piece at [1,1].
							fullMatrix._fullMatrix [to_get_row_pos, to_get_col_pos] = Parent.GetComponent<PosInMatrix> ();
							fullMatrix._fullMatrix [to_get_row_pos, to_get_col_pos].gameObject.GetComponent<PosInMatrix> ().j = to_get_row_pos;
							fullMatrix._fullMatrix [to_get_row_pos, to_get_col_pos].gameObject.GetComponent<PosInMatrix> ().i = to_get_col_pos;
							#region Connect3AI
							// Each accepted swap counts one move. The turn flag set here is then
							// settled by the piece's player value below.
							Connect3Static.IsPlayer1_Plays = true;
							Connect3Static.No_of_Moves++;
							/*Initialising the GRID Array after swaping the pieces*/
							_connect3.GRID = new PosInMatrix[9];
							// The same row-major rebuild as Initialise_Grid, so GRID matches the
							// board after the swap.
							int count_initialisation = 0;
							for (int row_initialize = 0; row_initialize < 3; row_initialize++) {
								for (int col_initialize = 0; col_initialize < 3; col_initialize++) {
									_connect3.GRID [count_initialisation] = fullMatrix._fullMatrix [row_initialize, col_initialize].gameObject.GetComponent<PosInMatrix> ();
									_connect3.GRID [count_initialisation].GetComponent<PosInMatrix> ().player = fullMatrix._fullMatrix [row_initialize, col_initialize].gameObject.GetComponent<PosInMatrix> ().player;
									count_initialisation++;
								}
							}


							// After a player-1 move the flag becomes true, which lets player-2
							// pieces be dragged; after a player-2 move it becomes false. Both
							// branches refresh the label: a limit of 50 after the 12th move shows
							// 38.
							if (Parent.GetComponent<PosInMatrix> ().player == 1) {

								Connect3Static.IsPlayer1_Plays = true;
								NoOfMoves.GetComponent<Text> ().text = "NO. OF MOVES : " + (no_of_moves - Connect3Static.No_of_Moves).ToString ();


							}
							if (Parent.GetComponent<PosInMatrix> ().player == 2) {
								NoOfMoves.GetComponent<Text> ().text = "NO. OF MOVES : " + (no_of_moves - Connect3Static.No_of_Moves).ToString ();
								Connect3Static.IsPlayer1_Plays = false;
							}
							#endregion
						}
					}
				}
				// Reached whenever no swap target was accepted. Unity's Vector3 == compares with a
				// small tolerance. Corner pieces and other pieces use different distance and
				// x-offset limits to decide whether the wrong-move sound plays.
				if (pos_to_go_to == PermanentPevPos) {
					if (
							(Parent.GetComponent<PosInMatrix> ().j == 0 && Parent.GetComponent<PosInMatrix> ().i == 0) || (
								Parent.GetComponent<PosInMatrix> ().j == 0 && Parent.GetComponent<PosInMatrix> ().i == 2) || (
								Parent.GetComponent<PosInMatrix> ().j == 2 && Parent.GetComponent<PosInMatrix> ().i == 0) || (
								Parent.GetComponent<PosInMatrix> ().j == 2 && Parent.GetComponent<PosInMatrix> ().i == 2)) {
						UnityEngine.Debug.Log (Vector3.Distance (Parent.transform.position, PermanentPevPos));
						// Corner examples: a drop 11 units away with x moved by 4 passes the first
						// test and plays the sound. A drop 10.6 away with x moved by 0.5 fails the
						// first test but passes the second, so it also plays.
						if (Vector3.Distance (Parent.transform.position, PermanentPevPos) > 10.65f && Mathf.Abs (Parent.transform.position.x - PermanentPevPos.x) > 3.0f) {
							wrong_move.GetComponent<AudioSource> ().Play ();
						} else if (Vector3.Distance (Parent.transform.position, PermanentPevPos) > 10.5f) {
							if (Mathf.Abs (Parent.transform.position.x - PermanentPevPos.x) < 1f) {
								wrong_move.GetComponent<AudioSource> ().Play ();
							}
						}

					} else if (Vector3.Distance (Parent.transform.position, PermanentPevPos) > 10.4f) {
					
						wrong_move.GetComponent<AudioSource> ().Play ();
					}
				}
					
				// The piece goes to the accepted target or back to its start. Only
				// Positions_Of_Nine_Points is cleared here; DragStart creates both lists again
				// anyway.
				Parent.transform.position = pos_to_go_to;
				Connect3Static.Positions_Of_Nine_Points.Clear ();
			} else {
				// Short drag: the drag state is reset and the piece returns with no sound and no
				// move counted. The candidate lists are left as they are.
				UnityEngine.Debug.Log ("Parent");
				IsDragStart = false;
				IsDirectionDone = false;
				IsPosInLineCreate = false;
				Shadow.SetActive (false);
				Parent.transform.position = PermanentPevPos;
			}


		}

		/// <summary>
		/// Plays the wrong-move sound, shows the alert and flashes the red text: 0.5 s shown, 0.3 s
		/// hidden, 0.5 s shown, then both are hidden, about 1.3 s in all. It is started by name
		/// through StartCoroutine, so renaming the method breaks those calls without a compile
		/// error. Each start runs its own independent timing.
		/// </summary>
		private IEnumerator BlinkWrongMove ()
		{
			
			Debug.Log ("BlinkWrongMove");
			wrong_move.GetComponent <AudioSource> ().Play ();
			alert.SetActive (true);
			wrongMoveText.gameObject.SetActive (true);
			// The red channel is 242/255, about 0.95, with no green or blue and full alpha.
			wrongMoveText.color = new Color (242f / 255, 0f, 0f, 1f);
			yield return new WaitForSeconds (0.5f);
			//then we toggle the text on and off for a little bit to give it a blinking effect
			wrongMoveText.gameObject.SetActive (false);
			yield return new WaitForSeconds (0.3f);
			wrongMoveText.gameObject.SetActive (true);
			wrongMoveText.color = new Color (242f / 255, 0f, 0f, 1f);
			yield return new WaitForSeconds (0.5f);
			wrongMoveText.gameObject.SetActive (false);
			alert.SetActive (false);
		}



		#region AI (HintGenerator)
		/// <summary>
		/// Returns raw index offsets, some of them outside the board, which GetAdjacentNodes then
		/// drops. Cells with r == c and the two remaining corners, which fall through, get all
		/// eight directions. [0,1] and [2,1] get the four straight directions, and [1,0] and [1,2]
		/// get six. After filtering, each cell's set matches the neighbours DragStart checks.
		/// </summary>
		private Vector2[] GetAdjacentNodeIndexes (int r, int c)
		{
			if (r == c) {
		
				return new Vector2[]{
					new Vector2 (r - 1, c + 1),
					new Vector2 (r - 1, c),
					new Vector2 (r - 1, c - 1),
					new Vector2 (r, c + 1),
					new Vector2 (r, c - 1),
					new Vector2 (r + 1, c - 1),              
					new Vector2 (r + 1, c),
					new Vector2 (r + 1, c + 1)
					
				};
			} else if (r == 0 && c == 1) {
				return new Vector2[]{          
					new Vector2 (r - 1, c),
					new Vector2 (r, c + 1),
					new Vector2 (r, c - 1),
					new Vector2 (r + 1, c)
					
				};
			} else if (r == 2 && c == 1) {
				return new Vector2[]{
					new Vector2 (r - 1, c),
					new Vector2 (r, c + 1),
					new Vector2 (r, c - 1),
					new Vector2 (r + 1, c)
					
				};
			} else if (r == 1 && c == 0) {
				// Example for [1,0]: of these six, only (0,0), (1,1) and (2,0) pass the bounds
				// check in GetAdjacentNodes.
				return new Vector2[]{
					new Vector2 (r - 1, c),
					new Vector2 (r - 1, c - 1),
					new Vector2 (r, c + 1),
					new Vector2 (r, c - 1),
					new Vector2 (r + 1, c - 1),              
					new Vector2 (r + 1, c)
				
					
				};
			} else if (r == 1 && c == 2) {
				return new Vector2[]{
					new Vector2 (r - 1, c + 1),
					new Vector2 (r - 1, c),
				
					new Vector2 (r, c + 1),
					new Vector2 (r, c - 1),
				
					new Vector2 (r + 1, c),
					new Vector2 (r + 1, c + 1)
					
				};
			}
			return new Vector2[]{
				new Vector2 (r - 1, c + 1),
				new Vector2 (r - 1, c),
				new Vector2 (r - 1, c - 1),
				new Vector2 (r, c + 1),
				new Vector2 (r, c - 1),
				new Vector2 (r + 1, c - 1),              
				new Vector2 (r + 1, c),
				new Vector2 (r + 1, c + 1)
				
			};
		}

		/// <summary>
		/// Keeps only cells that are in bounds, present and tagged EmptySpace, in the order
		/// GetAdjacentNodeIndexes gives them. A cell with no empty neighbour yields an empty list.
		/// </summary>
		private List<Vector2> GetAdjacentNodes (int r, int c)
		{
		
			Vector2[] indexes = GetAdjacentNodeIndexes (r, c);
			List<Vector2> foundIndexes = new List<Vector2> ();
		
			//we apply movement - keep only those indexes that exist and are empty
			for (int n = 0; n < indexes.Length; n++) {
				int fromRow = (int)indexes [n].x;
				int fromCol = (int)indexes [n].y;
			
				// The Vector2 components are floats cast back to int. The 3x3 bounds test must
				// come before indexing into the matrix.
				if (fromRow < 0 || fromCol < 0 || fromRow >= 3 || fromCol >= 3)
					continue;
			
				if (fullMatrix._fullMatrix [fromRow, fromCol] != null && fullMatrix._fullMatrix [fromRow, fromCol].gameObject.tag == "EmptySpace") {
				
					foundIndexes.Add (new Vector2 (fromRow, fromCol));
					Debug.Log ("j==>" + fromRow + ",i==>" + fromCol);
				}
			}
		
			return foundIndexes;
		}

		/// <summary>
		/// Lists every empty cell in row-major order as new PosInMatrix objects that carry only j
		/// and i. These are not the board's own cell objects, so changing them does not change the
		/// board.
		/// </summary>
		private List<PosInMatrix> getMoves ()
		{
			List<PosInMatrix> moves = new List<PosInMatrix> ();        
          
			for (int r = 0; r < 3; r++) {                        
				for (int c = 0; c < 3; c++) {                    
					if (fullMatrix._fullMatrix [r, c] != null && fullMatrix._fullMatrix [r, c].gameObject.tag == "EmptySpace") {
						PosInMatrix m = new PosInMatrix ();
						m.j = r;
						m.i = c;
						moves.Add (m);
					}
				}
			}
			return moves;		
          
		}

	
		/// <summary>
		/// True when three present cells in one line all have player value 1. Both diagonals are
		/// tested first, then rows and columns inside the loop. A null cell keeps its line from
		/// matching.
		/// </summary>
		public bool hasBlueWon ()
		{
			if (fullMatrix._fullMatrix [0, 0] != null && fullMatrix._fullMatrix [1, 1] != null && fullMatrix._fullMatrix [2, 2] != null
			    && fullMatrix._fullMatrix [0, 0].player == fullMatrix._fullMatrix [1, 1].player && fullMatrix._fullMatrix [0, 0].player == fullMatrix._fullMatrix [2, 2].player
			    && fullMatrix._fullMatrix [0, 0].player == 1) {
				return true;
			} 
			
			if (fullMatrix._fullMatrix [0, 2] != null && fullMatrix._fullMatrix [1, 1] != null && fullMatrix._fullMatrix [2, 0] != null
			    && fullMatrix._fullMatrix [0, 2].player == fullMatrix._fullMatrix [1, 1].player && fullMatrix._fullMatrix [0, 2].player == fullMatrix._fullMatrix [2, 0].player
			    && fullMatrix._fullMatrix [0, 2].player == 1) {
				return true;
			} 
			
			for (int i = 0; i < 3; i++) {
				if (fullMatrix._fullMatrix [i, 0] != null && fullMatrix._fullMatrix [i, 1] != null && fullMatrix._fullMatrix [i, 2] != null
				    && i != 0 && fullMatrix._fullMatrix [i, 0].player == fullMatrix._fullMatrix [i, 1].player && fullMatrix._fullMatrix [i, 0].player == fullMatrix._fullMatrix [i, 2].player
				    && fullMatrix._fullMatrix [i, 0].player == 1) {
					return true;
				} 
				
				if (fullMatrix._fullMatrix [0, i] != null && fullMatrix._fullMatrix [1, i] != null && fullMatrix._fullMatrix [2, i] != null
				    && fullMatrix._fullMatrix [0, i].player == fullMatrix._fullMatrix [1, i].player && fullMatrix._fullMatrix [0, i].player == fullMatrix._fullMatrix [2, i].player
				    && fullMatrix._fullMatrix [0, i].player == 1) {

					return true;
				} 
			}
	       
			return false;
		}

		
		/// <summary>
		/// The line test for player value 2. Both diagonals come first, then rows and columns in
		/// the loop, and each line needs three present cells with value 2.
		/// </summary>
		public bool hasRedWon ()
		{
			if (fullMatrix._fullMatrix [0, 0] != null && fullMatrix._fullMatrix [1, 1] != null && fullMatrix._fullMatrix [2, 2] != null
			    && fullMatrix._fullMatrix [0, 0].player == fullMatrix._fullMatrix [1, 1].player && fullMatrix._fullMatrix [0, 0].player == fullMatrix._fullMatrix [2, 2].player
			    && fullMatrix._fullMatrix [0, 0].player == 2) {
				return true;
			} 
			
			if (fullMatrix._fullMatrix [0, 2] != null && fullMatrix._fullMatrix [1, 1] != null && fullMatrix._fullMatrix [2, 0] != null
			    && fullMatrix._fullMatrix [0, 2].player == fullMatrix._fullMatrix [1, 1].player && fullMatrix._fullMatrix [0, 2].player == fullMatrix._fullMatrix [2, 0].player
			    && fullMatrix._fullMatrix [0, 2].player == 2) {
				return true;
			} 
			
			for (int i = 0; i < 3; i++) {
				if (fullMatrix._fullMatrix [i, 0] != null && fullMatrix._fullMatrix [i, 1] != null && fullMatrix._fullMatrix [i, 2] != null
				    && i != 2 && fullMatrix._fullMatrix [i, 0].player == fullMatrix._fullMatrix [i, 1].player && fullMatrix._fullMatrix [i, 0].player == fullMatrix._fullMatrix [i, 2].player
				    && fullMatrix._fullMatrix [i, 0].player == 2) {
					return true;
				} 
				
				if (fullMatrix._fullMatrix [0, i] != null && fullMatrix._fullMatrix [1, i] != null && fullMatrix._fullMatrix [2, i] != null
				    && fullMatrix._fullMatrix [0, i].player == fullMatrix._fullMatrix [1, i].player && fullMatrix._fullMatrix [0, i].player == fullMatrix._fullMatrix [2, i].player
				    && fullMatrix._fullMatrix [0, i].player == 2) {

					return true;
				} 
			}
	       
			return false;
		}
		#endregion
		#endregion
	}
}
