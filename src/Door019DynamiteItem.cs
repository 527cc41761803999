/*
 * `OnUp` changes the sprite to `dynamite` and disables the component.
 */
using UnityEngine;

public class Door019DynamiteItem : MonoBehaviour {

	public void OnUp()
	{
		gameObject.GetComponent<tk2dSprite>().SetSprite("dynamite");
		this.enabled=false;
	}
}
