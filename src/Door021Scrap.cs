/*
 * On release, toggles the box one last time without its hint, then locks the box and hides the
 * button.
 */
using UnityEngine;

public class Door021Scrap : MonoBehaviour {

	public Door021Box boxController;
	public GameObject button;



	public void OnUp()
	{
		boxController.isShowTutorial = true;
		boxController.ClickBox ();
		boxController.isUsed = true;
		button.SetActive (false);
		boxController.enabled = false;
		enabled = false;
	}
}
