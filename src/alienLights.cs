/*
 * Shows a count on three light objects. For lights = n, the first n play flickerAnim from its end
 * (normalized time 1), and the rest restart it from the beginning (0).
 */
using UnityEngine;

public class alienLights : MonoBehaviour
{
    public Animator light1Anim;
    public Animator light2Anim;
    public Animator light3Anim;
    public GameObject light1;
    public GameObject light2;
    public GameObject light3;

    public void letThereBeLight(int lights)
    {
        // Values outside 0 to 3 match no branch and change nothing. Layer -1 lets Animator.Play
        // use the first layer that holds flickerAnim. Example: 2 puts light1 and light2 at the end
        // and light3 at the start.
        if (lights == 0) {
            light1.GetComponent<Animator>().Play("flickerAnim", -1, 0.0f);
            light2.GetComponent<Animator>().Play("flickerAnim", -1, 0.0f);
            light3.GetComponent<Animator>().Play("flickerAnim", -1, 0.0f);
        }

        if (lights == 1)
        {
            light1.GetComponent<Animator>().Play("flickerAnim", -1, 1f);
            light2.GetComponent<Animator>().Play("flickerAnim", -1, 0.0f);
            light3.GetComponent<Animator>().Play("flickerAnim", -1, 0.0f);
        }

        if (lights == 2)
        {
            light1.GetComponent<Animator>().Play("flickerAnim", -1, 1f);
            light2.GetComponent<Animator>().Play("flickerAnim", -1, 1f);
            light3.GetComponent<Animator>().Play("flickerAnim", -1, 0.0f);
        }

        if (lights == 3)
        {
            light1.GetComponent<Animator>().Play("flickerAnim", -1, 1f);
            light2.GetComponent<Animator>().Play("flickerAnim", -1, 1f);
            light3.GetComponent<Animator>().Play("flickerAnim", -1, 1f);
        }
    }
}
