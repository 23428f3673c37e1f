/*
 * Uses the same full-screen fade as FadeinOut and also passes the next level between scenes
 * through static fields. Start publishes the inspector level name. loadingScreen adopts it and
 * loads the intermission scene after a three-second fade. loadNext, started from that scene,
 * begins loading the level.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Menu : MonoBehaviour
{
	public string programmed_nextlevel;
    public static string nextlevel ="rollercoaste2r";
	public static string schedule_nextlevel = "hullo";
	Ray ray;
	RaycastHit hit ;
	public Texture2D fadeOutTexture;
	public float fadeSpeed;
	public static bool sidebysidemode ;
	public static bool onscreenjoystick;
	public static GameObject monocam;
	public static GameObject stereocam ;
	public static bool inited;
	public int drawDepth;
	float alpha;
	int fadeDir;

	public Menu()
	{
		programmed_nextlevel = "test";
		fadeSpeed = 0.3f;
		drawDepth = -1000;
		alpha = 1f;
		fadeDir = -1;
	}

	public virtual void OnGUI()
	{
		alpha += fadeDir*fadeSpeed*Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);
		Color color = GUI.color;
		color.a = alpha;
		GUI.color = color;
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
	}

	public virtual void fadeIn()
	{
		fadeDir = -1;
	}

	public virtual void fadeOut()
	{
		fadeDir = 1;
	}

	public virtual IEnumerator Start()
	{
		alpha = 1;
		fadeIn();
		// This static is shared by all Menu instances, so whichever Start runs last decides the
		// level.
		schedule_nextlevel=programmed_nextlevel;
		yield return new WaitForSeconds(3);
	}

	public virtual void Update()
	{
	}

	public virtual IEnumerator loadingScreen()
	{
		nextlevel = schedule_nextlevel;
		fadeOut();
		yield return new WaitForSeconds(3);
		Application.LoadLevel( "loading_intermission");
	}

	public virtual IEnumerator loadNext()
	{
		fadeOut();
		// The load starts at once, and the wait after it does not delay the switch.
		Application.LoadLevelAsync(nextlevel);
		yield return new WaitForSeconds(3);
	}

	public virtual void exitToSystem()
	{
		Application.Quit();
	}
}
