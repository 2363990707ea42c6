/*
 * When this pop-up is disabled, it copies the static match win counts into the FullMatrix scores.
 */
using UnityEngine;

public class MatchWonPopUpDataSaved : MonoBehaviour {

    public FullMatrix _fullMatrix;
    void OnDisable()
    {
        _fullMatrix.p1Score = Connect3Static.player1_won;
        _fullMatrix.p2Score = Connect3Static.player2_won;
    }
}
