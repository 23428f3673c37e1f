/*
 * Sets the animation's playback speed each frame from the kart's height between two marker
 * objects.
 */
using UnityEngine;

[System.Serializable]
public class sliderspeed : MonoBehaviour
{
	float hSliderValue;
	AnimationState myAnimation;
	public GameObject speedhighpoint;
	public GameObject speedlowpoint;
	public GameObject heightofkart ;
	float speedofkart;

	public sliderspeed()
	{
	}

	public virtual void Start()
	{
		myAnimation = animation["Default Take"];
	}

	public virtual void LateUpdate()
	{
		float lowpoint = speedlowpoint.transform.position.y;
		float highpoint = speedhighpoint.transform.position.y;
		float height = heightofkart.transform.position.y;
		// Speed is 3*(0.2 + the fraction of the way down from the high marker), giving 0.6 at the
		// high marker, 2.1 midway and 3.6 at the low marker.
		speedofkart = 3*(0.2f+(highpoint-height)/(highpoint-lowpoint));
		myAnimation.speed = speedofkart ;
		myAnimation.enabled = true;
	}

	public virtual void OnGUI()
	{
GUI.Label(new Rect(10,20,100,20), "sp "+speedofkart ); 
		hSliderValue = GUILayout.HorizontalSlider(hSliderValue, 0, 2, GUILayout.Width(100f));
	}
}
