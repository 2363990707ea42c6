using UnityEngine;

namespace LostPolygon.AndroidBluetoothMultiplayer.Examples {
	/// <summary>
	/// Named by BluetoothDragPieces but never used: the type alone.
	/// </summary>
	public class NetworkMatrixInterpolation : MonoBehaviour {
	}
}
