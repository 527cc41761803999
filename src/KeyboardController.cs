/*
 * Slides an on-screen keyboard in and out and checks typed input against validValue one piece at a
 * time, raising OnValidValueEntered on a full match.
 */
using UnityEngine;

public class KeyboardController : MonoBehaviour {
	public event System.Action OnValidValueEntered;
	public string validValue;
	public string currentValue;
	private GameManager gameManager;
	private float hiddenX;
	private bool isShown;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		currentValue = string.Empty;
		hiddenX = transform.localPosition.x;
	}

	//выдвигаем клавиатуру или прячем обратно
	public void ToggleKeyboard(){
		currentValue = string.Empty;
		isShown = !isShown;
		LeanTween.moveLocalX(gameObject, isShown ? 0 : hiddenX, 0.5f);
	}

	public void PutValue(string value){
		currentValue += value;
		// Example with validValue 123: typing 1 then 2 clicks, and 3 completes it and raises the
		// event, but 4 instead of 3 gives 124, which buzzes and clears.
		if (!validValue.StartsWith(currentValue)) {
			AudioSource.PlayClipAtPoint(gameManager.sndDz, Camera.main.transform.position);
			currentValue = string.Empty;
		} else if (validValue.Equals(currentValue)) {
			currentValue = string.Empty;
			if (OnValidValueEntered != null) {
				OnValidValueEntered();
			}
		} else {
			AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
		}
	}
}
