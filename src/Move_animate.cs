/*
 * Sways an object back and forth by moving it each physics step by a sine-scaled offset times
 * deltaTime, so the path stays bounded.
 */
using UnityEngine;

[System.Serializable]
public class move_animate : MonoBehaviour
{
	public float CurveSpeed;
	public float MoveSpeed;
	public float move_x_dist;
	public float move_y_dist;
	public float move_z_dist;
	public float fTime;
	public Vector3 vLastPos;

	public move_animate()
	{
		CurveSpeed = 2;
		MoveSpeed = 1;
	}

	public virtual void Start()
	{
		fTime = 0;
		vLastPos = transform.position;
	}

	public virtual void FixedUpdate()
	{
		vLastPos = transform.position;
		fTime += Time.deltaTime*CurveSpeed;
		// Summed over time, each axis swings across 2*dist/CurveSpeed, so with the defaults and a
		// dist of 1 the swing is one unit.
		Vector3 offset = new Vector3(Mathf.Sin(fTime)*move_x_dist, Mathf.Sin(fTime)*move_y_dist, Mathf.Sin(fTime)*move_z_dist);
		transform.position = transform.position + (offset*Time.deltaTime);
	}
}
