/*
 * Keeps the score in static fields, which are shared by every instance, and rebuilds the score
 * text every frame. Trigger contacts drive the game flow. Coins raise the score, raise the pickup
 * pitch, play their sound and animation, and are removed half a second later. Level-end and start
 * triggers save the totals, stop the music on SettingsObject, and after 2.5 seconds run the Menu
 * loading screen. The exit trigger quits the application.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Collector : MonoBehaviour
{
    public static int score;
    public static string scoreText = "TotalScore: ";
	public static int cointotal;
	public static int cointotal_lastlevel=20;
	public static int score_lastlevel=10;
	public float oldpitch;
	public AudioClip sound;
	public GameObject SettingsObject ;

	public Collector()
	{
	}

	public virtual void Start()
	{
		oldpitch = 1.0f;
		// Counted once at start, so the total stays fixed while collected coins are destroyed.
		cointotal = GameObject.FindGameObjectsWithTag( "Coin" ).Length;
	}

	public virtual void update_scores()
	{
		cointotal_lastlevel = cointotal;
		score_lastlevel = score;
	}

	public virtual void Update()
	{
		// Runs every frame, so any text set in OnTriggerEnter is replaced on the next frame.
		scoreText = ("TotalScore: "+score+" / "+cointotal );
	}

    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
		Debug.Log("OnTriggerEnter() was called");
        if (other.tag == "Lift") Debug.Log("Collision lift");

        if (other.tag == "Coin")
        {
			Debug.Log("Coin detected");
            score ++;
            scoreText = ("TotalScore: " + score+" / "+cointotal+"lkjlKJ");
			// Each coin multiplies the pitch by 1.05, giving 1.0, 1.05, 1.1025 and so on, so
			// successive pickups sound higher.
			oldpitch = oldpitch*4.2f/4f;
			other.audio.pitch = oldpitch;
			Debug.Log("other.audio.pitch "+other.audio.pitch);
				 other.audio.Play(); 
			other.animation.Play("explode_bubble");
			// The delay lets the sound and animation play before the coin is removed.
			yield return new WaitForSeconds(0.5f);
            Destroy(other.gameObject);
        }
        if (other.tag == "Endlevel")
        {
			Debug.Log("Endlevel detected");
			update_scores();
			scoreText = ("TotalScore: " + score);
			SettingsObject.audio.Stop();
				 other.audio.Play();
			yield return new WaitForSeconds(2.5f);
			StartCoroutine(((Menu)SettingsObject.GetComponent(typeof(Menu)) ).loadingScreen());
        }
		if (other.name == "ExitToSystem")
		{
			Debug.Log("Endlevel detected");
			SettingsObject.audio.Stop();
			scoreText = ("TotalScore: " + score);
			other.audio.Play();
			Application.Quit(); 
        }
		if (other.name == "StartToPlay")
		{
			Debug.Log("Endlevel detected");
			update_scores();
			scoreText = ("TotalScore: " + score);
			SettingsObject.audio.Stop();
				 other.audio.Play();
			yield return new WaitForSeconds(2.5f);
			StartCoroutine(((Menu)SettingsObject.GetComponent(typeof(Menu)) ).loadingScreen());
        }
		if (other.name == "Float")
		{
        }
    }

	public virtual void OnGUI()
	{
	}
}
