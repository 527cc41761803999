/*
 * On OnUp, swaps to the inventory sprite only while sprite id 3 is shown. Any other id leaves the
 * component enabled.
 */
using UnityEngine;

public class Door034TorchItem : MonoBehaviour {

	public void OnUp()
	{
		if(gameObject.GetComponent<tk2dSprite>().spriteId==3)
		{
			gameObject.GetComponent<tk2dSprite>().SetSprite("torch_simple_inventary");
			this.enabled=false;
		}
	}
}
