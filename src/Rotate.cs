/*
 * Turns the object about the up axis each physics step, by rotatespeed times deltaTime.
 */
using UnityEngine;

[System.Serializable]
public class rotate : MonoBehaviour
{
	public float rotatespeed;

	public rotate()
	{
		rotatespeed = 2;
	}

	public virtual void Start()
	{
	}

	public virtual void FixedUpdate()
	{
		transform.RotateAround(new Vector3(0, 1, 0), Time.deltaTime*rotatespeed);
	}
}
