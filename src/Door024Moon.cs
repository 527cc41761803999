/*
 * Runs the moon step of the room 024 puzzle. When all three oil sprites are at full alpha, a click
 * turns the lamp green and starts a chain of tweens that lowers the panel, sways the sky and drops
 * it, then opens the door and saves progress. Otherwise, if the earth point was used, the click
 * resets the earth, oils and moon to half alpha, re-enables their colliders and flashes the lamp
 * red. The shared state is Door024Points.earthUsed together with each oil's alpha.
 */
using UnityEngine;

public class Door024Moon : MonoBehaviour {	
	public GameObject[] oil;

	public Door024Points earth;

	public Door024Controller pointController;

	private GameManager gameManager;

	public GameObject panel;

	public GameObject sky;

	public GameObject lamp;

	public RoomController controller;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ClickMoon () {
		// Alpha 1 marks an oil as lit, so oil needs at least three entries.
		if(oil[0].GetComponent<tk2dSprite>().color.a >= 1){
			if(oil[1].GetComponent<tk2dSprite>().color.a >= 1){
				if(oil[2].GetComponent<tk2dSprite>().color.a >= 1){
					controller.tutorialAnimator.SetInteger("State", 0);
					LeanTween.alpha(gameObject, 1, 0.5f);
					AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Camera.main.transform.position);
					lamp.GetComponent<tk2dSprite>().SetSprite("button_green");
					lamp.GetComponent<Renderer>().enabled = true;
					// Each vertical stage starts in the previous stage's completion callback,
					// while MoveSky sways the X axis at the same time; the whole drop takes 1 +
					// 1.5 + 2 + 2.5 = 7 s.
					LeanTween.moveLocalY(panel, -6, 1f).setOnComplete(() => {
						MoveSky();
						LeanTween.moveLocalY(sky, 6, 1.5f).setOnComplete(() => {
							LeanTween.moveLocalY(sky, -2f, 2f).setOnComplete(() => {
								LeanTween.moveLocalY(sky, -7.5f, 2.5f).setOnComplete(() => {
									// Stops the endless sway from MoveSky before the door opens.
									LeanTween.cancel(sky);
									OpenThisDoor();
								});
							});
						});
					});
					GetComponent<Collider>().enabled =false;
					return;
				}
			}
		}
		if(earth.earthUsed){
			AudioSource.PlayClipAtPoint(gameManager.sndDz, Camera.main.transform.position);
			// Clearing the flag and re-enabling the colliders restarts the puzzle from the earth
			// point.
			earth.earthUsed = false;
			earth.GetComponent<Collider>().enabled = true;
			foreach(var go in oil){
				go.GetComponent<tk2dSprite>().color = new Color(1,1,1,0.5f);
				go.GetComponent<Collider>().enabled = true;
			}
			gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0.5f);
			earth.GetComponent<tk2dSprite>().color = new Color(1,1,1,0.5f);
			GetComponent<Collider>().enabled = true;
			lamp.GetComponent<tk2dSprite>().SetSprite("button_red");
			lamp.GetComponent<Renderer>().enabled = true;
			Invoke("Timer",0.5f);
			controller.tutorialAnimator.SetInteger("State", 1);
		}
	}

	private void MoveSky(){
		// Loops with no end, alternating X between -0.05 and 0.05 every second through completion
		// callbacks, until LeanTween.cancel(sky) runs.
		LeanTween.moveLocalX(sky, -0.05f, 1f).setOnComplete(() => {
			LeanTween.moveLocalX(sky, 0.05f, 1f).setOnComplete(() => {
				RepeatMoveSky();
			});
		});
	}

	private void RepeatMoveSky(){
		MoveSky();
	}

	private void Timer () {
		lamp.GetComponent<Renderer>().enabled = false;
	}

	private void OpenThisDoor() {
		controller.OpenDoor();

		// Only raises the saved furthest room: a missing key reads as 1 and becomes 25, while a
		// stored 30 is kept.
		if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 25) {
			PlayerPrefs.SetInt("LastOpenedRoomID", 25);
		}

		PlayerPrefs.SetInt("Room025State", 1);
		PlayerPrefs.Save();

		this.enabled = false;
	}
}
