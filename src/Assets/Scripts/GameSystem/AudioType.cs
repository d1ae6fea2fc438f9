// Background music that AudioManager plays (the game's own; wins over UnityEngine.AudioType by being global).
public enum AudioType
{
    menuBackground,
    practceMode,
    arenaToronto,
    arenaSanfrancisco,
    arenaTokyo,
    arenaLondon,
    arenaNewYork,
    arenaParis
}
