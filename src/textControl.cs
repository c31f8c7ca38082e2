using UnityEngine;

public class textControl : MonoBehaviour
{
    public Sprite one;
    public Sprite two;
    public Sprite three;
    public Sprite four;

    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        timer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        timer = timer + Time.deltaTime;
        
        // Every 5 s the sprite moves one step forward (one, then two, then three, then four if
        // assigned) and stays on the last one.
        if(timer >= 5)
        {
            if(this.GetComponent<SpriteRenderer>().sprite == one)
            {
                this.GetComponent<SpriteRenderer>().sprite = two;
            }
            else if(this.GetComponent<SpriteRenderer>().sprite == two)
            {
                this.GetComponent<SpriteRenderer>().sprite = three;
            }
            else if(this.GetComponent<SpriteRenderer>().sprite == three && four != null)
            {
                this.GetComponent<SpriteRenderer>().sprite = four;
            }
            timer = 0;
        }
    }
}
