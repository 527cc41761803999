/*
 * Clamps each sliding door leaf at its border every frame. For the right leaf, it also calls
 * Door030MoveHandler.OnRelease whenever that leaf is past x = 2.
 */
using UnityEngine;

public class Door030Door : MonoBehaviour {

	public float border;

	public Door030MoveHandler handlerController;

	void Update () 
	{
		// The leaf is told apart only by its GameObject name, so any object not named LeftDoor
		// gets the right-leaf rules.
		if(gameObject.name.Equals ("LeftDoor"))
		{
			if(transform.localPosition.x>border)
			{
				transform.localPosition=new Vector3(border,transform.localPosition.y,0);
			}
		}
		else
		{

			if(transform.localPosition.x<border)
			{
				transform.localPosition=new Vector3(border,transform.localPosition.y,11);
			}
			// This call repeats every frame while x > 2, but OnRelease's enabled check lets the
			// opening run just once.
			if(transform.localPosition.x>2)
			{
				handlerController.OnRelease();
			}
		}
	}
}
