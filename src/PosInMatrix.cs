using UnityEngine;

/// <summary>
/// One board object's place: player 0 for an empty point, 1 or 2 for a piece; j is the row and i
/// the column of the point it stands on.
/// </summary>
public class PosInMatrix : MonoBehaviour {
	public int player;
	public int i;
	public int j;
}
