/*
 * Turns key presses and mouse-wheel scrolling into steps of a dial. Each step plays a click,
 * scrubs the dialFinal animation to the normalized time kept in animFrame, and moves frequency by
 * one, wrapping between 0 and maxFrequency. The upper limit is chosen again every frame from the
 * LevelManager level flags. killSwitch reads frequency each frame to score presses.
 */
using UnityEngine;

public class dialController : MonoBehaviour {
    private float animFrame;
    private float animChange;
    public float frequency;
    AudioSource click;
    float maxFrequency;
    public GameObject lvlman;
    int currentlvl;
    public GameObject outline;
    float outlineAnimFrame;
    float outlineAnimChange;
    float timer;
    public bool firstClick;

    // Use this for initialization
    void Start() {
        // animFrame is the dial animation's normalized time. Each step moves it by animChange, so
        // a full sweep from 0 to 1 takes about 36 steps.
        animFrame = 0.027777778f;
        animChange = 0.027777778f;
        frequency = 0;
        maxFrequency = 40;
        outlineAnimFrame = 0;
        outlineAnimChange = 0.33f;
        click = GetComponent<AudioSource> ();
        currentlvl = 1;
        timer = 0;
        firstClick = true;
    }

    // Update is called once per frame
    void Update() {
        // Later checks override earlier ones, so if several flags are set the highest-numbered one
        // wins (Lvl5 gives 60). With none set, maxFrequency keeps its last value, which is 40 at
        // first.
        if (lvlman.GetComponent<LevelManager>().Lvl1 == true)
        {
            maxFrequency = 45;
        }

        if (lvlman.GetComponent<LevelManager>().Lvl2 == true)
        {
            maxFrequency = 60;
        }

        if (lvlman.GetComponent<LevelManager>().Lvl3 == true)
        {
            maxFrequency = 80;
        }

        if (lvlman.GetComponent<LevelManager>().Lvl4 == true)
        {
            maxFrequency = 99;
        }

        if (lvlman.GetComponent<LevelManager>().Lvl5 == true)
        {
            maxFrequency = 60;
        }

        // Stepping down from 0 wraps animFrame to 1, the far end of the animation.
        if (Input.GetKeyDown(KeyCode.A)) {
            if (animFrame > 0) {
                animFrame = animFrame - animChange;
            }

            else {
                animFrame = 1;
            }
            click.Play();
            GetComponent<Animator>().Play("dialFinal", -1, animFrame);

            // Keys wrap frequency between 0 and maxFrequency, as the wheel does.
            if (frequency > 0) {
                frequency = frequency - 1;
            }

            else {
                frequency = maxFrequency;
            }
        }

        if (Input.GetKeyDown(KeyCode.S)) {
            if (animFrame < 1) {
                animFrame = animFrame + animChange;
            }

            else {
                animFrame = 0;
            }
            click.Play();
            GetComponent<Animator>().Play("dialFinal", -1, animFrame);

            if (frequency < maxFrequency) {
                frequency = frequency + 1;
            }

            else {
                frequency = 0;
            }
        }
    }

    /// <summary>
    /// Unity calls this each frame the pointer is over the collider. A step happens only while the
    /// left button is held, and at most one step per frame with a nonzero scroll value.
    /// </summary>
    private void OnMouseOver() {
        if (Input.GetMouseButton (0))
        {
            float scroll = Input.GetAxis("Mouse ScrollWheel");
            // firstClick is cleared the first time the dial is held during Lvl0, and this class
            // never sets it back.
            if(lvlman.GetComponent<LevelManager>().Lvl0 && firstClick){
                firstClick = false;
                Debug.Log("firstClick");
            }

            if (scroll < 0) {
                if (animFrame > 0) {
                    animFrame = animFrame - animChange;
                }

                else {
                    // Wrapping down lands at 1 - 0.01 = 0.99 rather than at 1.
                    animFrame = 1;
                    animFrame = animFrame - 0.01f;
                }

                click.Play();
                GetComponent<Animator>().Play("dialFinal", -1, animFrame);

                if (frequency > 0) {
                    frequency = frequency - 1;
                }
                else
                {
                    frequency = maxFrequency;
                }

            }

            else if (scroll > 0)
            {
                if (animFrame < 1) {
                    animFrame = animFrame + animChange;
                }

                else {
                    animFrame = 0;
                }
                click.Play();
                GetComponent<Animator>().Play("dialFinal", -1, animFrame);

                if (frequency < maxFrequency) {
                    frequency = frequency + 1;
                }

                else {
                    frequency = 0;
                }
            }
        }
    }
}
