/*
 * Controls a switchboard built from its child objects: child 0 is the plug, and children 1 to 5
 * are the switches. On every frame, all switch lights reset to the start of switchboardLight, then
 * the first levelNum switches are set to 0.6. A click on a switch-tagged collider moves the plug
 * to that switch's point in switchboardWire.
 */
using UnityEngine;

public class switchboardController : MonoBehaviour
{
    private GameObject plug;
    private GameObject[] switches; 
    public int levelNum;
    // Start is called before the first frame update
    void Start()
    {
        plug = transform.GetChild(0).gameObject;
        switches = new GameObject[5];
        // Child order decides which switch is which, and the object needs at least six children.
        switches[0] = transform.GetChild(1).gameObject;
        switches[1] = transform.GetChild(2).gameObject;
        switches[2] = transform.GetChild(3).gameObject;
        switches[3] = transform.GetChild(4).gameObject;
        switches[4] = transform.GetChild(5).gameObject;

        ClearLights();

        // UpdateLights indexes switches up to levelNum − 1, so levelNum must stay between 0 and 5.
        levelNum = 3;
    }

    // Update is called once per frame
    void Update()
    {
        UpdateLights();
    }

    void LateUpdate()
    {
        if (Input.GetMouseButtonDown(0))
        {      
            Ray clickedPoint = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit2D hit = Physics2D.Raycast(clickedPoint.origin, clickedPoint.direction, Mathf.Infinity);

            if (hit.collider != null)
            {
                if (hit.collider.gameObject.tag == "switch")
                {
                    string name = hit.collider.gameObject.name;
                    int switchPos = int.Parse(name.Substring(name.Length-1));
                    
                    // move plug to position
                    float frames = 5;
                    float frameDuration = 1 / frames;
                    float desiredFrame = (frameDuration * switchPos) - frameDuration;
                    plug.GetComponent<Animator>().Play("switchboardWire", -1, desiredFrame);
                }
            }
        }
    }

    void UpdateLights()
    {
        ClearLights();

        for(int i = 0; i < levelNum; i++)
        {
            switches[i].GetComponent<Animator>().Play("switchboardLight", -1, 0.6f);
        }
    }

    void ClearLights()
    {
        for(int i = 0; i < switches.Length; i++)
        {
            switches[i].GetComponent<Animator>().Play("switchboardLight", -1, 0f);
        }
    }

    /// <summary>
    /// Same mapping as the plug move in LateUpdate: for example, (3, 5) gives 0.2 × 3 − 0.2 = 0.4.
    /// </summary>
    float GetAnimFrame(int desiredFrame, int frameAmount)
    {
        float a = 1f / frameAmount;
        float b = (a * desiredFrame) - a;
        return b;
    }
}
