using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace LostPolygon.AndroidBluetoothMultiplayer.Examples {
	/// <summary>
	/// Keeps the two devices' boards in step, on the main camera beside its NetworkView. Nobody
	/// moves until the devices are linked; then the hosting device moves first, and after every
	/// move the other device gets the board and the turn.
	/// </summary>
	public class Trial : MonoBehaviour {
		public FullMatrix fullMatrix;
		public GameObject blackTransparent;
		public GameObject NoOfMoves;

		void Start () {
			// The nine board objects in the same order on both devices, so an index names the
			// same object on each.
			Connect3Static.initialPositionOfPiece = new List<GameObject> ();
			for (int k = 0; k < 9; k++) {
				Connect3Static.initialPositionOfPiece.Add (fullMatrix._fullMatrix [k / 3, k % 3].gameObject);
			}
			Connect3Static._fullMatrix = (PosInMatrix[,])fullMatrix._fullMatrix.Clone ();
			Connect3Static.isMyTurn = false;
			blackTransparent.SetActive (true);
		}

		void OnPlayerConnected () {
			Connect3Static.isMyTurn = true;
			blackTransparent.SetActive (false);
		}

		public void PositioningOnOtherDevice (int index, Vector3 position) {
			GetComponent<NetworkView> ().RPC ("PositionFromOtherDevice", RPCMode.Others, index, position);
		}

		[RPC]
		void PositionFromOtherDevice (int index, Vector3 position) {
			Connect3Static.initialPositionOfPiece [index].transform.position = position;
		}

		/// <summary>
		/// Sends the move count and the board: for each point, row by row, the index of the object
		/// standing on it.
		/// </summary>
		public void PressValChange (int moves) {
			Connect3Static.matrixFormat = string.Empty;
			for (int k = 0; k < 9; k++) {
				Connect3Static.matrixFormat += (k > 0 ? "," : "") + Connect3Static.initialPositionOfPiece.IndexOf (fullMatrix._fullMatrix [k / 3, k % 3].gameObject);
			}
			GetComponent<NetworkView> ().RPC ("BoardFromOtherDevice", RPCMode.Others, moves, Connect3Static.matrixFormat);
		}

		/// <summary>
		/// Lays out the board as the other device has it; a count that has grown means the other
		/// player has moved, so the turn comes here.
		/// </summary>
		[RPC]
		void BoardFromOtherDevice (int moves, string matrix) {
			Connect3Static.matrixFormat = matrix;
			string[] cells = matrix.Split (',');
			Vector3[] points = { fullMatrix.pos1_pos, fullMatrix.pos2_pos, fullMatrix.pos3_pos, fullMatrix.pos4_pos, fullMatrix.pos5_pos, fullMatrix.pos6_pos, fullMatrix.pos7_pos, fullMatrix.pos8_pos, fullMatrix.pos9_pos };
			for (int k = 0; k < 9; k++) {
				PosInMatrix cell = Connect3Static.initialPositionOfPiece [int.Parse (cells [k])].GetComponent<PosInMatrix> ();
				cell.j = k / 3;
				cell.i = k % 3;
				cell.transform.position = points [k];
				fullMatrix._fullMatrix [k / 3, k % 3] = cell;
				Connect3Static._fullMatrix [k / 3, k % 3] = cell;
			}
			// The same 30-move budget that BluetoothDragPieces counts down from.
			NoOfMoves.GetComponent<Text> ().text = "NO. OF MOVES : " + (30 - moves).ToString ();
			if (moves > Connect3Static.No_of_Moves) {
				Connect3Static.isMyTurn = true;
				blackTransparent.SetActive (false);
			}
			Connect3Static.No_of_Moves = moves;
		}
	}
}
