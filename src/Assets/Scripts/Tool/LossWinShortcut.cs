/*
 * Holds only an inspector-editable flag; no code here reads it.
 */
using UnityEngine;
using Com.Quavovel.Bowling.Gameplay;

public class LossWinShortcut : MonoBehaviour
{
    public bool useLossWinShortcut;
}
