/*
 * On OnUp, swaps to the stairs_2 sprite and then disables itself.
 */
using UnityEngine;

public class Door033Stairs : MonoBehaviour {

	public void OnUp()
	{
		gameObject.GetComponent<tk2dSprite>().SetSprite("stairs_2");
		this.enabled=false;
	}
}
