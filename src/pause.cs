/*
 * Button handlers. Each one takes the object's first two AudioSources as the cog and press sounds,
 * then either loads a scene or flips an Animator's isHidden bool.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class pause : MonoBehaviour {
	public Animator pnlContent;
	public Animator gearTurn;
    public Animator tutorial;
	AudioSource cog;
	AudioSource buttonPress;

	public void exitGame()
	{
		AudioSource[] clips = GetComponents<AudioSource>();
		cog = clips[0];
		buttonPress = clips[1];
		buttonPress.Play();
		SceneManager.LoadScene("mainMenu");
	}

	public void resetGame()
	{
		AudioSource[] clips = GetComponents<AudioSource>();
		cog = clips[0];
		buttonPress = clips[1];
		buttonPress.Play();
		SceneManager.LoadScene("main");
	}

	public void togglePause()
	{
		AudioSource[] clips = GetComponents<AudioSource>();
		cog = clips[0];
		buttonPress = clips[1];
		cog.Play();
		// Both panel and gear receive the inverse of the panel's own value, so the gear stays in
		// step with the panel even if its own bool differed.
		bool panel = pnlContent.GetBool("isHidden");
		pnlContent.SetBool("isHidden", !panel);
		gearTurn.SetBool("isHidden", !panel);
	}

    public void toggleHelp()
    {
        AudioSource[] clips = GetComponents<AudioSource>();
        cog = clips[0];
        buttonPress = clips[1];
        buttonPress.Play();
        bool panel = tutorial.GetBool("isHidden");
        tutorial.SetBool("isHidden", !panel);
    }
}
