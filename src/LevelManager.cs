/*
 * Keeps one flag per level, starting with only Lvl0 set, and copies the radio's
 * radioController.openLvls into openLevels.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public bool Lvl0;
    public bool Lvl1;
    public bool Lvl2;
    public bool Lvl3;
    public bool Lvl4;
    public bool Lvl5;
    public bool LvlLocked;
    public GameObject radio;
    public int openLevels;

    // Use this for initialization
    void Start()
    {
        Lvl0 = true;
        Lvl1 = false;
        Lvl2 = false;
        Lvl3 = false;
        Lvl4 = false;
        Lvl5 = false;
        openLevels = radio.GetComponent<radioController>().openLvls;
    }

    // Update is called once per frame
    void Update()
    {
        // Read again every frame, so openLevels follows any change made on the radio.
        openLevels = radio.GetComponent<radioController>().openLvls;
    }
}
