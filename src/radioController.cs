/*
 * Drives the radio's sound each frame from the dial frequency, the active level flags and the jam
 * flags. Start and Update copy these values from the dial, LevelManager and killSwitch components
 * into local fields. Each active level then picks a mixer snapshot for the tuned channel: its own
 * snapshot when that channel is not jammed, or Jammed when it is, followed by a static snapshot
 * for frequencies near a channel. The level handlers also set the alien light count and raise
 * openLvls when the required channels are jammed, and level 5 loads one of two ending scenes. At
 * the start, an intro cue runs once, and a wrong cue follows if the dial has not been clicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class radioController : MonoBehaviour
{
    public GameObject KillSwitch;
    public GameObject dial;
    public GameObject LevelManager;
    /// <summary>
    /// Filled in Start from the first four AudioSource components on this object, in component
    /// order; with fewer than four, the array indexing throws.
    /// </summary>
    private AudioSource human;
    private AudioSource alien;
    private AudioSource statics;
    private AudioSource wrrrong;
    /// <summary>
    /// S1 to S5 are static strengths, from farthest to nearest a channel, and the Static methods
    /// choose among them.
    /// </summary>
    public AudioMixerSnapshot S0;
    public AudioMixerSnapshot S1;
    public AudioMixerSnapshot S2;
    public AudioMixerSnapshot S3;
    public AudioMixerSnapshot S4;
    public AudioMixerSnapshot S5;
    public AudioMixerSnapshot HumanSnap1;
    public AudioMixerSnapshot HumanSnap2;
    public AudioMixerSnapshot HumanSnap3;
    public AudioMixerSnapshot HumanSnap4;
    public AudioMixerSnapshot HumanSnap5;
    public AudioMixerSnapshot HumanSnap6;
    public AudioMixerSnapshot HumanSnap7;
    public AudioMixerSnapshot HumanSnap8;
    public AudioMixerSnapshot HumanSnap9;
    public AudioMixerSnapshot AlienSnap1;
    public AudioMixerSnapshot AlienSnap2;
    public AudioMixerSnapshot AlienSnap3;
    public AudioMixerSnapshot AlienSnap4;
    public AudioMixerSnapshot AlienSnap5;
    public AudioMixerSnapshot AlienSnap6;
    public AudioMixerSnapshot AlienSnap7;
    public AudioMixerSnapshot AlienSnap8;
    /// <summary>
    /// A channel fades to Jammed whenever its jam flag is set; intro and wrong are the two opening
    /// cues.
    /// </summary>
    public AudioMixerSnapshot Jammed;
    public AudioMixerSnapshot intro;
    public AudioMixerSnapshot wrong;

    /// <summary>
    /// Copied from the dial every frame. Every channel and static test compares it with ==, so only
    /// an exact value such as 20 or 17 selects a snapshot, and a value like 19.5 leaves the last
    /// snapshot playing.
    /// </summary>
    public float freq;
    public bool lvl0;
    public bool lvl1;
    public bool lvl2;
    public bool lvl3;
    public bool lvl4;
    public bool lvl5;

    /// <summary>
    /// Count passed to letThereBeLight while the matching level is active; Start sets these to 1,
    /// 1, 2, 3 and 0.
    /// </summary>
    public int lvl1Lights;
    public int lvl2Lights;
    public int lvl3Lights;
    public int lvl4Lights;
    public int lvl5Lights;

    /// <summary>
    /// Copies of killSwitch's jammed flags: j1–j2 serve level 1, j3–j5 level 2, j6–j9 level 3,
    /// j10–j14 level 4 and j15–j17 level 5.
    /// </summary>
    public bool j1;
    public bool j2;
    public bool j3;
    public bool j4;
    public bool j5;
    public bool j6;
    public bool j7;
    public bool j8;
    public bool j9;
    public bool j10;
    public bool j11;
    public bool j12;
    public bool j13;
    public bool j14;
    public bool j15;
    public bool j16;
    public bool j17;
    public bool j18;

    public GameObject uiManager;

    /// <summary>
    /// playedIntro makes the intro snapshot start only once, and introTimer counts up to 18 s.
    /// After that, playedwrong and wrongtimer drive the one-time wrong cue, and openedLvl1 guards
    /// the one-time opening of level 1.
    /// </summary>
    bool playedIntro;
    float introTimer;
    bool playedwrong;
    float wrongtimer;
    bool openedLvl1;

    /// <summary>
    /// Start sets this to 1, and each level handler overwrites it with a fixed value rather than
    /// adding to it.
    /// </summary>
    public int openLvls;

    /// <summary>
    /// Seconds since the last random light change in level 5; it grows only while lvl5 is true.
    /// </summary>
    float lightTimer;

    // Start is called before the first frame update
    void Start()
    {
        //get level states from Level Manager
        //get jammed states from Kill Switch
        AudioSource[] allAudioSources = GetComponents<AudioSource>();
        human = allAudioSources[0];
        alien = allAudioSources[1];
        statics = allAudioSources[2];
        wrrrong = allAudioSources[3];
        freq = dial.GetComponent<dialController>().frequency;
        // lvl0 is read only here; Update refreshes lvl1 to lvl5 but never lvl0.
        lvl0 = LevelManager.GetComponent<LevelManager>().Lvl0;
        lvl1 = LevelManager.GetComponent<LevelManager>().Lvl1;
        lvl2 = LevelManager.GetComponent<LevelManager>().Lvl2;
        lvl3 = LevelManager.GetComponent<LevelManager>().Lvl3;
        lvl4 = LevelManager.GetComponent<LevelManager>().Lvl4;
        lvl5 = LevelManager.GetComponent<LevelManager>().Lvl5;

        j1 =KillSwitch.GetComponent<killSwitch>().jammed1;
        j2 =KillSwitch.GetComponent<killSwitch>().jammed2;
        j3 =KillSwitch.GetComponent<killSwitch>().jammed3;
        j4 =KillSwitch.GetComponent<killSwitch>().jammed4;
        j5 =KillSwitch.GetComponent<killSwitch>().jammed5;
        j6 =KillSwitch.GetComponent<killSwitch>().jammed6;
        j7 =KillSwitch.GetComponent<killSwitch>().jammed7;
        j8 =KillSwitch.GetComponent<killSwitch>().jammed8;
        j9 =KillSwitch.GetComponent<killSwitch>().jammed9;
        j10 = KillSwitch.GetComponent<killSwitch>().jammed10;
        j11 = KillSwitch.GetComponent<killSwitch>().jammed11;
        j12 = KillSwitch.GetComponent<killSwitch>().jammed12;
        j13 = KillSwitch.GetComponent<killSwitch>().jammed13;
        j14 = KillSwitch.GetComponent<killSwitch>().jammed14;
        j15 = KillSwitch.GetComponent<killSwitch>().jammed15;
        j16 = KillSwitch.GetComponent<killSwitch>().jammed16;
        j17 = KillSwitch.GetComponent<killSwitch>().jammed17;
        j18 = KillSwitch.GetComponent<killSwitch>().jammed18;

        openLvls = 1;

        lvl1Lights = 1;
        lvl2Lights = 1;
        lvl3Lights = 2;
        lvl4Lights = 3;
        lvl5Lights = 0;

        //to play intro
        playedIntro = false;
        playedwrong = false;
        introTimer = 0;
        wrongtimer = 0;
        //to play lvl5 light flicker
        lightTimer = 0;
        
    }

    // Update is called once per frame
    void Update()
    {
        //intro theme code
        if(playedIntro == false)
        {
            // Started on the first frame with a 0.2 s fade; the flag stops the intro from being
            // restarted on every later frame.
            intro.TransitionTo(0.2f);
            playedIntro = true;
        }
        if(playedIntro == true && introTimer < 18)
        {
            introTimer = introTimer + Time.deltaTime;
        }
        else if (introTimer > 18)
        {
            // Past 18 s, the wrong cue plays only if the dial has never been clicked. If the
            // player clicked before then, playedwrong stays false, wrongtimer never runs, and this
            // script never sets Lvl1.
            if(dial.GetComponent<dialController>().firstClick == false && playedwrong == false)
            {
                wrrrong.PlayOneShot(wrrrong.clip);
                wrong.TransitionTo(0.2f);
                playedwrong = true;
            }
        }
        
        if(playedwrong == true)
        {
            wrongtimer = wrongtimer + Time.deltaTime;
            // Five seconds after the wrong cue, level 1 is switched on for the player, once, so
            // the switchboard can turn it off again.
            if(wrongtimer > 5 && openedLvl1 == false)
            {
                LevelManager.GetComponent<LevelManager>().Lvl1 = true;
                openedLvl1 = true;
            }
        }
        // Re-reading the dial, level and jam flags every frame lets changes from the switchboard
        // and kill switch, and the Lvl1 write just above, take effect in the same frame.
        freq = dial.GetComponent<dialController>().frequency;
        lvl1 = LevelManager.GetComponent<LevelManager>().Lvl1;
        lvl2 = LevelManager.GetComponent<LevelManager>().Lvl2;
        lvl3 = LevelManager.GetComponent<LevelManager>().Lvl3;
        lvl4 = LevelManager.GetComponent<LevelManager>().Lvl4;
        lvl5 = LevelManager.GetComponent<LevelManager>().Lvl5;

        j1 =KillSwitch.GetComponent<killSwitch>().jammed1;
        j2 =KillSwitch.GetComponent<killSwitch>().jammed2;
        j3 =KillSwitch.GetComponent<killSwitch>().jammed3;
        j4 =KillSwitch.GetComponent<killSwitch>().jammed4;
        j5 =KillSwitch.GetComponent<killSwitch>().jammed5;
        j6 =KillSwitch.GetComponent<killSwitch>().jammed6;
        j7 =KillSwitch.GetComponent<killSwitch>().jammed7;
        j8 =KillSwitch.GetComponent<killSwitch>().jammed8;
        j9 =KillSwitch.GetComponent<killSwitch>().jammed9;
        j10 = KillSwitch.GetComponent<killSwitch>().jammed10;
        j11 = KillSwitch.GetComponent<killSwitch>().jammed11;
        j12 = KillSwitch.GetComponent<killSwitch>().jammed12;
        j13 = KillSwitch.GetComponent<killSwitch>().jammed13;
        j14 = KillSwitch.GetComponent<killSwitch>().jammed14;
        j15 = KillSwitch.GetComponent<killSwitch>().jammed15;
        j16 = KillSwitch.GetComponent<killSwitch>().jammed16;
        j17 = KillSwitch.GetComponent<killSwitch>().jammed17;
        j18 = KillSwitch.GetComponent<killSwitch>().jammed18;


        // Each active level first picks its channel or jam snapshot and then its static snapshot.
        // Within one level the two tables share no value, so for a given frequency at most one of
        // the two calls makes a transition.
        if(lvl1 == true)
        {
            Level1();
            Static1();
            
        }
        if(lvl2 == true)
        {
            Level2();
            Static2();
        }
        if(lvl3 == true)
        {
            Level3();
            Static3();
        }
        if(lvl4 == true)
        {
            Level4();
            Static4();
        }
        if(lvl5 == true)
        {
            Level5();
            // Level 5 shares Static2's table because its channels end at 60, the same range as
            // level 2.
            Static2();
            lightTimer = lightTimer + Time.deltaTime;
        }
        // With no level flag set, the light count is forced to zero on every frame.
        if(lvl1 == false && lvl2 == false && lvl3 == false && lvl4 == false && lvl5 == false)
        {
            uiManager.GetComponent<alienLights>().letThereBeLight(0);
        }

    }
    void Level1()
    {
        // Lights are set on every frame while level 1 is active; its channels are 20 (HumanSnap1,
        // jam flag j1) and 40 (AlienSnap1, jam flag j2).
        uiManager.GetComponent<alienLights>().letThereBeLight(lvl1Lights);
        if (freq == 20 && j1 == false)
        {
            HumanSnap1.TransitionTo(0.2f);
        }
        else if (freq == 40 && j2 == false)
        {
            AlienSnap1.TransitionTo(0.2f);
        }

        // A jammed channel fades to Jammed over 0.5 s instead of to its own snapshot. Jamming 40
        // sets openLvls to 2 only on a frame where the dial reads 40; jamming 20 changes only the
        // sound.
        if (freq == 20 && j1 == true)
        {
            Jammed.TransitionTo(0.5f);
        }
        else if (freq == 40 && j2 == true)
        {
            Jammed.TransitionTo(0.5f);
            openLvls = 2;
        }
    }
    void Level2()
    {
        uiManager.GetComponent<alienLights>().letThereBeLight(lvl2Lights);

        if (freq == 20 && j3 == false)
        {
            HumanSnap2.TransitionTo(0.2f);
        }
        else if (freq == 40 && j4 == false)
        {
            AlienSnap2.TransitionTo(0.2f);
        }
        else if (freq == 60 && j5 == false)
        {
            HumanSnap3.TransitionTo(0.2f);
        }

        // As in level 1, only the 40 channel (j4) advances openLvls, here to 3, and only on a
        // frame where the dial reads 40.
        if (freq == 20 && j3 == true)
        {
            Jammed.TransitionTo(0.5f);
        }

        else if (freq == 40 && j4 == true)
        {
            Jammed.TransitionTo(0.5f);
            openLvls = 3;
        }
        else if (freq == 60 && j5 == true)
        {
            Jammed.TransitionTo(0.5f);
        }
    }
    void Level3()
    {
        uiManager.GetComponent<alienLights>().letThereBeLight(lvl3Lights);

        if (freq == 20 && j6 == false)
        {
            AlienSnap3.TransitionTo(0.2f);
        }
        else if (freq == 40 && j7 == false)
        {
            AlienSnap4.TransitionTo(0.2f);
        }
        else if (freq == 60 && j8 == false)
        {
            HumanSnap4.TransitionTo(0.2f);
        }
        else if (freq == 80 && j9 == false)
        {
            HumanSnap5.TransitionTo(0.2f);
        }

        if (freq == 20 && j6 == true)
        {
            Jammed.TransitionTo(0.5f);
        }
        else if (freq == 40 && j7 == true)
        {
            Jammed.TransitionTo(0.5f);
        }
        else if (freq == 60 && j8 == true)
        {
            Jammed.TransitionTo(0.5f);
        }
        else if (freq == 80 && j9 == true)
        {
            Jammed.TransitionTo(0.5f);
        }

        // Unlike levels 1 and 2, this opens level 4 from the jam flags alone, on whatever channel
        // the dial sits, once both 20 (j6) and 40 (j7) are jammed.
        if(j6 == true && j7 == true)
        {
            openLvls = 4;
        }
    }
    void Level4()
    {
        uiManager.GetComponent<alienLights>().letThereBeLight(lvl4Lights);

        // Level 4 adds a fifth channel at 0. Static4 leaves 0 out of its table and starts at 1, so
        // static never competes with that channel.
        if (freq == 20 && j10 == false)
        {
            HumanSnap6.TransitionTo(0.2f);
        }
        else if (freq == 40 && j11 == false)
        {
            AlienSnap5.TransitionTo(0.2f);
        }
        else if (freq == 60 && j12 == false)
        {
            AlienSnap6.TransitionTo(0.2f);
        }
        else if (freq == 80 && j13 == false)
        {
            AlienSnap7.TransitionTo(0.2f);
        }
        else if (freq == 0 && j14 == false)
        {
            HumanSnap7.TransitionTo(0.2f);
        }

        if (freq == 20 && j10 == true)
        {
            Jammed.TransitionTo(0.5f);
        }
        else if (freq == 40 && j11 == true)
        {
            Jammed.TransitionTo(0.5f);
            
        }
        else if (freq == 60 && j12 == true)
        {
            Jammed.TransitionTo(0.5f);
        }
        else if (freq == 80 && j13 == true)
        {
            Jammed.TransitionTo(0.5f);
        }
        else if (freq == 0 && j14 == true)
        {
            Jammed.TransitionTo(0.5f);
        }
        // Level 5 opens once 40, 60 and 80 (j11, j12, j13) are all jammed; the channels at 20 and
        // 0 do not count.
        if(j11 == true && j12 == true && j13 == true)
        {
            openLvls = 5;
        }
    }
    void Level5()
    {
        // Passed on every frame; the random count below is passed after it only on the frames when
        // the timer fires.
        uiManager.GetComponent<alienLights>().letThereBeLight(lvl5Lights);

        if (freq == 20 && j15 == false)
        {
            HumanSnap8.TransitionTo(0.2f);
        }
        else if (freq == 40 && j16 == false)
        {
            AlienSnap8.TransitionTo(0.2f);
        }
        else if (freq == 60 && j17 == false)
        {
            HumanSnap9.TransitionTo(0.2f);
        }
        if (freq == 20 && j15 == true)
        {
            Jammed.TransitionTo(0.5f);
        }
        else if (freq == 40 && j16 == true)
        {
            Jammed.TransitionTo(0.5f);
        }
        else if (freq == 60 && j17 == true)
        {
            Jammed.TransitionTo(0.5f);
        }

        // Jamming both 20 and 60 loads end1, and jamming 40 loads end2. Both checks run in the
        // same frame, so with all three jammed both LoadScene calls are made.
        if(j15 == true && j17 == true)
        {
            SceneManager.LoadScene("end1");
        }
        if (j16 == true)
        {
            SceneManager.LoadScene("end2");
        }

        // lightTimer grows only while lvl5 is true. Random.Range with ints excludes its upper
        // bound, giving 0, 1 or 2. At 60 fps, about 16 frames pass between changes.
        if(lightTimer > 0.25f)
        {
            uiManager.GetComponent<alienLights>().letThereBeLight(UnityEngine.Random.Range(0, 3));
            lightTimer = 0;
        }
    }
    void Static1()
    {
        // Static follows distance from the channel at 20 or 40: 5 away (15, 25, 35, 45) gives S1,
        // and 1 away (19, 21, 39, 41) gives S5 with a slower 1 s fade. For example, freq 17 is 3
        // from 20 and picks S3.
        if (freq == 15 || freq == 25 || freq == 35 || freq == 45)
        {
            S1.TransitionTo(0.2f);
        }
        else if (freq == 16 || freq == 24 || freq == 36 || freq == 44)
        {
            S2.TransitionTo(0.2f);
        }
        else if (freq == 17 || freq == 23 || freq == 37 || freq == 43)
        {
            S3.TransitionTo(0.2f);
        }
        else if (freq == 18 || freq == 22 || freq == 38 || freq == 42)
        {
            S4.TransitionTo(0.2f);
        }
        else if (freq == 19 || freq == 21 || freq == 39 || freq == 41)
        {
            S5.TransitionTo(1f);
        }
    }
    void Static2()
    {
        // The same scale around 20 and 40, plus 55 to 59 below 60. Values 0 to 4 also rise from S1
        // at 4 to S5 at 0.
        if (freq == 4 || freq == 15 || freq == 25 || freq == 35 || freq == 45 || freq == 55)
        {
            S1.TransitionTo(0.2f);
        }
        else if (freq == 3 || freq == 16 || freq == 24 || freq == 36 || freq == 44 || freq == 56)
        {
            S2.TransitionTo(0.2f);
        }
        else if (freq == 2 || freq == 17 || freq == 23 || freq == 37 || freq == 43 || freq == 57)
        {
            S3.TransitionTo(0.2f);
        }
        else if (freq == 1 || freq == 18 || freq == 22 || freq == 38 || freq == 42 || freq == 58)
        {
            S4.TransitionTo(0.2f);
        }
        else if (freq == 0 || freq == 19 || freq == 21 || freq == 39 || freq == 41 || freq == 59)
        {
            S5.TransitionTo(1f);
        }
    }
    void Static3()
    {
        // Extends Static2 with 61 to 65 above 60 and 75 to 79 below the level-3 channel at 80;
        // nothing above 79 is listed.
        if (freq == 4 || freq == 15 || freq == 25 || freq == 35 || freq == 45 || freq == 55
            || freq == 65 || freq == 75)
        {
            S1.TransitionTo(0.2f);
        }
        else if (freq == 3 || freq == 16 || freq == 24 || freq == 36 || freq == 44 || freq == 56
            || freq == 64 || freq == 76)
        {
            S2.TransitionTo(0.2f);
        }
        else if (freq == 2 || freq == 17 || freq == 23 || freq == 37 || freq == 43 || freq == 57
            || freq == 63 || freq == 77)
        {
            S3.TransitionTo(0.2f);
        }
        else if (freq == 1 || freq == 18 || freq == 22 || freq == 38 || freq == 42 || freq == 58
            || freq == 62 || freq == 78)
        {
            S4.TransitionTo(0.2f);
        }
        else if (freq == 0 || freq == 19 || freq == 21 || freq == 39 || freq == 41 || freq == 59
            || freq == 61 || freq == 79)
        {
            S5.TransitionTo(1f);
        }
    }
    void Static4()
    {
        // Shifts the low end up by one, with 5 giving S1 and 1 giving S5, leaving 0 free for the
        // level-4 channel. It also adds 81 to 85 and 95 to 99.
        if (freq == 5 || freq == 15 || freq == 25 || freq == 35 || freq == 45 || freq == 55
            || freq == 65 || freq == 75 || freq == 85 || freq == 95)
        {
            S1.TransitionTo(0.2f);
        }
        else if (freq == 4 || freq == 16 || freq == 24 || freq == 36 || freq == 44 || freq == 56
            || freq == 64 || freq == 76 || freq == 84 || freq == 96)
        {
            S2.TransitionTo(0.2f);
        }
        else if (freq == 3 || freq == 17 || freq == 23 || freq == 37 || freq == 43 || freq == 57
            || freq == 63 || freq == 77 || freq == 83 || freq == 97)
        {
            S3.TransitionTo(0.2f);
        }
        else if (freq == 2 || freq == 18 || freq == 22 || freq == 38 || freq == 42 || freq == 58
            || freq == 62 || freq == 78 || freq == 82 || freq == 98)
        {
            S4.TransitionTo(0.2f);
        }
        else if (freq == 1 || freq == 19 || freq == 21 || freq == 39 || freq == 41 || freq == 59
            || freq == 61 || freq == 79 || freq == 81 || freq == 99)
        {
            S5.TransitionTo(1f);
        }
    }
}
