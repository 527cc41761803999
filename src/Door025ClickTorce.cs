/*
 * On release, hides this object and disables the script, but only after this object's PickedItem
 * component has been enabled.
 */
using UnityEngine;
public class Door025ClickTorce : MonoBehaviour
{
	public void OnUp()
	{
		if (gameObject.GetComponent<PickedItem>().enabled) {
			gameObject.GetComponent<Renderer>().enabled = false;
			enabled = false;
		}
	}
}
