/*
 * Plays menu, practice and arena music on two persistent sources, and short effects and loops on
 * two others, from a single instance kept across scenes. Music changes go through a fade.
 * ChangeAudios or ChangeAudiosForArena store the target type and set fadeOut; Update lowers
 * backgroundMusic's volume to near zero, ChangeAudioClip then starts the clips for that type, and
 * Update fades the volume back up. Effects are loaded by name through ObjectGenerator.LoadAudio,
 * and most known names are cached in fields after first use. The opponent search and clock tick
 * sounds share audioSourceForLoop, so only one of them plays at a time.
 */
using UnityEngine;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI;

public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// Holds the first instance only; later copies destroy themselves in Awake.
    /// </summary>
    public static AudioManager instance;
    public AudioSource backgroundMusic;
    public AudioSource ambianceSource;

    public AudioSource audioSourceForGamePlay;
    public AudioSource audioSourceForLoop;

    /// <summary>
    /// Fraction passed to Mathf.Lerp each frame, multiplied by four when fading out. Lerp clamps it
    /// to 1, so a value of 0.25 or more ends the fade-out in one frame, while 0 leaves the volume
    /// unchanged and the fade never finishes.
    /// </summary>
    public float fadeSpeed;

    /// <summary>
    /// These are the fade phases. While fadeOut is set, fadeIn is not processed; fadeOut hands over
    /// to fadeIn once the new clip starts.
    /// </summary>
    private bool fadeOut;
    private bool fadeIn;

    private float minimumVolume;
    private float maximumVolume;
    private float previousMaximumVolume;

    public AudioClip menuTheme;
    public AudioClip practiceModeMusic;

    public AudioClip arenaBG;
    public AudioClip arenaAmbianceSound;

    AudioClip buttonClick;
    AudioClip closeClip;
    AudioClip tapSound;
    AudioClip arenaMovement;
    AudioClip bonusPin;
    AudioClip chatMessage;
    AudioClip effectGutter;
    AudioClip effectStrike;
    AudioClip effectSpare;
    AudioClip effectTimeOutNMiss;
    AudioClip scrollEffect;
    public AudioType currentArenaAudioType;
    /// <summary>
    /// Last requested music type. It starts at the enum's zero value, so a first ChangeAudios call
    /// with that value does nothing.
    /// </summary>
    private AudioType audioType {get;set;}

    void Awake()
    {
        // Only the first AudioManager survives scene loads. Duplicates created when a scene
        // reloads are destroyed at once, before their Start runs.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
        // The clip assigned to backgroundMusic in the scene replaces whatever menuTheme held.
        menuTheme = backgroundMusic.clip;
    }

    void PlayMenuBackGround()
    {
        // The ambience source is silenced so that menu music plays alone. Exceptions thrown while
        // starting the music are only logged.
        ambianceSource.clip = null;
       

        if (ambianceSource.isPlaying)
        {
            ambianceSource.Stop();
        }
        try
        {
            backgroundMusic.clip = menuTheme;
            backgroundMusic.Play();
        }
        catch(System.Exception e)
        {
            Debug.Log(e.Message);
        }
    }

    void PlayPraticeMode()
    {
        ambianceSource.clip = null;
       

        if (ambianceSource.isPlaying)
        {
            ambianceSource.Stop();
        }
        backgroundMusic.clip = practiceModeMusic;
        backgroundMusic.Play();
    }

    /// <summary>
    /// Toronto, San Francisco, Tokyo, New York and Paris all play the same arenaBG and
    /// arenaAmbianceSound pair; the arena only decides which method is chosen.
    /// </summary>
    void ArenaToronto()
    {
        ambianceSource.clip = arenaAmbianceSound;
        backgroundMusic.clip = arenaBG;
        backgroundMusic.Play();
        ambianceSource.Play();
    }

    void ArenaSanfrancisco()
    {
        ambianceSource.clip = arenaAmbianceSound;
        backgroundMusic.clip = arenaBG;
        backgroundMusic.Play();
        ambianceSource.Play();
    }

    void ArenaLondon()
    {
        ambianceSource.clip = arenaAmbianceSound;
        backgroundMusic.clip = arenaBG;
        // Only London sets looping, and no other method clears it, so after London both sources
        // keep looping for every later clip.
        backgroundMusic.loop = true;
        ambianceSource.loop = true;
        backgroundMusic.Play();
        ambianceSource.Play();
    }

    void ArenaTokyo()
    {
        ambianceSource.clip = arenaAmbianceSound;
        backgroundMusic.clip = arenaBG;
        backgroundMusic.Play();
        ambianceSource.Play();
    }

    void ArenaNY()
    {
        ambianceSource.clip = arenaAmbianceSound;
        backgroundMusic.clip = arenaBG;
        backgroundMusic.Play();
        ambianceSource.Play();
    }

    void ArenaParis()
    {
        ambianceSource.clip = arenaAmbianceSound;
        backgroundMusic.clip = arenaBG;
        backgroundMusic.Play();
        ambianceSource.Play();
    }

    // Update is called once per frame
    void Update()
    {
        if (fadeOut)
        {
            // With fadeSpeed 0.05, each frame keeps 80% of the volume, so from 1 the volume
            // reaches the 0.01 threshold after 21 frames. The volume is then zeroed and the new
            // clips start.
            backgroundMusic.volume = Mathf.Lerp(backgroundMusic.volume, minimumVolume, fadeSpeed * 4f);

            if (backgroundMusic.volume <= 0.01f)
            {
                fadeOut = false;
                fadeIn = true;
                backgroundMusic.volume = 0;
                ChangeAudioClip();
            }
        }
        else
        {
            if (fadeIn)
            {
                // At fadeSpeed 0.05, the fade-in closes 5% of the gap per frame and takes about 90
                // frames from 0 to within 0.01 of maximumVolume. It stops there without snapping
                // to the exact value.
                backgroundMusic.volume = Mathf.Lerp(backgroundMusic.volume, maximumVolume, fadeSpeed);

                if (backgroundMusic.volume >= maximumVolume - 0.01f)
                {
                    fadeIn = false;
                }
            }
        }
    }

    public void ChangeAudios(AudioType _audiotype)
    {
        // A request for the type that is already set is ignored, so repeated calls do not restart
        // the fade.
        if (audioType != _audiotype)
        {
            audioType = currentArenaAudioType = _audiotype;
            Debug.Log("ChangeAudios " +audioType);
            previousMaximumVolume = maximumVolume = 1f;
            minimumVolume = 0;
            fadeOut = true;
        }
    }

    /// <summary>
    /// Unlike ChangeAudios, this always restarts the fade, even when the type is unchanged, so the
    /// current music dips and its clips start again from the beginning.
    /// </summary>
    void ChangeAudiosForArena(AudioType _audiotype)
    {
        
        audioType = currentArenaAudioType = _audiotype;
        previousMaximumVolume = maximumVolume = 1f;
        minimumVolume = 0;
        fadeOut = true;
    }

    void ChangeAudioClip()
    {
        // Runs once the fade-out reaches silence. A type with no case leaves the old clips
        // playing, so the fade-in brings the previous music back.
        switch (audioType)
        {
            case AudioType.practceMode:
                PlayPraticeMode();
                break;
            case AudioType.arenaToronto:
                ArenaToronto();
                break;
            case AudioType.arenaSanfrancisco:
                ArenaSanfrancisco();
                break;
            case AudioType.arenaTokyo:
                ArenaTokyo();
                break;
            case AudioType.arenaLondon:
                ArenaLondon();
                break;
            case AudioType.arenaNewYork:
                ArenaNY();
                break;
            case AudioType.arenaParis:
                ArenaParis();
                break;
            case AudioType.menuBackground:
                PlayMenuBackGround();
                break;
        }

    }

    public void PlayOneShotSound(string audioClip)
    {
        // The name is both the switch key and the resource passed to ObjectGenerator.LoadAudio, so
        // it must match an AudioConstant value exactly to be cached.
        if (audioClip != null)
        {
            switch (audioClip)
            {

                case AudioConstant.ButtonClick:
                    // The clip is loaded on first use and kept in the field, and later calls reuse
                    // it. In these cases, return and break end the method the same way.
                    if (buttonClick == null)
                    {
                        buttonClick = ObjectGenerator.LoadAudio(audioClip);
                    }
                    audioSourceForGamePlay.PlayOneShot(buttonClick);
                    return;
                case AudioConstant.CloseClip:
                    if (closeClip == null)
                    {
                        closeClip = ObjectGenerator.LoadAudio(audioClip);
                    }
                    audioSourceForGamePlay.PlayOneShot(closeClip);
                    return;


                case AudioConstant.TapSound:
                    if (tapSound == null)
                    {
                        tapSound = ObjectGenerator.LoadAudio(audioClip);
                    }
                    audioSourceForGamePlay.PlayOneShot(tapSound);
                    break;

                case AudioConstant.ArenaMovement:
                    if (arenaMovement == null)
                    {
                        arenaMovement = ObjectGenerator.LoadAudio(audioClip);
                    }
                    audioSourceForGamePlay.PlayOneShot(arenaMovement);
                    break;

                case AudioConstant.BonusPin:
                    if (bonusPin == null)
                    {
                        bonusPin = ObjectGenerator.LoadAudio(audioClip);
                    }
                    audioSourceForGamePlay.PlayOneShot(bonusPin);
                    break;

                case AudioConstant.ChatMessage:
                    if (chatMessage == null)
                    {
                        chatMessage = ObjectGenerator.LoadAudio(audioClip);
                    }
                    audioSourceForGamePlay.PlayOneShot(chatMessage);
                    break;
                case AudioConstant.ScrollAudio:
                    if (scrollEffect == null)
                    {
                        scrollEffect = ObjectGenerator.LoadAudio(audioClip);
                    }
                    audioSourceForGamePlay.PlayOneShot(scrollEffect);
                    break;
                case AudioConstant.EffectGutter:
                    if (effectGutter == null)
                    {
                        effectGutter = ObjectGenerator.LoadAudio(audioClip);
                    }
                    audioSourceForGamePlay.PlayOneShot(effectGutter);
                    break;
                case AudioConstant.EffectStrike:
                    if (effectStrike == null)
                    {
                        effectStrike = ObjectGenerator.LoadAudio(audioClip);
                    }
                    audioSourceForGamePlay.PlayOneShot(effectStrike);
                    break;
                case AudioConstant.EffectSpare:
                    if (effectSpare == null)
                    {
                        effectSpare = ObjectGenerator.LoadAudio(audioClip);
                    }
                    audioSourceForGamePlay.PlayOneShot(effectSpare);
                    break;
                case AudioConstant.EffectTimeOutNMiss:
                    if (effectTimeOutNMiss == null)
                    {
                        effectTimeOutNMiss = ObjectGenerator.LoadAudio(audioClip);
                    }
                    audioSourceForGamePlay.PlayOneShot(effectTimeOutNMiss);
                    break;
                default:
                    // Names without a case, such as BallRolling or GameWon, are loaded again on
                    // every call.
                    AudioClip otherClip = ObjectGenerator.LoadAudio(audioClip);
                    audioSourceForGamePlay.PlayOneShot(otherClip);
                    break;
            }
        }
        else
        {
            AudioClip clip = ObjectGenerator.LoadAudio(audioClip);
            audioSourceForGamePlay.PlayOneShot(clip);
        }
    }

    public void SerachingOpponent()
    {
        Debug.Log("Searching Opponent " + audioSourceForLoop.isPlaying);
        // Lowers the music to 0.2 while searching; a fade running in Update overrides this volume.
        backgroundMusic.volume = 0.2f;
        // Nothing happens if the loop source is busy, for example with the clock tick, so the
        // search sound is not started then.
        if (!audioSourceForLoop.isPlaying)
        {
            audioSourceForLoop.clip = ObjectGenerator.LoadAudio(AudioConstant.OpponentSearching);
            audioSourceForLoop.Play();
        }
    }

    public void StopSearchingOpponent()
    {
        Debug.Log("Stop Searching Opponent " + audioSourceForLoop.isPlaying);
        // Restores full volume and stops whatever the loop source is playing, including the clock
        // tick.
        backgroundMusic.volume = 1f;
        if (audioSourceForLoop.isPlaying)
        {
            audioSourceForLoop.Stop();
        }
    }

    public void TurnOnRemainingTimeAudio()
    {
        // Uses the same guard as the search sound: a loop that is already playing continues, and
        // the clock tick is not started.
        if (!audioSourceForLoop.isPlaying)
        {
            audioSourceForLoop.clip = ObjectGenerator.LoadAudio(AudioConstant.ClockTick5);
            audioSourceForLoop.Play();
        }
    }

    public void TurnOffRemainingTimeAudio()
    {
        // Stops the loop source whatever its clip is, so this also ends the search sound.
        if (audioSourceForLoop.isPlaying)
        {
            audioSourceForLoop.Stop();
        }
    }

    public void PlayScrollerAudio()
    {
        // Replays whatever clip was last assigned to the loop source, since no clip is set here.
        audioSourceForLoop.Play();
    }

    public void ChangeAudioForGameplay()
    {
        // Each arena maps to its music type, and categories without a branch leave the music
        // unchanged. Every change goes through ChangeAudiosForArena, so the music fades even when
        // the type is already current.
        if (ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaCategory == ArenaCategory.Category.Toronto)
        {
            // For Toronto, only single player with isFTUE false gets practice music; every other
            // combination tested here plays the Toronto arena clips.
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.SinglePlayer && GameManager.CreateFactory().isFTUE)
            {
                ChangeAudiosForArena(AudioType.arenaToronto);
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer && GameManager.CreateFactory().isFTUE_First_Match)
            {
                ChangeAudiosForArena(AudioType.arenaToronto);
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.SinglePlayer && GameManager.CreateFactory().isFTUE == false)
            {
                ChangeAudiosForArena(AudioType.practceMode);
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer && GameManager.CreateFactory().isFTUE_First_Match == false)
            {
                ChangeAudiosForArena(AudioType.arenaToronto);
            }
        }
        else if (ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaCategory == ArenaCategory.Category.SanFrancisco)
        {
            ChangeAudiosForArena(AudioType.arenaSanfrancisco);
        }
        else if (ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaCategory == ArenaCategory.Category.London)
        {
            ChangeAudiosForArena(AudioType.arenaLondon);
        }
        else if (ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaCategory == ArenaCategory.Category.Tokyo)
        {
            ChangeAudiosForArena(AudioType.arenaTokyo);
        }
        else if (ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaCategory == ArenaCategory.Category.NewYork)
        {
            ChangeAudiosForArena(AudioType.arenaNewYork);
        }
        else if (ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaCategory == ArenaCategory.Category.Paris)
        {
            ChangeAudiosForArena(AudioType.arenaParis);
        }
    }
}
