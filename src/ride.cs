using UnityEngine;

[System.Serializable]
public class ride : MonoBehaviour
{
	// startscreen sends startRide and pauseRide to Loopingcoaster, which carries this, the ride's
	// animation and the sliderspeed that drives it.
	public ride()
	{
	}

	public virtual void startRide()
	{
		// sliderspeed sets the state playing again, from where the ride was held.
		((sliderspeed)GetComponent(typeof(sliderspeed))).enabled = true;
	}

	public virtual void pauseRide()
	{
		// sliderspeed would set the state going again each LateUpdate, so it is held too.
		((sliderspeed)GetComponent(typeof(sliderspeed))).enabled = false;
		animation["Default Take"].enabled = false;
	}
}
