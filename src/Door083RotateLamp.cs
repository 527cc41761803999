/*
 * Lets the player turn this object about its z axis by dragging. A press subscribes
 * UpdateBtnPosition to the tk2d input update and records an offset, each update rewrites only the
 * z angle, and release or disable unsubscribes. When the UI item's z angle enters the 300 to 310
 * band, the step completes: tutorial state 7 is set, this collider is turned off, ctistal's
 * collider is turned on and the component is disabled.
 */
using UnityEngine;

public class Door083RotateLamp : tk2dUIBaseItemControl
{
	public tk2dUIManager uiManager;
	bool isBtnActive=false;
	private GameManager gameManager;
	public RoomController controller;
	public GameObject ctistal;
	
	private Vector3 offset = Vector3.zero;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();

	}
	
	void OnEnable()
	{
		if (uiItem)
		{
			uiItem.OnDown += ButtonDown;
			uiItem.OnRelease += ButtonRelease;
		}
	}

	void OnDisable()
	{
		if (uiItem)
		{
			uiItem.OnDown -= ButtonDown;
			 uiItem.OnRelease -= ButtonRelease;
		}
		
		if ( isBtnActive )
		{
			if (tk2dUIManager.Instance__NoCreate != null)
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
			
			isBtnActive = false;
		}
	}
	
	void UpdateBtnPosition()
	{
		
		Vector3 newPos = CalculateNewPos();
		newPos.y = transform.eulerAngles.y;
		newPos.x = transform.eulerAngles.x;
		transform.eulerAngles = newPos;
		
		
		
		// Euler z runs from 0 to 360. Below 300 the item snaps back to zero, from 300 to 310 the
		// step completes, and above 310 nothing changes. For example, 305 completes and 250
		// resets.
		if (uiItem.transform.eulerAngles.z < 300)
		{
		 	uiItem.transform.eulerAngles = new Vector3(0,0,0);
		}
		
		else if (uiItem.transform.eulerAngles.z <= 310)
		{
		
			
			controller.tutorialAnimator.SetInteger("State",7);
			 
			
			// Unsubscribes before the component is disabled, so OnDisable has nothing left to
			// remove.
			ButtonRelease();
			
			GetComponent<Collider>().enabled = false;
			ctistal.GetComponent<Collider>().enabled = true;
		 
			this.enabled = false;
 
			
		}
		
	}
	
	private Vector3 CalculateNewPos()
	{
		Vector3 touchPos = uiItem.Touch.position;
		Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		Vector3 vec = cam.ScreenToWorldPoint (new Vector3(touchPos.z, touchPos.y, touchPos.x));
		vec = vec  / 2;
		
		vec += offset;
	 
		return vec;
	}

	public void ButtonDown()
	{
		
		AudioSource.PlayClipAtPoint(gameManager.sndBeep ,Camera.main.transform.position );

		if (!isBtnActive)
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		
		isBtnActive = true;

		// Clearing the offset makes CalculateNewPos return the raw value. The current angles minus
		// that value make the next update reproduce the present rotation, so nothing jumps on
		// press.
		offset = Vector3.zero;
		Vector3 newPos = CalculateNewPos();
		offset =( transform.eulerAngles) - newPos;
	}

	public void ButtonRelease()
	{
		if (isBtnActive)
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		
		isBtnActive = false;

	}


}
