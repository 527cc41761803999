/*
 * Turns the mounted handler toward the pointer while it is held, and slides the two door leaves
 * apart or together depending on the turning direction. OnDown starts this tracking and OnRelease
 * stops it. When the right leaf is past x = 2, the leaves are tweened to their open positions;
 * after that the room door opens and progress is saved.
 */
using UnityEngine;

public class Door030MoveHandler : MonoBehaviour 
{
	private GameManager gameManager;

	public RoomController controller;

	private float angle;

	private Vector3 mousePosition;

	private bool isUsed;

	public GameObject leftDoor,rightDoor;

	float prePos;
	
	void Start () 
	{
		gameManager= GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OnDown()
	{
		isUsed=true;
	}

	public void OnRelease()
	{
		isUsed=false;
		if(enabled && rightDoor.transform.localPosition.x>2)
		{
			enabled=false;
			controller.tutorialAnimator.SetInteger("State",0);			
			LeanTween.moveLocalX(rightDoor,2.7f,0.5f).setOnComplete(()=>
			{																				
				OpenThisDoor();	
			});
			LeanTween.moveLocalX(leftDoor,-5.3f,0.5f);			
		}
	}

	void OpenThisDoor()
	{			
		controller.OpenDoor();
		// The stored room only rises: with no saved value the default 1 becomes 31, and a saved 35
		// stays 35.
		if(PlayerPrefs.GetInt("LastOpenedRoomID", 1)<31)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 31);	
		}
		
		PlayerPrefs.SetInt("Room031State",1);
		PlayerPrefs.Save();
		this.enabled=false;
	}

	void Update () 
	{
		if(isUsed)
		{

			// The previous angle is kept so that the sign of DeltaAngle gives the turning
			// direction. DeltaAngle wraps to ±180, so crossing 0/360 does not flip the sign.
			prePos=transform.localEulerAngles.z;
			
			mousePosition=Input.mousePosition;
			mousePosition= Camera.main.ScreenToWorldPoint(mousePosition);
			angle = Vector2.Angle(Vector2.right,mousePosition-transform.position);
			// Vector2.Angle gives 0 to 180 whichever side the pointer is on, so the pointer's
			// height picks the formula. A pointer straight right gives 90, straight above gives
			// 180, and straight below gives 0.
			transform.eulerAngles= new Vector3(0,0,transform.position.y<mousePosition.y?angle+90:-angle+90);
			if(Mathf.DeltaAngle(prePos,transform.localEulerAngles.z)>0)
			{
				// Turning counterclockwise moves the left leaf out at 2 units/s and the right leaf
				// at 1 unit/s. At 60 fps that is about 0.033 and 0.017 per frame, and Door030Door
				// clamps the limits.
				leftDoor.transform.localPosition=new Vector3(leftDoor.transform.localPosition.x-2*Time.deltaTime,leftDoor.transform.localPosition.y,0);
				rightDoor.transform.localPosition=new Vector3(rightDoor.transform.localPosition.x+1*Time.deltaTime,rightDoor.transform.localPosition.y,11);
			}
			else
				if(Mathf.DeltaAngle(prePos,transform.localEulerAngles.z)<0)
			{
				leftDoor.transform.localPosition=new Vector3(leftDoor.transform.localPosition.x+2*Time.deltaTime,leftDoor.transform.localPosition.y,0);
				rightDoor.transform.localPosition=new Vector3(rightDoor.transform.localPosition.x-1*Time.deltaTime,rightDoor.transform.localPosition.y,11);
			}
		}

	}
}
