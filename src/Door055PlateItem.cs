/*
 * On release, restores the plain plate sprite once and then disables itself.
 */
using UnityEngine;

public class Door055PlateItem : MonoBehaviour {
	public void OnUp(){
		gameObject.GetComponent<tk2dSprite> ().SetSprite ("plate");
		this.enabled = false;
	}
}
