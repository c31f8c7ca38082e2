/*
 * Runs a lid-and-button press. Dragging the mouse up or down steps the lid animation open or shut,
 * and Space on an open lid presses the button. Each press is scored against the dial's current
 * frequency and the LevelManager level flags, which are copied in every frame. Each level and
 * frequency pair is accepted once through a jammed flag, and some pairs also lower the radio's
 * light count for that level. A press matching no unused pair plays a dry click. The button
 * Animator's isPressed and isOpen bools carry state between frames.
 */
using UnityEngine;

public class killSwitch : MonoBehaviour
{
/*
    Dependencies:
        radio
        dial
        LevelManager
*/
    public GameObject radio;
    public GameObject dial;
    public GameObject LevelManager;
    /// <summary>
    /// Normalized time of the lidOpen animation, moved in steps of animChange (0.25). Update resets
    /// it to 0 while the Animator is in idle.
    /// </summary>
    float animFrame;
    float animChange;
    AudioSource flip;
    AudioSource click;
    AudioSource dryClick;
    public Animator button;
    public float freq;
    public bool lvl1;
    public bool lvl2;
    public bool lvl3;
    public bool lvl4;
    public bool lvl5;
    float timer;
    bool dragging;
    /// <summary>
    /// World-space point where the current drag step began. It is set on mouse press and moved to
    /// the pointer after each accepted step.
    /// </summary>
    Vector2 dragStart;
    Vector3 lastMousePos;

    /// <summary>
    /// One flag per accepted level and frequency pair. killSwitch only sets these to true, so
    /// within this class each pair is accepted at most once.
    /// </summary>
    public bool jammed1 = false;
    public bool jammed2 = false;
    public bool jammed3 = false;
    public bool jammed4 = false;
    public bool jammed5 = false;
    public bool jammed6 = false;
    public bool jammed7 = false;
    public bool jammed8 = false;
    public bool jammed9 = false;
    public bool jammed10 = false;
    public bool jammed11 = false;
    public bool jammed12 = false;
    public bool jammed13 = false;
    public bool jammed14 = false;
    public bool jammed15 = false;
    public bool jammed16 = false;
    public bool jammed17 = false;
    public bool jammed18 = false;

    // Use this for initialization
    void Start()
    {
        animFrame = 0.25f;
        animChange = 0.25f;
        // The object needs at least three AudioSources, in the order flip, click, dryClick. With
        // fewer, these index reads throw.
        AudioSource[] clips = GetComponents<AudioSource>();
        flip = clips[0];
        click = clips[1];
        dryClick = clips[2];
        // These copies are refreshed at the top of every Update, so scoring uses the current dial
        // and level state.
        freq = dial.GetComponent<dialController>().frequency;
        lvl1 = LevelManager.GetComponent<LevelManager>().Lvl1;
        lvl2 = LevelManager.GetComponent<LevelManager>().Lvl2;
        lvl3 = LevelManager.GetComponent<LevelManager>().Lvl3;
        lvl4 = LevelManager.GetComponent<LevelManager>().Lvl4;
        lvl5 = LevelManager.GetComponent<LevelManager>().Lvl5;
        dragging = false;
        timer = 0.0f;
        button.SetBool("isPressed", false);
        button.SetBool("isOpen", false);
    }

    // Update is called once per frame
    void Update()
    {
        lvl1 = LevelManager.GetComponent<LevelManager>().Lvl1;
        lvl2 = LevelManager.GetComponent<LevelManager>().Lvl2;
        lvl3 = LevelManager.GetComponent<LevelManager>().Lvl3;
        lvl4 = LevelManager.GetComponent<LevelManager>().Lvl4;
        lvl5 = LevelManager.GetComponent<LevelManager>().Lvl5;
        timer += Time.deltaTime;
        freq = dial.GetComponent<dialController>().frequency;

        // When the lid Animator is back in its idle state, the press is released and lid steps
        // start over from 0.
        if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("idle")){
            button.SetBool("isPressed", false);
            animFrame = 0;
        }

        // Releasing the left button ends a drag; only OnMouseOver starts one.
        if(Input.GetMouseButtonUp(0))
            {
            dragging = false;
            }

        // Drag steps are ignored while the button is pressed, so the lid stays put until the idle
        // check above clears isPressed.
        if(Input.GetMouseButton(0) && dragging && !button.GetBool("isPressed"))
			{
        Vector2 deltaPos;
        // Camera.main needs a camera tagged MainCamera. Assigning the Vector3 world point to a
        // Vector2 drops z, so distance is measured in the x-y plane.
        deltaPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        deltaPos = deltaPos - dragStart;
        float mag = deltaPos.magnitude;
                // One step per full world unit of travel. For example, moving from y = 0 to y =
                // 1.2 gives magnitude 1.2 and one step; dragStart then moves to the pointer, so
                // the next step needs another unit.
                if(mag > 1.0f)
                {
                    // An upward drag opens the lid: from 0 the frames go 0.25, 0.5, 0.75, 1.0. A
                    // further upward step with animFrame at 1.0 reaches the else branch and marks
                    // the button open.
                    if (dragStart.y < Camera.main.ScreenToWorldPoint(Input.mousePosition).y)
    				{

                        if (animFrame < 0.8f)
                        {
                            animFrame += animChange;
                            GetComponent<Animator>().Play("lidOpen", -1, animFrame);
                            flip.Play();
                        }

                        else if (animFrame == 0.8f)
                        {
                            animFrame += animChange;
                            GetComponent<Animator>().Play("lidOpen", -1, animFrame);
                            flip.Play();
                        }
                        else
                        {
                            button.SetBool("isOpen", true);
                            button.SetBool("isPressed", false);
                        }
    				}
                    else if (dragStart.y > Camera.main.ScreenToWorldPoint(Input.mousePosition).y)
    				{
                        if (animFrame == 0.99f)
                        {
                            animFrame -= animChange;
                            GetComponent<Animator>().Play("lidOpen", -1, animFrame);
                            flip.Play();
                            button.SetBool("isOpen", false);
                        }
    					else if(animFrame > 0)
    					{
                            animFrame -= animChange;
                            GetComponent<Animator>().Play("lidOpen", -1, animFrame);
                            flip.Play();
                            button.SetBool("isOpen", false);
                        }
                    }
                dragStart = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                }
			}

        if (button.GetBool("isPressed") == false)
        {
            if (Input.GetKeyDown(KeyCode.Space))
            {
                // Space counts only when the lid Animator is in lidOpen and past 90% of its
                // normalized time; earlier presses do nothing.
                if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 0.9f)
                    if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("lidOpen"))
                    {
                        // Setting isOpen here makes the check below pass on every qualifying
                        // press, whatever state the drag left it in.
                        button.SetBool("isOpen", true);


                        if (button.GetBool("isOpen") == true)
                        {


                            // Every matching branch presses the button, plays click, closes the
                            // lid and sets its own jammed flag. freq is a float, but
                            // dialController only moves it in whole steps from 0 and wraps it to
                            // whole limits, so exact comparisons with 20, 40, 60 or 80 can match.
                            if (Input.GetKeyDown(KeyCode.Space) && freq == 20 && lvl1 && jammed1 == false)
                            {
							    button.SetBool("isPressed", true);
                                click.Play();
                                button.SetBool("isOpen", false);
                                jammed1 = true;
                            }

                            if (Input.GetKeyDown(KeyCode.Space) && freq == 40 && lvl1 && jammed2 == false)
                            {
							    button.SetBool("isPressed", true);
                                click.Play();
                                button.SetBool("isOpen", false);
                                // This pair also takes one from the radio's lvl1Lights. The pairs
                                // that lower a light count number one for lvl1, one for lvl2, two
                                // for lvl3, three for lvl4 and none for lvl5.
                                radio.GetComponent<radioController>().lvl1Lights = radio.GetComponent<radioController>().lvl1Lights - 1;
                                jammed2 = true;
                            }

                        if (Input.GetKeyDown(KeyCode.Space) && freq == 20 && lvl2 && jammed3 == false)
                        {
							    button.SetBool("isPressed", true);
                            click.Play();
                            button.SetBool("isOpen", false);
                            jammed3 = true;
                        }

                            if (Input.GetKeyDown(KeyCode.Space) && freq == 40 && lvl2 && jammed4 == false)
                            {
							    button.SetBool("isPressed", true);
                                click.Play();
                                button.SetBool("isOpen", false);
                            radio.GetComponent<radioController>().lvl2Lights = radio.GetComponent<radioController>().lvl2Lights - 1;
                            jammed4 = true;
                            }

                            if (Input.GetKeyDown(KeyCode.Space) && freq == 60 && lvl2 && jammed5 == false)
                            {
							    button.SetBool("isPressed", true);
                                click.Play();
                                button.SetBool("isOpen", false);
                                jammed5 = true;
                            }

                        if (Input.GetKeyDown(KeyCode.Space) && freq == 20 && lvl3 && jammed6 == false)
                        {
							    button.SetBool("isPressed", true);
                            click.Play();
                            button.SetBool("isOpen", false);
                            radio.GetComponent<radioController>().lvl3Lights = radio.GetComponent<radioController>().lvl3Lights - 1;
                            jammed6 = true;
                        }

                            if (Input.GetKeyDown(KeyCode.Space) && freq == 40 && lvl3 && jammed7 == false)
                            {
							    button.SetBool("isPressed", true);
                                click.Play();
                                button.SetBool("isOpen", false);
                            radio.GetComponent<radioController>().lvl3Lights = radio.GetComponent<radioController>().lvl3Lights - 1;
                            jammed7 = true;
                            }

                            if (Input.GetKeyDown(KeyCode.Space) && freq == 60 && lvl3 && jammed8 == false)
                            {
							    button.SetBool("isPressed", true);
                                click.Play();
                                button.SetBool("isOpen", false);
                            jammed8 = true;
                            }

                            if (Input.GetKeyDown(KeyCode.Space) && freq == 80 && lvl3 && jammed9 == false)
                            {
							    button.SetBool("isPressed", true);
                                click.Play();
                                button.SetBool("isOpen", false);
                                jammed9 = true;
                            }

                        if (Input.GetKeyDown(KeyCode.Space) && freq == 20 && lvl4 && jammed10 == false)
                        {
							    button.SetBool("isPressed", true);
                            click.Play();
                            button.SetBool("isOpen", false);
                            jammed10 = true;
                        }

                            if (Input.GetKeyDown(KeyCode.Space) && freq == 40 && lvl4 && jammed11 == false)
                            {
							    button.SetBool("isPressed", true);
                                click.Play();
                                button.SetBool("isOpen", false);
                            radio.GetComponent<radioController>().lvl4Lights = radio.GetComponent<radioController>().lvl4Lights - 1;
                            jammed11 = true;
                            }

                            if (Input.GetKeyDown(KeyCode.Space) && freq == 60 && lvl4 && jammed12 == false)
                            {
							    button.SetBool("isPressed", true);
                                click.Play();
                                button.SetBool("isOpen", false);
                            radio.GetComponent<radioController>().lvl4Lights = radio.GetComponent<radioController>().lvl4Lights - 1;
                            jammed12 = true;
                            }

                            if (Input.GetKeyDown(KeyCode.Space) && freq == 80 && lvl4 && jammed13 == false)
                            {
							    button.SetBool("isPressed", true);
                                click.Play();
                                button.SetBool("isOpen", false);
                            radio.GetComponent<radioController>().lvl4Lights = radio.GetComponent<radioController>().lvl4Lights - 1;
                            jammed13 = true;
                            }

                            // On lvl4 the dial at 0 also counts; 0 is its value at start and where
                            // stepping up past maxFrequency wraps.
                            if (Input.GetKeyDown(KeyCode.Space) && freq == 0 && lvl4 && jammed14 == false)
                            {
							    button.SetBool("isPressed", true);
                                click.Play();
                                button.SetBool("isOpen", false);
                                jammed14 = true;
                            }

                        if (Input.GetKeyDown(KeyCode.Space) && freq == 20 && lvl5 && jammed15 == false)
                        {
							    button.SetBool("isPressed", true);
                            click.Play();
                            button.SetBool("isOpen", false);
                            jammed15 = true;
                        }

                            if (Input.GetKeyDown(KeyCode.Space) && freq == 40 && lvl5 && jammed16 == false)
                            {
							    button.SetBool("isPressed", true);
                                click.Play();
                                button.SetBool("isOpen", false);
                                jammed16 = true;
                            }

                            if (Input.GetKeyDown(KeyCode.Space) && freq == 60 && lvl5 && jammed17 == false)
                            {
							    button.SetBool("isPressed", true);
                                click.Play();
                                button.SetBool("isOpen", false);
                                jammed17 = true;
                            }

                            if (Input.GetKeyDown(KeyCode.Space) && freq == 80 && lvl5 && jammed18 == false)
                            {
							    button.SetBool("isPressed", true);
                                click.Play();
                                button.SetBool("isOpen", false);
                                jammed18 = true;
                            }

                        }

                        // A match above has already set isOpen to false, so this fires only when
                        // Space found no unused pair for the current level and frequency. It still
                        // presses the button and closes the lid, but plays dryClick instead of
                        // click.
                        if (Input.GetKeyDown(KeyCode.Space))
                        {
                            if (button.GetBool("isOpen") == true)
                            {
                                    button.SetBool("isPressed", true);
                                    dryClick.Play();
                                    button.SetBool("isOpen", false);
                            }
                        }
                    }
            }
        }
    }

/// <summary>
/// Needs a collider on this object. A left press over it records the world start point and begins a
/// drag that Update keeps following even after the pointer leaves.
/// </summary>
private void OnMouseOver()
	{
        if (Input.GetMouseButtonDown(0))
        {
            dragStart = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            dragging = true;
        }
    }
}
