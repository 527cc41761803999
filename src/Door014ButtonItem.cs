/*
 * On release, activates the button object and turns this component off.
 */
using UnityEngine;

public class Door014ButtonItem : MonoBehaviour {
	public GameObject button;

	public void OnUp(){
		button.SetActive (true);
		enabled = false;
	}
}
