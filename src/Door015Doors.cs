/*
 * Copies the alpha of the `door` sprite onto this sprite every frame and keeps its colour white.
 */
using UnityEngine;

public class Door015Doors : MonoBehaviour {

	public tk2dSprite door;
	
	void Update () 
	{
		gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,door.color.a);
	}
}
