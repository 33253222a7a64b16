/*
 * Two public flags, restart-race and skipped, with no behaviour of their own.
 */
using UnityEngine;

public class EndGamePopUpScript : MonoBehaviour
{
    public bool isRestartRace;
    public bool isSkipped;
}
