/*
 * On release, switches the sprite to hammer_2 and disables itself.
 */
using UnityEngine;

public class Door075HummerItem : MonoBehaviour {

	public void OnRelease()
	{
		gameObject.GetComponent<tk2dSprite> ().SetSprite ("hammer_2");
		enabled = false;
	}
}
