/*
 * After four seconds it fades out the Menu on this object, then two seconds later starts that
 * Menu's loadNext.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class loadlevel : MonoBehaviour
{
	public loadlevel()
	{
	}

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(4);
		((Menu)GetComponent(typeof(Menu))).fadeOut();
		yield return new WaitForSeconds(2);
		StartCoroutine(((Menu)GetComponent(typeof(Menu))).loadNext());
	}
}
