/*
 * On release, switches the sprite to its inventory image and disables the script.
 */
using UnityEngine;

public class Door022Hummer : MonoBehaviour {

	public void OnUp()
	{
		gameObject.GetComponent<tk2dSprite>().SetSprite("hummer_invetary");
		enabled = false;
	}
}
