using UnityEngine;

/// <summary>
/// The board: _fullMatrix[row, col] holds the object standing on each point, and pos1_pos..pos9_pos
/// the points' positions row by row (pos1 = [0,0], pos2 = [0,1], ... pos9 = [2,2]). Both are taken
/// from the scene's nine board objects, given row by row, when the scene wakes.
/// </summary>
public class FullMatrix : MonoBehaviour {
	public GameObject[] boardObjects;
	public PosInMatrix[,] _fullMatrix;
	public Vector3 pos1_pos, pos2_pos, pos3_pos, pos4_pos, pos5_pos, pos6_pos, pos7_pos, pos8_pos, pos9_pos;
	public int p1Score;
	public int p2Score;

	void Awake () {
		_fullMatrix = new PosInMatrix[3, 3];
		Vector3[] pos = new Vector3[9];
		for (int k = 0; k < 9; k++) {
			_fullMatrix [k / 3, k % 3] = boardObjects [k].GetComponent<PosInMatrix> ();
			pos [k] = boardObjects [k].transform.position;
		}
		pos1_pos = pos [0]; pos2_pos = pos [1]; pos3_pos = pos [2];
		pos4_pos = pos [3]; pos5_pos = pos [4]; pos6_pos = pos [5];
		pos7_pos = pos [6]; pos8_pos = pos [7]; pos9_pos = pos [8];
	}
}
