/*
 * A crank that, while held, turns to point at the mouse and, once the ball is on it, moves the
 * chain. OnDown checks the ball conditions and door state 0. With a Screw item active it consumes
 * the item and enables ballItem's PickedItem and ballInBox's collider; otherwise it sets isUsed so
 * Update cranks. OnRelease clears isUsed. Driving the chain to its bottom moves the cap onto the
 * chain. Raising it to the top with the cap on opens the door.
 */
using UnityEngine;
using tk2dRuntime.TileMap;

public class Door074Handle : MonoBehaviour {
	
	GameManager gameManager;
	public RoomController controller;

	float angle;
	float prePos;
	Vector3 mousePosition;
	bool isUsed=false;
	
	public GameObject ballItem;
	public GameObject ball;
	public GameObject ballInBox;
	public GameObject chain;
	public GameObject capOnChain;
	public GameObject cap;
	public GameObject switchLevelRegion;
	
	bool isUsedbottom = false;
	bool isUsedTop = false;
	
	// Use this for initialization
	void Start () 
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}
	
	public void OnDown()
	{
		// Because && binds tighter than ||, this reads as: ballItem present with y scale exactly
		// 1, or the ball's collider and renderer both enabled.
		if(ballItem!=null&&ballItem.transform.localScale.y==1f ||
		   ball.GetComponent<Collider> ().enabled && ball.GetComponent<Renderer> ().enabled) 
		{
			if (gameManager.GetDoorState () == 0) 
			{
				PickedItem activeItem = gameManager.GetInventoryController ().GetActiveItem ();
				if (activeItem != null && activeItem.name.Equals ("Screw")) {
					AudioSource.PlayClipAtPoint (gameManager.sndTouch, Camera.main.transform.position);
					gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
					ballItem.GetComponent<PickedItem> ().enabled=true;
					ballInBox.GetComponent<Collider> ().enabled = true;
				}
				else
				{
					isUsed=true;
					AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);
				}
			}
		}
	}
	
	public void OnClick()
	{
		ball.GetComponent<Door074BallInHandle>().AddedBall();
	}

	public void OnRelease()
	{
		isUsed=false;
	}
	
	void Update()
	{
		if(isUsed)
		{
			// The angle is sampled before rotating, so DeltaAngle below gives the turn made this
			// frame.
			prePos = transform.localEulerAngles.z;
			mousePosition = Input.mousePosition;
			mousePosition = Camera.main.ScreenToWorldPoint (mousePosition);

			// Vector2.Angle is unsigned (0 to 180), so the y test picks the side. For example,
			// mouse straight above gives 90 + 90 = 180, and straight below gives -90 + 90 = 0.
			angle = Vector2.Angle (Vector2.right, (mousePosition - transform.position));
			transform.eulerAngles = new Vector3 (0, 0, ((transform.position.y < mousePosition.y) ? angle+90f : -angle+90f));	

			if (ball.GetComponent<Renderer>().enabled)
			{
				// A positive z delta lowers the chain at 1 unit per second and a negative one
				// raises it; with no change the chain stays put.
				if(Mathf.DeltaAngle(prePos, transform.localEulerAngles.z) > 0)
				{
					chain.transform.localPosition = new Vector2(chain.transform.localPosition.x, chain.transform.localPosition.y - (1*Time.deltaTime) );
				}
				else if (Mathf.DeltaAngle(prePos, transform.localEulerAngles.z) < 0)
				{
					chain.transform.localPosition = new Vector2(chain.transform.localPosition.x, chain.transform.localPosition.y + (1*Time.deltaTime) );
				}

				// Chain y is kept within [0.95, 4.3].
				if(chain.transform.localPosition.y > 4.3f)
				{
					chain.transform.localPosition = new Vector2(chain.transform.localPosition.x, 4.3f);
				}
				else if (chain.transform.localPosition.y < 0.95f)
				{
					chain.transform.localPosition = new Vector2(chain.transform.localPosition.x, 0.95f );
				}
				// isUsedbottom makes the cap swap and its tick sound happen only once.
				if (chain.transform.localPosition.y <= 0.95f && !isUsedbottom)
				{
					isUsedbottom=true;
					controller.tutorialAnimator.SetInteger("State",11);
					cap.SetActive(false);
					capOnChain.SetActive(true);
					AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
				}
				else if(chain.transform.localPosition.y >= 4.3f && capOnChain.activeSelf && !isUsedTop)
				{
					// isUsed is set and then immediately cleared by OnRelease, so cranking stops
					// before the door opens.
					isUsed=true;
					controller.tutorialAnimator.SetInteger("State",0);
					OnRelease();
					ball.GetComponent<Collider> ().enabled = false;
					OpenThisDoor();
				}
					
			}

		}
	}
	
	void OpenThisDoor()
	{
		switchLevelRegion.transform.localPosition = new Vector3(0.06f, -1.8f, 0f);
		controller.OpenDoor();
		if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 75) {
			PlayerPrefs.SetInt ("LastOpenedRoomID", 75);
		}
		
		PlayerPrefs.SetInt ("Room075State", 1);
		
		PlayerPrefs.Save ();
		// Disabling the component stops Update, so the crank no longer responds.
		enabled = false;
	}

}
