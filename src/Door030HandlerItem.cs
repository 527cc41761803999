/*
 * On OnUp, swaps to the hand_invent sprite and then disables itself.
 */
using UnityEngine;

public class Door030HandlerItem : MonoBehaviour {

	public void OnUp()
	{
		gameObject.GetComponent<tk2dSprite>().SetSprite("hand_invent");
		this.enabled=false;
	}
}
