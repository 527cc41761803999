/*
 * `OnUp` turns on this object's renderer and then disables the component.
 */
using UnityEngine;

public class Door014Tape : MonoBehaviour {


	public void OnUp()
	{
		this.gameObject.GetComponent<Renderer>().enabled=true;
		this.enabled=false;
	}
}
