/*
 * On a tk2d click in door state 0, beeps and toggles the keyboard; the handler is attached in
 * OnEnable and removed in OnDisable.
 */
using UnityEngine;

public class Door059KeyboardButton : tk2dUIBaseItemControl
{
	public KeyboardController keyboardController;
	private GameManager gameManager;
	public RoomController controller;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	private void OnEnable()
	{
		if (uiItem) {
			uiItem.OnClick += Clicked;
		}
	}

	private void OnDisable()
	{
		if (uiItem) {
			uiItem.OnClick -= Clicked;
		}
	}
		

	public void Clicked(){
		if (gameManager.GetDoorState () == 0) {
			AudioSource.PlayClipAtPoint (gameManager.sndBeep2, Camera.main.transform.position);
			keyboardController.ToggleKeyboard ();
		}
	}
}
