/*
 * Toggles the on-screen keyboard with a beep when clicked while the door state is 0.
 */
using UnityEngine;
public class Door028KeyboardButton : tk2dUIBaseItemControl
{
	public KeyboardController keyboardController;
	
	private GameManager gameManager;
	
	public RoomController controller;
	private void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	private void OnEnable()
	{
		// Subscribing in OnEnable and unsubscribing in OnDisable keeps one handler attached, and
		// only while the component is enabled.
		if (this.uiItem) {
			this.uiItem.OnClick += this.Clicked;
		}
	}
	private void OnDisable()
	{
		if (this.uiItem) {
			this.uiItem.OnClick -= this.Clicked;
		}
	}
	public void Clicked()
	{
		if (this.gameManager.GetDoorState() == 0) {
			AudioSource.PlayClipAtPoint(this.gameManager.sndBeep2, Camera.main.transform.position);
			this.keyboardController.ToggleKeyboard();
		}
	}
}
