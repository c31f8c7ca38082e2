/*
 * On start, places outline at (offsetx, offsety) from this object and hides it; afterwards it is
 * shown only while the pointer is over this object's collider.
 */
using UnityEngine;

public class outlineController : MonoBehaviour {
    public GameObject outline;
    public float offsetx;
    public float offsety;

	// Use this for initialization
	void Start () {
        outline.transform.position = new Vector2(transform.position.x + offsetx, transform.position.y + offsety);
        outline.SetActive(false);
    }

    void OnMouseEnter () {
        outline.SetActive(true);
	}

    void OnMouseExit()
    {
        outline.SetActive(false);
    }
}
