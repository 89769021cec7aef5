/*
 * Shows the game-over text and both buttons once the shared gameover flag turns true; until then
 * they stay hidden.
 */
using UnityEngine;
using UnityEngine.UI;
public class Gameoverd : MonoBehaviour
{
    public Text txt;
    /// <summary>
    /// Static, so it survives scene reloads; LoadGame resets it to false.
    /// </summary>
    public static bool gameover = false;

    public GameObject button;

    public GameObject exitbutton;
	// Use this for initialization
	void Start ()
    {
        txt.enabled = false;
        button.SetActive(false);
        exitbutton.SetActive(false);
    }
	
	// Update is called once per frame
	void Update ()
    {
	    if (gameover)
        {
            txt.enabled = true;
            button.SetActive(true);
            exitbutton.SetActive(true);
        }
	}
}
