/*
 * A crank. While held, the object turns each frame to follow the pointer. `i` grows by 0.5 per
 * second only on frames where the angle actually changed, and `bg2` uses `i` as its alpha.
 * Releasing resets `i` and, while the door state is 0, hides `bg2` again. At 1.5, which is about
 * three seconds of turning, the collider is turned off and the door opens.
 */
using UnityEngine;

public class Door017Handler : MonoBehaviour 
{	
	private float angle;
	private Vector3 mousePosition;
	private bool isUsed;
	public float i = 0;
	public GameObject bg2;
	
	public RoomController controller;
	private GameManager gameManager;
	private float prePos;
	
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent <GameManager>();
	}

	public void OnDown()
	{
		isUsed = true;
	}
	
	public void OnRelease()
	{
		isUsed = false;
		i = 0;
		if(gameManager.GetDoorState() == 0)
		{
			bg2.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		}
	}
	
	void Update () 
	{
		if(isUsed == true)
		{
			prePos = transform.localEulerAngles.z;
			mousePosition = Input.mousePosition;
			mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
			
	        // `Vector2.Angle` returns 0 to 180 and ignores the direction of turn. The z difference
	        // is dropped when the vector is converted to `Vector2`.
	        angle = Vector2.Angle(Vector2.right, (mousePosition - this.transform.position));
			
	        // The sign comes from whether the pointer is above the pivot, and 85 is then added.
	        // For example, a pointer straight below gives -90 + 85 = -5, and one straight above
	        // gives 90 + 85 = 175.
	        this.transform.eulerAngles = new Vector3(0, 0,this.transform.position.y < mousePosition.y ?
															angle+85 : (-angle)+85);

			// Comparing with the angle from before this frame means a still pointer adds nothing,
			// so progress needs continuous turning.
			if(prePos != transform.localEulerAngles.z)
			{
				i+=0.5f*Time.deltaTime;
				bg2.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, i);
			}
		}
		
		// Turning off the collider and clearing `isUsed` keeps a new press from starting once the
		// door opens.
		if(i>=1.5f)
		{
			GetComponent<Collider>().enabled=false;
			isUsed = false;
			OpenThisDoor();
		}
	}
	
	private void OpenThisDoor()
	{
		if(gameManager.GetDoorState() == 0)
		{
			controller.tutorialAnimator.SetInteger("State",0);
			controller.OpenDoor();
			if(PlayerPrefs.GetInt("LastOpenedRoomID",1)<18)
			{
				PlayerPrefs.SetInt("LastOpenedRoomID",18);
			}
			PlayerPrefs.SetInt("Room018State",1);
			PlayerPrefs.Save();
		}
	}
}
