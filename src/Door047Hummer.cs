/*
 * On release, swaps to the "hamer" sprite and turns the component off.
 */
using UnityEngine;

public class Door047Hummer : MonoBehaviour {

	public void OnUp()
	{
		GetComponent<tk2dSprite>().SetSprite("hamer");
		enabled = false;
	}
}
