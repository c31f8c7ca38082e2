/*
 * Handles the switchboard. Update lights the switch whose number equals LevelManager.openLevels.
 * LateUpdate turns a click on a switch-tagged collider into a plug move and a change to
 * LevelManager's level flags, with the switch number read from the last character of the object's
 * name. A switch at or below openLevels turns its own level flag on after clearing one other
 * active flag or the lock. A higher switch plays the S0 snapshot, clears one other active flag and
 * sets LvlLocked.
 */
using UnityEngine;
using UnityEngine.Audio;

public class switchController : MonoBehaviour
{
    public GameObject levelMan;
    public GameObject plug;
    public GameObject switch1;
    public GameObject switch2;
    public GameObject switch3;
    public GameObject switch4;
    public GameObject switch5;
    public AudioMixerSnapshot S0;

    private int levelNum;
    private int switchPos;
    private float anim;
    private AudioSource change;
    // Start is called before the first frame update
    void Start()
    {
        // Read once here and again on every Update, so clicks compare against the latest
        // openLevels.
        levelNum = levelMan.GetComponent<LevelManager>().openLevels;
        switchPos = 1;
        anim = 0;

        // Each switch light starts halfway through switchboardLight; Update later replays only the
        // open switch from its start.
        switch1.GetComponent<Animator>().Play("switchboardLight", -1, 0.5f);
        switch2.GetComponent<Animator>().Play("switchboardLight", -1, 0.5f);
        switch3.GetComponent<Animator>().Play("switchboardLight", -1, 0.5f);
        switch4.GetComponent<Animator>().Play("switchboardLight", -1, 0.5f);
        switch5.GetComponent<Animator>().Play("switchboardLight", -1, 0.5f);
    }

    // Update is called once per frame
    void Update()
    {
        levelNum = levelMan.GetComponent<LevelManager>().openLevels;
        // A value of 0 or above 5 touches no light. Only the switch equal to openLevels is
        // replayed from the start on every frame; lower switches keep whatever state they were
        // last left in.
        if(levelNum == 0)
        {

        }
        else if(levelNum == 1)
        {
            switch1.GetComponent<Animator>().Play("switchboardLight", -1, 0f);
        }
        else if(levelNum == 2)
        {
            switch2.GetComponent<Animator>().Play("switchboardLight", -1, 0f);
        }
        else if(levelNum == 3)
        {
            switch3.GetComponent<Animator>().Play("switchboardLight", -1, 0f);
        }
        else if(levelNum == 4)
        {
            switch4.GetComponent<Animator>().Play("switchboardLight", -1, 0f);
        }
        else if(levelNum == 5)
        {
            switch5.GetComponent<Animator>().Play("switchboardLight", -1, 0f);
        }

    }

    void LateUpdate()
    {
        // GetMouseButtonDown is polled once a frame, after Update has read openLevels.
        if (Input.GetMouseButtonDown(0))
        {
            Ray clickedPoint = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit2D hit = Physics2D.Raycast(clickedPoint.origin, clickedPoint.direction, Mathf.Infinity);

            if (hit.collider != null)
            {
                if (hit.collider.gameObject.tag == "switch")
                {
                    //play click sound
                    change = GetComponent<AudioSource>();
                    change.Play();

                    //get position of clicked plug
                    string name = hit.collider.gameObject.name;
                    // The collider's name must end in a digit, for example "switch3" gives 3; a
                    // name ending in any other character makes int.Parse throw.
                    switchPos = int.Parse(name.Substring(name.Length-1));
                    // move plug
                    float frames = 5;
                    // Because frames is a float, 1 / frames is 0.2 rather than integer 0. For
                    // switch 3, 0.2 × 3 − 0.2 = 0.4, so the plug is shown 40% into
                    // switchboardWire; switch 1 maps to 0 and switch 5 to 0.8.
                    float frameDuration = 1 / frames;
                    float desiredFrame = (frameDuration * switchPos) - frameDuration;
                    plug.GetComponent<Animator>().Play("switchboardWire", -1, desiredFrame);

                    
                    //set level number/ trigger new level
                    if(switchPos <= levelNum)
                    {
                        // The else-if chain clears at most one flag per click: the first true
                        // level flag that is not the clicked one. For example, with Lvl1 and Lvl3
                        // set and switch 3 clicked, only Lvl1 is cleared. LvlLocked is cleared
                        // only when no level flag matched first.
                        if(levelMan.GetComponent<LevelManager>().Lvl1 == true && switchPos != 1)
                        {
                            levelMan.GetComponent<LevelManager>().Lvl1 = false;
                        }
                        else if(levelMan.GetComponent<LevelManager>().Lvl2 == true && switchPos != 2)
                        {
                            levelMan.GetComponent<LevelManager>().Lvl2 = false;
                        }
                        else if(levelMan.GetComponent<LevelManager>().Lvl3 == true && switchPos != 3)
                        {
                            levelMan.GetComponent<LevelManager>().Lvl3 = false;
                        }
                        else if(levelMan.GetComponent<LevelManager>().Lvl4 == true && switchPos != 4)
                        {
                            levelMan.GetComponent<LevelManager>().Lvl4 = false;
                        }
                        else if(levelMan.GetComponent<LevelManager>().Lvl5 == true && switchPos != 5)
                        {
                            levelMan.GetComponent<LevelManager>().Lvl5 = false;
                        }
                        else if(levelMan.GetComponent<LevelManager>().LvlLocked == true)
                        {
                            levelMan.GetComponent<LevelManager>().LvlLocked = false;
                        }
                        // A number outside 1 to 5 sets no flag.
                        if(switchPos == 1)
                        {
                            levelMan.GetComponent<LevelManager>().Lvl1 = true;
                        }
                        else if(switchPos == 2)
                        {
                            levelMan.GetComponent<LevelManager>().Lvl2 = true;
                        }
                        else if(switchPos == 3)
                        {
                            levelMan.GetComponent<LevelManager>().Lvl3 = true;
                        }
                        else if(switchPos == 4)
                        {
                            levelMan.GetComponent<LevelManager>().Lvl4 = true;
                        }
                        else if(switchPos == 5)
                        {
                            levelMan.GetComponent<LevelManager>().Lvl5 = true;
                        }
                    }
                    else
                    {
                        // For a locked switch, the same one-flag clear runs after S0 plays; the
                        // clicked switch's own flag is not turned on.
                        S0.TransitionTo(0.2f);
                        //close down all switches
                        if(levelMan.GetComponent<LevelManager>().Lvl1 == true && switchPos != 1)
                        {
                            levelMan.GetComponent<LevelManager>().Lvl1 = false;
                        }
                        else if(levelMan.GetComponent<LevelManager>().Lvl2 == true && switchPos != 2)
                        {
                            levelMan.GetComponent<LevelManager>().Lvl2 = false;
                        }
                        else if(levelMan.GetComponent<LevelManager>().Lvl3 == true && switchPos != 3)
                        {
                            levelMan.GetComponent<LevelManager>().Lvl3 = false;
                        }
                        else if(levelMan.GetComponent<LevelManager>().Lvl4 == true && switchPos != 4)
                        {
                            levelMan.GetComponent<LevelManager>().Lvl4 = false;
                        }
                        else if(levelMan.GetComponent<LevelManager>().Lvl5 == true && switchPos != 5)
                        {
                            levelMan.GetComponent<LevelManager>().Lvl5 = false;
                        }
                        //then set the lock to true
                        if(switchPos == 1)
                        {
                            // Every branch from 1 to 5 sets the same flag, so the lock does not
                            // record which switch was clicked.
                            levelMan.GetComponent<LevelManager>().LvlLocked = true;
                        }
                        else if(switchPos == 2)
                        {
                            levelMan.GetComponent<LevelManager>().LvlLocked = true;
                        }
                        else if(switchPos == 3)
                        {
                            levelMan.GetComponent<LevelManager>().LvlLocked = true;
                        }
                        else if(switchPos == 4)
                        {
                            levelMan.GetComponent<LevelManager>().LvlLocked = true;
                        }
                        else if(switchPos == 5)
                        {
                            levelMan.GetComponent<LevelManager>().LvlLocked = true;
                        }
                    }

                    
                    
                }
            }
        }
    }
}
