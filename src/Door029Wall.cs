/*
 * Runs a timing lock. Using the Tool item hides this wall and shows wall2. A later tap starts the
 * slider, and the next tap stops it; the door opens only if the slider stopped near Y 1. isUsed
 * records that the slider is running, and Update uses it to cue the tutorial.
 */
using UnityEngine;
public class Door029Wall : MonoBehaviour
{
	public GameObject wall2;
	
	public GameObject warning;
	
	public GameObject slider;
	
	public RoomController controller;
	
	private GameManager gameManager;
	
	private bool isUsed;
	
	private void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	public void OpenWall()
	{
		if (this.gameManager.GetDoorState() == 0) {
			PickedItem item = this.gameManager.GetInventoryController().GetActiveItem();
			if (item != null && item.name.Equals("Tool")) {
				this.gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				AudioSource.PlayClipAtPoint(this.gameManager.sndTick, Camera.main.transform.position);
				this.GetComponent<Renderer>().enabled = false;
				this.wall2.SetActive(true);
			} else {
				// A hidden renderer marks the Tool as applied, and isUsed prevents the slider from
				// being restarted while it runs.
				if (!this.GetComponent<Renderer>().enabled && !this.isUsed) {
					this.isUsed = true;
                    this.controller.tutorialAnimator.SetInteger("State", 0);
                    AudioSource.PlayClipAtPoint(this.gameManager.sndBeep2, Camera.main.transform.position);
					this.warning.GetComponent<tk2dSprite>().SetSprite("warning_green");
					this.slider.GetComponent<Door029Slider>().MoveSlider();
				} else {
					// Stops the slider where it is. The accepted window is local Y 0.9 to 1.1.
					LeanTween.cancel(this.slider);
					if (this.slider.transform.localPosition.y >= 0.9f && this.slider.transform.localPosition.y <= 1.1f) {
						this.OpenThisDoor();
                        this.GetComponent<Collider>().enabled = false;
						
					} else {
						AudioSource.PlayClipAtPoint(this.gameManager.sndDz, Camera.main.transform.position);
						// Clearing isUsed lets the next tap restart the slider from where it
						// stopped.
						this.isUsed = false;
                        this.controller.tutorialAnimator.SetInteger("State", 3);
					}
				}
			}
		}
	}
	private void OpenThisDoor()
	{
        this.controller.tutorialAnimator.SetInteger("State", 0);
        this.controller.OpenDoor();
		if (UnityEngine.PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 30) {
			UnityEngine.PlayerPrefs.SetInt("LastOpenedRoomID", 30);
		}
		UnityEngine.PlayerPrefs.SetInt("Room030State", 1);
		UnityEngine.PlayerPrefs.Save();
		this.enabled = false;
	}
	
	private void Update()
	{
		if (this.isUsed) {
			// While the slider runs, each frame shows hint State 3 for Y between 0.8 and 1.1 and
			// State 0 elsewhere.
			if (this.slider.transform.localPosition.y >= 0.8f && this.slider.transform.localPosition.y <= 1.1f) {
                this.controller.tutorialAnimator.SetInteger("State", 3);
            } else {
                this.controller.tutorialAnimator.SetInteger("State", 0);
            }
        }
    }
}
