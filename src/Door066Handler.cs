/*
 * Turns the handle to follow the pointer while it is held. A two-second timer counts down, but
 * only in frames where the rotation actually changed. When the timer runs out, the handle locks,
 * the door's collider is enabled and the tutorial moves to state 4.
 */
using UnityEngine;

public class Door066Handler : MonoBehaviour {
	GameManager gameManager;
	public RoomController controller;

	float angle;
	float prePos;

	Vector3 mousePosition;

	bool isUsed = false;
	public GameObject door;
	float timer = 2f;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void OnDown()
	{
		isUsed = true;
		AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);
	}
	
	public void OnRelease()
	{
		isUsed = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(isUsed)
		{
			prePos = transform.localEulerAngles.z;
			mousePosition = Input.mousePosition;
			mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
			angle = Vector2.Angle(Vector2.right, mousePosition - transform.position);
			// Vector2.Angle returns 0 to 180 degrees, so whether the pointer is above or below the
			// pivot picks the sign; the same 120-degree offset is then added in both cases.
			transform.eulerAngles = new Vector3 (0f, 0f, transform.position.y < mousePosition.y ? angle + 120f : -angle + 120f);
			if(prePos != transform.localEulerAngles.z)
			{
				timer -= 1f * Time.deltaTime;
			}
		}
		
		if(timer <= 0f)
		{
			OnRelease();
			GetComponent<Collider>().enabled = false;
			door.GetComponent<Collider>().enabled = true;
			AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);
			
			controller.tutorialAnimator.SetInteger("State", 4);
			this.enabled = false;
		}
	}
}
