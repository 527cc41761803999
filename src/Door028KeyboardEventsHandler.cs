/*
 * Handles the keyboard's valid-value event. It plays a sound, closes the keyboard, swaps the first
 * box part for the second and reveals the card.
 */
using UnityEngine;
public class Door028KeyboardEventsHandler : MonoBehaviour
{
	public KeyboardController keyboardController;
	public GameObject card;
	public GameObject boxPart1;
	public GameObject boxPart2;
	
	private GameManager gameManager;
	
	private void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	private void OnEnable()
	{
		// The handler is attached only while enabled, and OnDisable removes it.
		if (this.keyboardController) {
			this.keyboardController.OnValidValueEntered += this.ValidValueEntered;
		}
	}
	private void OnDisable()
	{
		if (this.keyboardController) {
			this.keyboardController.OnValidValueEntered -= this.ValidValueEntered;
		}
	}
	public void ValidValueEntered()
	{
		AudioSource.PlayClipAtPoint(this.gameManager.sndMagic, Camera.main.transform.position);
		this.keyboardController.ToggleKeyboard();
		this.boxPart1.SetActive(false);
		this.boxPart2.SetActive(true);
		this.card.SetActive(true);
	}
}
