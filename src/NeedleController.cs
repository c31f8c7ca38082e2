/*
 * Swings a needle back and forth along x on a Rigidbody2D and sorts its position into colour
 * bands. Update speeds the needle up toward maxSpeed and reverses it using the bands and a timer.
 * LateUpdate then clamps x and sets y to a stepped arc. The arrow keys drive the toggleSwitch
 * Animator, but only while the needle is outside the green band.
 */
using UnityEngine;

public class NeedleController : MonoBehaviour
{
    [SerializeField]
    float acceleration = 1f;
    [SerializeField]
    float minSpeed = 1f;
    [SerializeField]
    float maxSpeed = 3f;
    [SerializeField]
    float minTimer = 0.1f;
    [SerializeField]
    float maxTimer = 0.25f;

    Rigidbody2D rb;
    bool hittable;
    float timer;
    /// <summary>
    /// Holds 1 or -1. It is negated on each frame the needle is outside green, and it chooses which
    /// sign of velocity the timer reversal below looks for.
    /// </summary>
    int direction;
    int colour;

    //green = 0; orange = 1; red = 2
    public Animator toggleSwitch;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = new Vector2(minSpeed, 0);
        hittable = true;
        timer = 0;
        direction = 1;
        colour = 0;
    }

    // Update is called once per frame
    void Update()
    {
        float xPos = transform.position.x;

        // Bands by x: between 2.35 and 3.35 is green, above 4.35 or below 1.35 is red, and
        // everything else is orange. For example, x = 4.0 fails both tests and gives orange (1).
        if (xPos < 3.35 && xPos > 2.35)
        {
            colour = 0;
        }

        else if (xPos > 4.35 || xPos < 1.35)
        {
            colour = 2;
        }

        else
        {
            colour = 1;
        }

            // Each frame adds acceleration * deltaTime to the speed in the current direction until
            // it reaches maxSpeed. A velocity of exactly 0 matches neither branch and stays at 0.
            if (rb.velocity.x < 0 && rb.velocity.x > -maxSpeed)
        {
            rb.velocity = new Vector2(rb.velocity.x - (acceleration * Time.deltaTime), 0);
        }

        else if (rb.velocity.x > 0 && rb.velocity.x < maxSpeed)
        {
            rb.velocity = new Vector2(rb.velocity.x + (acceleration * Time.deltaTime), 0);
        }

        if (colour != 0)
        {
            rb.velocity = new Vector2(rb.velocity.x * -1, 0);
            direction *= -1;

            // The arrow keys are read only inside this branch, so in the green band they leave
            // toggleSwitch unchanged.
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                toggleSwitch.SetBool("isLeft", true);
                toggleSwitch.SetBool("isRight", false);
            }

            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                toggleSwitch.SetBool("isRight", true);
                toggleSwitch.SetBool("isLeft", false);
            }
        }

        timer = timer + Time.deltaTime;

        if (direction == 1)
        {

            //added short timer to ensure that needle still changes if it's too close to the edge

            if (rb.velocity.x < 0 && timer > minTimer || timer > maxTimer)
            {
                rb.velocity = new Vector2(rb.velocity.x * -1, 0);
                timer = 0;
            }
        }

        if (direction == -1)
        {
            // Mirror of the check above for direction -1. It flips once the needle is moving right
            // and past minTimer, or flips regardless once past maxTimer.
            if (rb.velocity.x > 0 && timer > minTimer || timer > maxTimer)
            {
                rb.velocity = new Vector2(rb.velocity.x * -1, 0);
                timer = 0;
            }
        }
    }

    /// <summary>
    /// Runs after the frame's Update calls. It clamps x to 0.85..4.85 and sets y from the highest
    /// threshold that x reaches; for example, x = 3.5 passes 3.35 and gets y = -0.6.
    /// </summary>
    void LateUpdate()
    {
        if (transform.position.x >= 4.85)
		{
        transform.position = new Vector2(4.85f, -.9f);
		}

        else if (transform.position.x >= 4.65)
        {
            transform.position = new Vector2(transform.position.x, -.9f);
        }

        else if (transform.position.x >= 4.25)
        {
            transform.position = new Vector2(transform.position.x, -.8f);
        }

        else if (transform.position.x >= 3.85)
        {
            transform.position = new Vector2(transform.position.x, -.7f);
        }

        else if (transform.position.x >= 3.35)
        {
            transform.position = new Vector2(transform.position.x, -.6f);
        }

        else if (transform.position.x >= 2.95)
        {
            transform.position = new Vector2(transform.position.x, -.5f);
        }

        else if (transform.position.x >= 2.55)
        {
            transform.position = new Vector2(transform.position.x, -.4f);
        }

        else if (transform.position.x >= 2.15)
        {
            transform.position = new Vector2(transform.position.x, -.3f);
        }

        else if (transform.position.x >= 1.75)
        {
            transform.position = new Vector2(transform.position.x, -.2f);
        }

        else if (transform.position.x >= 1.25)
        {
            transform.position = new Vector2(transform.position.x, -.1f);
        }

        else if (transform.position.x >= 0.85)
        {
            transform.position = new Vector2(transform.position.x, 0f);
        }

        else
        {
            transform.position = new Vector2(0.85f, 0);
        }
    }

    /// <summary>
    /// Sets colour from the trigger's tag. Update recomputes colour from x at the start of each
    /// frame, so a value set here lasts only until then.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "greenEnter" && colour != 0)
        {
            colour = 0;
        }

        else if (col.gameObject.tag == "orangeEnter" && colour != 1)
        {
            colour = 1;
        }

        else if (col.gameObject.tag == "redEnter" && colour != 2)
        {
            colour = 2;
        }
    }
}
