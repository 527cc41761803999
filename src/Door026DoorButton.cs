/*
 * Opens the door after the button is held for 1.5 s, but only once all six boxes have been
 * deactivated.
 */
using UnityEngine;
public class Door026DoorButton : MonoBehaviour
{
	public float timer = 1.5f;
	
	private bool isActive;
	
	public RoomController controller;
	
	public GameObject[] box;
	
	private GameManager gameManager;
	
	private void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	public void OnDown()
	{
		// Pressing while any box is still active only buzzes. box needs at least six entries.
		if (!this.box[0].activeSelf && !this.box[1].activeSelf && !this.box[2].activeSelf && !this.box[3].activeSelf && !this.box[4].activeSelf && !this.box[5].activeSelf) {
			this.isActive = true;
			AudioSource.PlayClipAtPoint(this.gameManager.sndBeep2, Camera.main.transform.position);
		} else {
			AudioSource.PlayClipAtPoint(this.gameManager.sndDz, Camera.main.transform.position);
		}
	}
	public void OnUp()
	{
		this.isActive = false;
		// Releasing early resets the countdown, so the hold must be continuous.
		this.timer = 1.5f;
	}
	private void Update()
	{
		if (this.isActive) {
			// Counts down by frame time; at 60 fps the hold lasts about 90 frames.
			this.timer -= 1f * Time.deltaTime;
			if (this.timer <= 0f) {
				this.isActive = false;
				this.controller.OpenDoor();
				// Progress is only raised: a saved value of 27 or more is kept.
				if (UnityEngine.PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 27) {
					UnityEngine.PlayerPrefs.SetInt("LastOpenedRoomID", 27);
				}
				UnityEngine.PlayerPrefs.SetInt("Room027State", 1);
				UnityEngine.PlayerPrefs.Save();
				this.enabled = false;
			}
		}
	}
}
