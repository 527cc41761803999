/*
 * On release, switches this sprite to "Handler" and turns this component off.
 */
using UnityEngine;

public class Door011TakeHandlerItem : MonoBehaviour {
	public void OnUp(){
		gameObject.GetComponent<tk2dSprite> ().SetSprite ("Handler");
		enabled = false;
	}
}
