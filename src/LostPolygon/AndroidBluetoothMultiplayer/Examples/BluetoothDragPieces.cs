/*
 * Lets a player drag a piece on a 3x3 board and drop it onto an adjacent empty cell, while keeping
 * the two board matrices, the move counter and the turn flags in step. DragStart records the
 * piece's home position and fills two parallel lists in Connect3Static with the reachable empty
 * cells. Update then moves the piece under the pointer and forwards its position to the Trial
 * component on the camera each frame. DragEnd either swaps the piece with the nearest candidate in
 * both fullMatrix._fullMatrix and Connect3Static._fullMatrix, or sends it home, sometimes with a
 * wrong-move sound or BlinkWrongMove. DragStart must run before DragEnd, because DragEnd reads the
 * home position and the candidate lists. A successful drop clears Connect3Static.isMyTurn, counts
 * the move and rebuilds _connect3.GRID from the matrix.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace LostPolygon.AndroidBluetoothMultiplayer.Examples {
	/// <summary>
	/// Parent is the object that is moved and snapped. Its PosInMatrix j and i hold its row and
	/// column in fullMatrix._fullMatrix, as the branches in DragStart use them.
	/// </summary>
	public class BluetoothDragPieces : MonoBehaviour {

		/// <summary>
		/// The Trial component on this object receives the piece position on every dragged frame
		/// and the move count after each DragEnd.
		/// </summary>
		public GameObject mainCamera;
		NetworkMatrixInterpolation _matrixInterpolation;
		public GameObject Piece_sound;
		public GameObject wrong_move;
		public GameObject alert; 
		public Text wrongMoveText;
		public AI _connect3;
		bool IsPlayer1 = false;
		bool IsPlayer2 = false;
		public GameObject Shadow;
		public List<MovesAndScores> rootsChildrenScores;
		public GameObject Parent;
		public Canvas GameCanvas;
		float distance;

		public Transform Projectile;
		Transform myTransform;
		public Transform Target;
		Vector3 mousePosition;
		public GameObject pos2;
		public FullMatrix fullMatrix;
		Vector3 screenSpace;
		Vector3 PrevPos;
		Vector3 UpdatePos;

		/// <summary>
		/// Set in DragStart and cleared in both branches of DragEnd; Update moves the piece only
		/// while it is set.
		/// </summary>
		public bool IsDragStart;
		public bool IsDirectionDone;
		public bool IsPosInLineCreate;
		Vector3 curPosition;
		Vector3 PermanentPevPos;
		List<Vector2> PositionList;
		List<Vector3> PosInLine;

		Vector3 screenSpaceNew;
		Vector3 curScreenSpace;
		Vector3 offset;

		Vector3 PrevMousePos;
		Vector3 CurMousePos;
		Vector3 PrevGoPos;
		Vector3 CurGoPos;

		float gravity = 1f;
		public float firingAngle = 45f;
		/// <summary>
		/// A second gate for Update, checked alongside IsDragStart and Connect3Static.isMyTurn.
		/// </summary>
		public bool isDragable = true;
		public GameObject NoOfMoves;
		/// <summary>
		/// The move budget; the label shows it minus Connect3Static.No_of_Moves.
		/// </summary>
		int no_of_moves;
		bool IsForward;
		/// <summary>
		/// Overlay shown when a successful drop ends the local turn.
		/// </summary>
		public GameObject blackTransparent;
		/// <summary>
		/// Position of this object's parent in Connect3Static.initialPositionOfPiece, found in
		/// DragStart and passed to Trial with every dragged position.
		/// </summary>
		int index;


		void Awake() {
			// All four named modes give a budget of 50. Any other GameMode string in this scene
			// leaves no_of_moves at the int default of 0. Any other scene gives 30, so after 12
			// recorded moves the label reads 30 - 12 = 18.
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
			// Set in Awake, so the label is correct before the first frame. DragEnd rewrites it
			// after each successful move.
			NoOfMoves.GetComponent<Text> ().text = "NO. OF MOVES : " + (no_of_moves - Connect3Static.No_of_Moves).ToString ();
		}

		/// <summary>
		/// Sets the same value as the "Player2" branch of Start.
		/// </summary>
		void Player2_first() {
			Connect3Static.IsPlayer1_Plays = true;
		}
		// Use this for initialization
		void Start () {

			// "Player1" maps to IsPlayer1_Plays = false and "Player2" to true. Any other value
			// leaves the flag as it was.
			if (Connect3Static.WhosFirstTurn == "Player1") {
				Connect3Static.IsPlayer1_Plays = false;
			} else if (Connect3Static.WhosFirstTurn == "Player2") {
				Connect3Static.IsPlayer1_Plays = true;
			}
			IsPlayer1 = false;
			IsPlayer2 = true;
			curScreenSpace = Camera.main.WorldToScreenPoint(transform.position);
			distance = 1000f;
			myTransform = transform;
			PositionList = new List<Vector2> ();
			PosInLine = new List<Vector3> ();
			IsDragStart = false;
			screenSpace = Camera.main.WorldToScreenPoint(transform.position);
		
			// Initial home position; DragStart captures it again at the start of each drag.
			PermanentPevPos = Parent.transform.position;
			curPosition = transform.position;
		}

		/// <summary>
		/// Flattens the 3x3 matrix into the 9-slot GRID row by row, with k = row * 3 + col, so cell
		/// [1,2] lands in GRID[5]. DragEnd repeats the same loop after each successful move.
		/// </summary>
		void Initialise_Grid() {
			_connect3.GRID = new PosInMatrix[9];
			int k = 0;
			for (int i = 0; i < 3; i++) {
				for (int j = 0; j < 3; j++) {
					_connect3.GRID [k] = fullMatrix._fullMatrix [i, j].gameObject.GetComponent<PosInMatrix> ();
					_connect3.GRID [k].GetComponent<PosInMatrix> ().player = fullMatrix._fullMatrix [i, j].gameObject.GetComponent<PosInMatrix> ().player;
					k++;
				}
			}
		}


		float deltX;
		float deltY;
		float xVal;
		float yVal;
		// Update is called once per frame
		void Update () {

			// Movement needs an active drag, a draggable piece and the local turn. Clearing any
			// one of them freezes the piece where it is.
			if (IsDragStart && isDragable && Connect3Static.isMyTurn) {

				// Passes the home z as the depth of the screen point, so every frame uses the same
				// depth and only x and y follow the pointer.
				Parent.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, PermanentPevPos.z));


				// Sends index and the parent transform's new position to
				// Trial.PositioningOnOtherDevice on every frame of the drag.
				mainCamera.GetComponent<Trial> ().PositioningOnOtherDevice (index, transform.parent.gameObject.transform.position);


				
			}	
			

		}
	
		public void DragStart() {
			// Matches the parent by instance ID. If nothing matches, index keeps its previous
			// value, which is 0 on the first drag.
			for (int i = 0; i < Connect3Static.initialPositionOfPiece.Count; i++) {
				if (transform.parent.gameObject.GetInstanceID () == Connect3Static.initialPositionOfPiece [i].gameObject.GetInstanceID ()) {
					index = i;
					break;
				}
			}

			Shadow.SetActive (true);
			// PermanentPevPos is the home position for this drag. Every bounce-back and the swap
			// in DragEnd use it, so it must be captured before the piece moves.
			PermanentPevPos = Parent.transform.position;
			curPosition = Parent.transform.position;
			PrevGoPos = Parent.transform.position;
			PrevMousePos = Input.mousePosition;
			curScreenSpace = Camera.main.WorldToScreenPoint(transform.position);
			screenSpaceNew = Camera.main.WorldToScreenPoint (transform.position);
			offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
			IsDragStart = true;
			PrevPos = Input.mousePosition;
			// Both lists are rebuilt on each drag and are parallel: entry n of the world positions
			// belongs to entry n of the (row, col) pairs. DragEnd relies on that pairing.
			Connect3Static.Positions_Of_Nine_Points = new List<Vector3> ();
			Connect3Static.Pos_In_Matrix_Row_col = new List<Vector2> ();

			// The branches test j as the row and i as the column of fullMatrix._fullMatrix. A cell
			// reaches its neighbours along the board's border and the centre, and the centre
			// reaches all eight other cells. Only neighbours tagged "EmptySpace" are added.
			// posN_pos belongs to cell N = row * 3 + col + 1, so [1,0] uses pos4_pos. A j or i
			// outside 0..2 leaves both lists empty.
			if (Parent.GetComponent<PosInMatrix> ().j == 0 && Parent.GetComponent<PosInMatrix> ().i == 0) {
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
			} else if (Parent.GetComponent<PosInMatrix> ().j == 0 && Parent.GetComponent<PosInMatrix> ().i == 1) {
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
			} else if (Parent.GetComponent<PosInMatrix> ().j == 0 && Parent.GetComponent<PosInMatrix> ().i == 2) {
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
			} else if (Parent.GetComponent<PosInMatrix> ().j == 1 && Parent.GetComponent<PosInMatrix> ().i == 0) {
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
			} else if (Parent.GetComponent<PosInMatrix> ().j == 1 && Parent.GetComponent<PosInMatrix> ().i == 1) {
				// Centre cell: checks all eight other cells, so it can yield up to eight
				// candidates.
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
			} else if (Parent.GetComponent<PosInMatrix> ().j == 1 && Parent.GetComponent<PosInMatrix> ().i == 2) {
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
			} else if (Parent.GetComponent<PosInMatrix> ().j == 2 && Parent.GetComponent<PosInMatrix> ().i == 0) {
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
			} else if (Parent.GetComponent<PosInMatrix> ().j == 2 && Parent.GetComponent<PosInMatrix> ().i == 1) {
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

			} else if (Parent.GetComponent<PosInMatrix> ().j == 2 && Parent.GetComponent<PosInMatrix> ().i == 2) {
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
			}
		}	

		public void DragEnd() {



			// Measures the drag in x and y only. A move of more than 1 world unit counts as a
			// drop. Anything smaller, such as an offset of (0.6, 0.6) with length about 0.85,
			// takes the else branch and sends the piece home without a move.
			if (Mathf.Sqrt (Mathf.Pow (PermanentPevPos.x - Parent.transform.position.x, 2) + Mathf.Pow (PermanentPevPos.y - Parent.transform.position.y, 2)) > 1) {
				
				IsDragStart = false;
				IsDirectionDone = false;
				IsPosInLineCreate = false;

				Shadow.SetActive (false);
				PrevPos = UpdatePos;

				screenSpace = Camera.main.WorldToScreenPoint (UpdatePos);


				// Clears any rotation left on the piece before it is placed.
				Parent.GetComponent<RectTransform> ().eulerAngles = new Vector3 (0, 0, 0);


				// minDist starts far above any in-range distance, so the first candidate inside
				// the 12.5 gate is always recorded.
				float minDist = 1000000f;
				Vector3 close_Point = PermanentPevPos;
				List<float> sumOf_X_Y = new List<float> ();
				Vector3 Parent_pos = Parent.transform.position;
				bool IsLastPoint = false;
				int prev_i = -1;
				int prev_j = -1;
				int closePos_i = -1;
				int closePos_j = -1;
				// close_Point stays at home unless a candidate snaps, so every path that does not
				// snap ends with the piece back at PermanentPevPos.
				Vector3 posInMatrix_of_Parent = PermanentPevPos;


				// No empty neighbour was found. Only the four edge cells get band checks here;
				// corners and the centre just go home.
				if (Connect3Static.Positions_Of_Nine_Points.Count == 0) {
					Debug.Log ("hhhhhhhhhhhh");
					if (Parent.GetComponent<PosInMatrix> ().j == 0 && Parent.GetComponent<PosInMatrix> ().i == 1) {
						// The wrong-move blink fires only when the drop lies strictly between 10
						// and 10.09 units from the named cell. A distance of 10.05 triggers it,
						// and 10.1 does not.
						if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [1, 0].gameObject.transform.position) > 10f &&
						   Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [1, 0].gameObject.transform.position) < 10.09f) {
							StartCoroutine ("BlinkWrongMove");
						} else if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [1, 2].gameObject.transform.position) > 10f &&
						        Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [1, 2].gameObject.transform.position) < 10.09f) {
							StartCoroutine ("BlinkWrongMove");
						}


					} 
					if (Parent.GetComponent<PosInMatrix> ().j == 1 && Parent.GetComponent<PosInMatrix> ().i == 0) {
						if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [0, 1].gameObject.transform.position) > 10f && 
						   Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [0, 1].gameObject.transform.position) < 10.09f) {
							StartCoroutine ("BlinkWrongMove");
						} else if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [2, 1].gameObject.transform.position) > 10f &&
						        Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [2, 1].gameObject.transform.position) < 10.09f) {
							StartCoroutine ("BlinkWrongMove");
						} 
					} 
					if (Parent.GetComponent<PosInMatrix> ().j == 2 && Parent.GetComponent<PosInMatrix> ().i == 1) {
						if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [0, 1].gameObject.transform.position) > 10f &&
						   Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [0, 1].gameObject.transform.position) < 10.09f) {
							StartCoroutine ("BlinkWrongMove");
						} else if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [1, 0].gameObject.transform.position) > 10f &&
						        Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [1, 0].gameObject.transform.position) < 10.09f) {
							StartCoroutine ("BlinkWrongMove");
						} 
					}
					Debug.Log (Parent.GetComponent<PosInMatrix> ().j + "," + Parent.GetComponent<PosInMatrix> ().i);
					if (Parent.GetComponent<PosInMatrix> ().j == 1 && Parent.GetComponent<PosInMatrix> ().i == 2) {
						if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [0, 1].gameObject.transform.position) > 10f &&
						   Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [0, 1].gameObject.transform.position) < 10.09f) {
							StartCoroutine ("BlinkWrongMove");
						} else if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [2, 1].gameObject.transform.position) > 10f &&
						        Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [2, 1].gameObject.transform.position) < 10.09f) {
							StartCoroutine ("BlinkWrongMove");
						} 
					} 
				}

				// Does nothing for an empty list, so close_Point remains the home position.
				for (int i = 0; i < Connect3Static.Positions_Of_Nine_Points.Count; i++) {

					float dist = Vector3.Distance (Parent.transform.position, Connect3Static.Positions_Of_Nine_Points [i]);
					Debug.Log (Vector3.Distance(Parent_pos, Connect3Static.Positions_Of_Nine_Points [i]));
					// Parent_pos was captured before the loop and the piece does not move inside
					// it, so this distance is the same as dist. Candidates farther than 12.5 units
					// are skipped.
					if (Vector3.Distance (Parent_pos, Connect3Static.Positions_Of_Nine_Points [i]) < 12.5f) {
						// Keeps the nearest in-range candidate: a later entry replaces the
						// recorded cell only when it is strictly closer.
						if (minDist > dist) {
							// The stored cell is (j, i) of PosInMatrix, so prev_i takes j and
							// prev_j takes i. The swap below writes them back the same way, so the
							// pair stays consistent.
							prev_i = Parent.GetComponent<PosInMatrix> ().j;
							prev_j = Parent.GetComponent<PosInMatrix> ().i;
							closePos_i = (int)Connect3Static.Pos_In_Matrix_Row_col [i].x;
							closePos_j = (int)Connect3Static.Pos_In_Matrix_Row_col [i].y;
							minDist = dist;

							Vector2 two_d = new Vector2 (Parent.transform.position.x, Parent.transform.position.y);
							Vector2 two_d_other = new Vector2 (fullMatrix._fullMatrix [closePos_i, closePos_j].gameObject.transform.position.x, fullMatrix._fullMatrix [closePos_i, closePos_j].gameObject.transform.position.y);
							// Snapping needs the piece within 0.55 units of the target cell's
							// object in x and y, which is much tighter than the 12.5 gate.
							// Example: a drop 11 units from (0,1) and 0.3 from the centre first
							// records (0,1) without a snap, then replaces it with the centre and
							// snaps.
							if (Vector2.Distance (two_d, two_d_other) < 0.55f) {
								close_Point = Connect3Static.Positions_Of_Nine_Points [i];
								Piece_sound.GetComponent<AudioSource> ().Play ();
							} else {
								if (Parent.GetComponent<PosInMatrix> ().j == 0 && Parent.GetComponent<PosInMatrix> ().i == 1) {
									if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [1, 0].gameObject.transform.position) > 10f &&
									   Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [1, 0].gameObject.transform.position) < 10.09f) {
										StartCoroutine ("BlinkWrongMove");
									} else if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [1, 2].gameObject.transform.position) > 10f &&
									        Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [1, 2].gameObject.transform.position) < 10.09f) {
										StartCoroutine ("BlinkWrongMove");
									}


								} 
								if (Parent.GetComponent<PosInMatrix> ().j == 1 && Parent.GetComponent<PosInMatrix> ().i == 0) {
									if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [0, 1].gameObject.transform.position) > 10f && 
									   Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [0, 1].gameObject.transform.position) < 10.09f) {
										StartCoroutine ("BlinkWrongMove");
									} else if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [2, 1].gameObject.transform.position) > 10f &&
									        Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [2, 1].gameObject.transform.position) < 10.09f) {
										StartCoroutine ("BlinkWrongMove");
									} 
								} 
								if (Parent.GetComponent<PosInMatrix> ().j == 2 && Parent.GetComponent<PosInMatrix> ().i == 1) {
									if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [0, 1].gameObject.transform.position) > 10f &&
									   Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [0, 1].gameObject.transform.position) < 10.09f) {
										StartCoroutine ("BlinkWrongMove");
									} else if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [1, 0].gameObject.transform.position) > 10f &&
									        Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [1, 0].gameObject.transform.position) < 10.09f) {
										StartCoroutine ("BlinkWrongMove");
									} 
								}
								if (Parent.GetComponent<PosInMatrix> ().j == 1 && Parent.GetComponent<PosInMatrix> ().i == 2) {
									if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [0, 1].gameObject.transform.position) > 10f &&
									   Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [0, 1].gameObject.transform.position) < 10.09f) {
										StartCoroutine ("BlinkWrongMove");
									} else if (Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [2, 1].gameObject.transform.position) > 10f &&
									        Vector3.Distance (Parent.transform.position, fullMatrix._fullMatrix [2, 1].gameObject.transform.position) < 10.09f) {
										StartCoroutine ("BlinkWrongMove");
									} 
								} 
								// This candidate did not snap, so the piece heads home for now. A
								// nearer candidate later in the list can still set close_Point.
								close_Point = PermanentPevPos;
							}
						}
					} else if (prev_i < 0 && i == Connect3Static.Positions_Of_Nine_Points.Count - 1) {
						Debug.Log (Vector3.Distance (Parent.transform.position, PermanentPevPos));
							wrong_move.GetComponent<AudioSource> ().Play ();


						close_Point = PermanentPevPos;
						// Every candidate was out of range: the piece goes home with the wrong-move
						// sound, played once.
						prev_i = prev_j = closePos_i = closePos_j = -1;
					}


					// The swap below therefore runs at most once, on the final iteration, for the
					// nearest in-range candidate.
					if (i == Connect3Static.Positions_Of_Nine_Points.Count - 1) {
						IsLastPoint = true;
					}
					if (prev_i >= 0 && prev_j >= 0 && closePos_i >=0 && closePos_j >=0 && IsLastPoint) {
						Vector2 two_d = new Vector2 (Parent.transform.position.x, Parent.transform.position.y);
						Vector2 two_d_other = new Vector2 (fullMatrix._fullMatrix [closePos_i, closePos_j].gameObject.transform.position.x, fullMatrix._fullMatrix [closePos_i, closePos_j].gameObject.transform.position.y);
						// Rechecks the 0.55 snap against the chosen cell, because close_Point
						// alone does not tell the swap whether the last recorded candidate
						// snapped.
						if (Vector2.Distance (two_d, two_d_other) < 0.55f) {
							
							// The empty cell's object moves to the piece's home position, so the
							// two objects trade places on screen.
							fullMatrix._fullMatrix [closePos_i, closePos_j].gameObject.transform.position = PermanentPevPos;

							// This must run before the write at 472. After that write,
							// [closePos_i, closePos_j] holds the piece and the empty cell would be
							// lost.
							fullMatrix._fullMatrix [prev_i, prev_j] = fullMatrix._fullMatrix [closePos_i, closePos_j].gameObject.GetComponent<PosInMatrix> ();
							fullMatrix._fullMatrix [prev_i, prev_j].GetComponent<PosInMatrix> ().j = prev_i;
							fullMatrix._fullMatrix [prev_i, prev_j].GetComponent<PosInMatrix> ().i = prev_j;
							fullMatrix._fullMatrix [prev_i, prev_j].gameObject.tag = "EmptySpace";

							// Mirrors the same swap into Connect3Static._fullMatrix. It reads from
							// fullMatrix._fullMatrix, which at this point still holds the empty
							// cell at the target.
							Connect3Static._fullMatrix [prev_i, prev_j] = fullMatrix._fullMatrix [closePos_i, closePos_j].gameObject.GetComponent<PosInMatrix> ();
							Connect3Static._fullMatrix [prev_i, prev_j].GetComponent<PosInMatrix> ().j = prev_i;
							Connect3Static._fullMatrix [prev_i, prev_j].GetComponent<PosInMatrix> ().i = prev_j;
							Connect3Static._fullMatrix [prev_i, prev_j].gameObject.tag = "EmptySpace";


							// The piece takes the target cell, and its PosInMatrix j and i are set
							// to the new row and column.
							fullMatrix._fullMatrix [closePos_i, closePos_j] = Parent.GetComponent<PosInMatrix> ();
							fullMatrix._fullMatrix [closePos_i, closePos_j].gameObject.GetComponent<PosInMatrix> ().j = closePos_i;
							fullMatrix._fullMatrix [closePos_i, closePos_j].gameObject.GetComponent<PosInMatrix> ().i = closePos_j;


							Connect3Static._fullMatrix [closePos_i, closePos_j] = Parent.GetComponent<PosInMatrix> ();
							Connect3Static._fullMatrix [closePos_i, closePos_j].gameObject.GetComponent<PosInMatrix> ().j = closePos_i;
							Connect3Static._fullMatrix [closePos_i, closePos_j].gameObject.GetComponent<PosInMatrix> ().i = closePos_j;

							// Ends the local turn. The overlay is shown and Update stops moving
							// the piece until isMyTurn is set again. IsPlayer1_Plays is then
							// overridden from the moved piece's player below.
							Connect3Static.IsPlayer1_Plays = true;
							Connect3Static.isMyTurn = false;

							blackTransparent.SetActive (true);

							Debug.Log ("gggggggggggg");

							// Counts once for each successful drop. The label and
							// Trial.PressValChange below both read this counter.
							Connect3Static.No_of_Moves++;


							// Rebuilds GRID from the updated matrix in the same row-major order as
							// Initialise_Grid.
							_connect3.GRID = new PosInMatrix[9];
							int k = 0;
							for (int row = 0; row < 3; row++) {
								for (int col = 0; col < 3; col++) {
									_connect3.GRID [k] = fullMatrix._fullMatrix [row, col].gameObject.GetComponent<PosInMatrix> ();
									_connect3.GRID [k].GetComponent<PosInMatrix> ().player = fullMatrix._fullMatrix [row, col].gameObject.GetComponent<PosInMatrix> ().player;
									k++;
								}
							}

							NoOfMoves.GetComponent<Text> ().text = "NO. OF MOVES : " + (no_of_moves - Connect3Static.No_of_Moves).ToString ();

							// The moved piece's player overrides the true set above: 1 keeps it
							// true, and 2 sets it false. Any other player value leaves it true.
							if (Parent.GetComponent<PosInMatrix> ().player == 1) {
								Connect3Static.IsPlayer1_Plays = true;
							}
							if (Parent.GetComponent<PosInMatrix> ().player == 2) {
								Connect3Static.IsPlayer1_Plays = false;
							}
						}
					} else {
						
					}
				
				}
				// Unity's Vector3 equality is approximate, so this holds whenever no candidate
				// snapped and the piece is going home.
				if (close_Point == PermanentPevPos) {
					// Corner cells use two tests. More than 10.65 units away with an x offset over
					// 3, or more than 10.5 with an x offset under 1, plays the sound. Other cells
					// play it beyond 10.4 units.
					if ((Parent.GetComponent<PosInMatrix> ().j == 0 && Parent.GetComponent<PosInMatrix> ().i == 0) || 
						(Parent.GetComponent<PosInMatrix> ().j == 0 && Parent.GetComponent<PosInMatrix> ().i == 2) ||
						(Parent.GetComponent<PosInMatrix> ().j == 2 && Parent.GetComponent<PosInMatrix> ().i == 0) ||
						(Parent.GetComponent<PosInMatrix> ().j == 2 && Parent.GetComponent<PosInMatrix> ().i == 2)) 
					{
						Debug.Log (Vector3.Distance (Parent.transform.position, PermanentPevPos));
						if (Vector3.Distance (Parent.transform.position, PermanentPevPos) > 10.65f) {
							if (Mathf.Abs(Parent.transform.position.x - PermanentPevPos.x) > 3) {
								wrong_move.GetComponent<AudioSource> ().Play ();
							}
						}
						if (Vector3.Distance (Parent.transform.position, PermanentPevPos) > 10.5f) {
							if (Mathf.Abs(Parent.transform.position.x - PermanentPevPos.x) < 1f) {
								wrong_move.GetComponent<AudioSource> ().Play ();
							}
						}
					} else {
						if (Vector3.Distance (Parent.transform.position, PermanentPevPos) > 10.4f) {
							wrong_move.GetComponent<AudioSource> ().Play ();
						}
					}

				}


				// Places the piece either on the snapped cell's stored position or back at home.
				Parent.transform.position = close_Point;
				// Empties the position list. The row/col list is left as it is until the next
				// DragStart replaces both.
				Connect3Static.Positions_Of_Nine_Points.Clear ();
			}  else {
				// Tap or very short drag: the drag ends and the piece returns home without any
				// matrix change.
				Debug.Log ("Parent");
				IsDragStart = false;
				IsDirectionDone = false;
				IsPosInLineCreate = false;
				Shadow.SetActive (false);
				Parent.transform.position = PermanentPevPos;
				// Gives Trial a second PressValChange with the same move count 0.1 seconds after
				// the immediate call below.
				Invoke ("Late_call_PressValChange", 0.1f);
			}
			// Runs after both branches, so Trial gets the current move count after every DragEnd,
			// whether or not a move was made.
			mainCamera.GetComponent<Trial> ().PressValChange (Connect3Static.No_of_Moves);
		}

		void Late_call_PressValChange(){
			mainCamera.GetComponent<Trial> ().PressValChange (Connect3Static.No_of_Moves);
		}
		/// <summary>
		/// Plays the wrong-move sound, then shows the alert with the text on for 0.5 s, off for 0.3
		/// s and on again for 0.5 s, about 1.3 s in all. It is started by name through
		/// StartCoroutine.
		/// </summary>
		IEnumerator BlinkWrongMove() {
			Debug.Log ("BlinkWrongMove");
			wrong_move.GetComponent<AudioSource> ().Play ();

			alert.SetActive (true);
			wrongMoveText.gameObject.SetActive (true);
			// Red channel 242/255, about 0.95, with full opacity; it is set again before the
			// second flash.
			wrongMoveText.color = new Color (242 / 255.0f, 0 / 255.0f , 0 / 255.0f , 1);
			yield return new WaitForSeconds (0.5f);

			wrongMoveText.gameObject.SetActive (false);
			yield return new WaitForSeconds (0.3f);

			wrongMoveText.gameObject.SetActive (true);
			wrongMoveText.color = new Color (242 / 255.0f, 0 / 255.0f , 0 / 255.0f , 1);
			yield return new WaitForSeconds (0.5f);

			wrongMoveText.gameObject.SetActive (false);
			alert.SetActive (false);
		}
	}
}
