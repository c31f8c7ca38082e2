/*
 * Button handlers for the title screen. Each handler plays the AudioSource on this object, then
 * sets the isHidden flag on the assigned Animators to hide the title buttons and load the main
 * scene, to swap them for the settings menu, or to swap back, or it quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{
    
    public Animator startButton;
    public Animator settingsButton;
    public Animator settingsMenu;
    public Animator title;

    private AudioSource buttonPress;
    
    public void startGame(){
        // The AudioSource is looked up on each click rather than in Start, so buttonPress stays
        // null until a handler first runs.
        buttonPress = GetComponent<AudioSource>();
        buttonPress.Play();
        startButton.SetBool("isHidden", true);
        settingsButton.SetBool("isHidden", true);
        title.SetBool("isHidden", true);
        SceneManager.LoadScene("main");
    }

    public void openSettings(){
        buttonPress = GetComponent<AudioSource>();
        buttonPress.Play();
        startButton.SetBool("isHidden", true);
        settingsButton.SetBool("isHidden", true);
        title.SetBool("isHidden", true);
        settingsMenu.SetBool("isHidden", false);
    }

    public void closeSettings(){
        buttonPress = GetComponent<AudioSource>();
        buttonPress.Play();
        startButton.SetBool("isHidden", false);
        settingsButton.SetBool("isHidden", false);
        title.SetBool("isHidden", false);
        settingsMenu.SetBool("isHidden", true);
    }

    public void closeGame(){
        buttonPress = GetComponent<AudioSource>();
        buttonPress.Play();
        Application.Quit();
    }

}
