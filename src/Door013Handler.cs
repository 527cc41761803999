/*
 * Handler code: between OnDown and OnRelease, Update turns this object to face the mouse. On every
 * frame the angle changes, the alpha of bg2 and door2 rises. On release, both fade back to 0 over
 * 0.5 s and the tutorial state becomes 2.
 */
using UnityEngine;

public class Door013Handler : MonoBehaviour {
	private GameManager gameManager;
	float angle;
	private Vector3 mousePosition;
	private bool isUsed;
	public RoomController controller;
	float prePos;
	public GameObject door2;
	public GameObject bg2;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OnDown(){
		isUsed = true;
	}

	public void OnRelease(){
		isUsed = false;
		AudioSource.PlayClipAtPoint (gameManager.sndTouch2, Camera.main.transform.position);
		LeanTween.alpha (bg2, 0, 0.5f);
		LeanTween.alpha (door2, 0, 0.5f);
		controller.tutorialAnimator.SetInteger ("State", 2);
	}

	void Update () {
		if (isUsed) {
			prePos = transform.localEulerAngles.z;
			mousePosition = Input.mousePosition;
			mousePosition = Camera.main.ScreenToWorldPoint (mousePosition);
			// Vector2.Angle is unsigned (0 to 180), so the height check picks the side. Mouse
			// straight above gives 90 + 90 = 180, and straight below gives -90 + 90 = 0.
			angle = Vector2.Angle (Vector2.right, mousePosition - transform.position);
			transform.eulerAngles = new Vector3 (0, 0, transform.position.y < mousePosition.y ? angle + 90 : -angle + 90);
			// Alpha grows only while the handler actually turns, by about 1 per second of turning.
			if (prePos != transform.localEulerAngles.z) {
				bg2.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, bg2.GetComponent<tk2dSprite> ().color.a + 1 * Time.deltaTime);
				door2.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, door2.GetComponent<tk2dSprite> ().color.a + 1 * Time.deltaTime);
			}
		}
	}
}
