/// <summary>
/// Checks a code entered one character at a time against validValue. Any wrong prefix resets the
/// entry, and a full match opens the door one second later. Between entries, the tutorial animator
/// shows the next expected character.
/// </summary>
public class Door027BtnController : UnityEngine.MonoBehaviour
{
	public string validValue;

	public string currentValue;

	public RoomController controller;

	private GameManager gameManager;

	private void Start()
	{
		this.gameManager = UnityEngine.GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		this.currentValue = string.Empty;
	}
	public void PutValue(string value)
	{
		this.currentValue += value;
		// An overlong or wrong entry buzzes and clears the buffer. Execution then reaches the last
		// line, so State 2 is overwritten with the code's first character.
		if (this.currentValue.Length > this.validValue.Length) {
			UnityEngine.AudioSource.PlayClipAtPoint(this.gameManager.sndDz, UnityEngine.Camera.main.transform.position);

			this.currentValue = string.Empty;
			this.controller.tutorialAnimator.SetInteger("State", 2);
		} else if (!this.validValue.Substring(0, this.currentValue.Length).Equals(this.currentValue)) {
			UnityEngine.AudioSource.PlayClipAtPoint(this.gameManager.sndDz, UnityEngine.Camera.main.transform.position);
			this.currentValue = string.Empty;
			this.controller.tutorialAnimator.SetInteger("State", 2);
		} else if (this.validValue.Equals(this.currentValue)) {
			this.gameObject.SetActive(false);
			this.controller.tutorialAnimator.SetInteger("State", 0);
			this.Invoke("OpenThisDoor", 1f);
			return;
		}
		// Parses the next expected character as the State: with validValue "312" and currentValue
		// "3" it reads "1". Every character of validValue must therefore be a digit.
		this.controller.tutorialAnimator.SetInteger("State", int.Parse(this.validValue.Substring(this.currentValue.Length, 1)));
	}
	private void OpenThisDoor()
	{
		this.controller.OpenDoor();
		if (UnityEngine.PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 28) {
			UnityEngine.PlayerPrefs.SetInt("LastOpenedRoomID", 28);
		}
		UnityEngine.PlayerPrefs.SetInt("Room028State", 1);
		UnityEngine.PlayerPrefs.Save();
	}
}
