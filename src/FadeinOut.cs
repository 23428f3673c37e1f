/*
 * Draws a full-screen texture whose opacity moves toward 0 or 1 on every GUI call, while fadeIn
 * and fadeOut only choose the direction. Start begins fully covered and fades in. loadingScreen
 * fades out for three seconds and then loads the menu scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FadeinOut : MonoBehaviour
{
	public string programmed_nextlevel;
    public static string nextlevel = "sdf";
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

	public FadeinOut()
	{
		programmed_nextlevel = "test";
		fadeSpeed = 0.3f;
		drawDepth = -1000;
		alpha = 1f;
		fadeDir = -1;
	}

	public virtual void OnGUI()
	{
		// With fadeSpeed 0.3, a full fade needs about 3.3 seconds of summed deltaTime, and the
		// clamp holds alpha at 0 or 1 once it gets there.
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
		schedule_nextlevel=programmed_nextlevel;
		yield return new WaitForSeconds(3);
	}

	public virtual void Update()
	{
	}

	public virtual IEnumerator loadingScreen()
	{
		fadeOut();
		yield return new WaitForSeconds(3);
		Application.LoadLevel("menu");
	}

	public virtual void loadNext()
	{
	}
}
