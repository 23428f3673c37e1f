/*
 * Shows a splash GUITexture fully opaque, fades it out, pauses, fades it back in, then loads
 * nextscene. Each step waits for the previous one to finish.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class splashscreen : MonoBehaviour
{
	public GUITexture guiObject;
	public float fadeTime;
	public string nextscene;

	public splashscreen()
	{
		fadeTime = 1;
		nextscene = "demoscene";
	}

	public virtual IEnumerator Start()
	{
		var alpha = 1;
		Color color = guiObject.color;
		color.a = alpha;
		guiObject.color = color;
		yield return new WaitForSeconds(0.5f);
		yield return StartCoroutine(FadeGUITexture(guiObject, fadeTime, Fade.Out));
		yield return new WaitForSeconds(0.45f);
		yield return StartCoroutine(FadeGUITexture(guiObject, fadeTime, Fade.In));
		yield return new WaitForSeconds(0.25f);
		Application.LoadLevel(nextscene);
	}

	public virtual IEnumerator FadeGUITexture(GUITexture guiObject, float timer, Fade fadeType)
	{
		float start = fadeType == Fade.In ? 0 : 1f;
		float end = fadeType == Fade.In ? 1f : 0;
		var i = 0f;
		// With a fadeTime of 1, i reaches 1 after about one second of frames.
		var step = 1/timer;
		while( i < 1 )
		{
			i += step*Time.deltaTime;
			// Lerp clamps i, so the last frame lands exactly on the end value, and the 0.5 factor
			// caps alpha at 0.5.
			float alpha = Mathf.Lerp(start, end, i)*0.5f;
			Color color = guiObject.color;
			color.a = alpha;
			guiObject.color = color;
			yield return null;
		}
	}
}
