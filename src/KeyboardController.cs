using UnityEngine;

public class KeyboardController : MonoBehaviour {
	public event System.Action OnValidValueEntered;
	public string validValue;
	public string currentValue;
	public GameObject keyboard;
	private GameManager gameManager;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		currentValue = string.Empty;
	}

	public void ToggleKeyboard(){
		currentValue = string.Empty;
		keyboard.SetActive(!keyboard.activeSelf);
	}

	public void PutValue(string value){
		currentValue += value;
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
