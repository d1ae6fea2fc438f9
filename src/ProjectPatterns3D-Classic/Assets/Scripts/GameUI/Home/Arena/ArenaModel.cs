/*
 * Base class holding the selected arena's settings as public properties, plus the offset used
 * while placing arena cards; ArenaManager sets them in OnArenaSelect and GenerateArena.
 */
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using UnityEngine;

public class ArenaModel : MonoBehaviour
{
    /// <summary>
    /// Starts at 0 and holds the x of the last card placed; the next card is shifted by this
    /// amount.
    /// </summary>
    protected float offset;

    public int arenaCount { get; set; }

    public int selectedArenaId { get; set; }

    public string selectedArenaName { get; set; }

    public int selectedArenaFrame { get; set; }

    public int selectedArenaEntryFee { get; set; }

    public int selectedArenaFinalEntryFee { get; set; }

    public int selectedArenaWinningAmount { get; set; }

    public int selectedArenaJackpotAmount { get; set; }

    public int selectedArenaJackpotWinAmount { get; set; }

    public int selectedArenaOldJackpotAmount { get; set; }

    public int selectedArenaJackpotWinMargin { get; set; }

    public bool selectedArenaIsJackpotGiveUp { get; set; }

    public bool selectedArenaIsJackpotContinue { get; set; }

    public ArenaCategory.Category selectedArenaCategory { get; set; }

    public ArenaCategory.ArenaType selectedArenaType { get; set; }
}
