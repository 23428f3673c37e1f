/*
 * Caps the frame rate at start, then turns each completed left click into a delayed showMenu
 * message to the StartScreenManager object, and raises the static show_controls flag until a
 * countdown runs out.
 */
using UnityEngine;
using System.Collections;

public class settings : MonoBehaviour
{
    public bool waitForMouseUp;

    public int xplus;

    public static bool show_controls = false;
    public int show_settings;
    private float time_since_last_fullscreen;

    private void Start()
    {
        Application.targetFrameRate = 60;
    }

    IEnumerator Load_Background(string level)
    {
        AsyncOperation async = Application.LoadLevelAsync(level);
        yield return async;
        Debug.Log("Loading complete");
    }

    // Update is called once per frame
    private void Update()
    {
    }

    // Handles GUI
    void OnGUI()
    {
        if (Input.GetMouseButtonDown(0))
        {
            this.waitForMouseUp = true;
        }
        // A release only counts after a press has been seen here, so a release on its own does
        // nothing.
        if (this.waitForMouseUp && Input.GetMouseButtonUp(0))
        {
            this.waitForMouseUp = false;
            StartCoroutine(this.startMenu());
            this.show_settings = 500;
            show_controls = true;
        }

        // The countdown drops once per OnGUI call, which Unity can make several times a frame, so
        // 500 is not a fixed number of frames.
        if (this.show_settings > 0)
        {
            this.show_settings--;
            if (this.show_settings == 0)
            {
                settings.show_controls = false;
            }
        }
    }

    IEnumerator startMenu()
    {
        yield return new WaitForSeconds(0.2f);

        GameObject menu = GameObject.Find("StartScreenManager");
        menu.SendMessage("showMenu");
    }
}
