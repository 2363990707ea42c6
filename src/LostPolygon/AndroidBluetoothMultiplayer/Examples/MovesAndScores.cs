/*
 * Pairs an integer score with a PosInMatrix point, and the constructor sets both together.
 */
using UnityEngine;

namespace LostPolygon.AndroidBluetoothMultiplayer.Examples {
    public class MovesAndScores {
        public MovesAndScores(int score, PosInMatrix point) {
            this.score = score;
            this.point = point;
        }

        public int score;
        public PosInMatrix point;
    }
}
