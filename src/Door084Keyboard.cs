/*
 * Drags the keyboard panel vertically within local y -0.45 to 0.45, and on release snaps it to the
 * end on the same side of zero. A press stores an offset and the start position. Each input update
 * moves and clamps the panel and flags any movement. Release unsubscribes, triggers the tutorial
 * if the panel moved, and then snaps.
 */
using UnityEngine;

public class Door084Keyboard : tk2dUIBaseItemControl
{
	public tk2dUIManager uiManager;
	bool isBtnActive=false;
	private GameManager gameManager;
	public RoomController controller;
	public Transform keyboard;
	public Door084Tutorial tutorialController;
	
	private Vector3 offset = Vector3.zero;
	private Vector3 prePos;
	private bool isUsed;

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
		// Only y follows the touch; x and z are held at the panel's current values.
		newPos.x = keyboard.transform.position.x;
		newPos.z = keyboard.transform.position.z;
		keyboard.transform.position = newPos;
		
		if (keyboard.transform.localPosition.y > 0.45f)
		{
		 	keyboard.transform.localPosition = new Vector3( keyboard.transform.localPosition.x,0.45f, keyboard.transform.localPosition.z);
		
			
			
		}
		else if (keyboard.transform.localPosition.y < -0.45f)
		{
		
			keyboard.transform.localPosition = new Vector3( keyboard.transform.localPosition.x,-0.45f, keyboard.transform.localPosition.z);
		
			
		
			
		}
		
		// Vector2.Distance drops z, so only x and y movement counts. The flag stays set even if
		// the panel is dragged back to its start.
		if(Vector2.Distance( keyboard.transform.localPosition, prePos)>0 )
		{
			isUsed = true;
		}
	}
	
	private Vector3 CalculateNewPos()
	{
		Vector2 touchPos = uiItem.Touch.position;
		
		Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		Vector3 vec = cam.ScreenToWorldPoint(
			new Vector3(touchPos.x, touchPos.y, keyboard.transform.position.z - cam.transform.position.z));
		vec.z = keyboard.transform.position.z;
		vec += offset;
	 
		return vec;
	}

	public void ButtonDown()
	{
		
	
		if (!isBtnActive)
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		
		isBtnActive = true;

		offset = Vector3.zero;
		Vector3 newPos = CalculateNewPos();
		offset =( keyboard.transform.position) - newPos;
	prePos=keyboard.transform.localPosition;
	}

	

public void ButtonRelease()
{



		if (isBtnActive)
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		
		isBtnActive = false;




		// isUsed catches a drag that returned to the start point, which the distance test alone
		// would miss.
		if(Vector2.Distance( keyboard.transform.localPosition, prePos)!=0 || isUsed)
		{
			// The tutorial runs before the snap below, so it reads the panel where the finger left
			// it.
			if(controller.tutorialAnimator.transform.localPosition.x==0f)
			{
			
				tutorialController.Tutorial();
			}
			
			isUsed = false;
		}




		// Zero counts as the upper side: y = 0 snaps to 0.45 and y = -0.01 snaps to -0.45.
		if(keyboard.localPosition.y>=0f)
		{
			keyboard.localPosition = new Vector3( keyboard.transform.localPosition.x,0.45f, keyboard.transform.localPosition.z);
			prePos = new Vector3(0,0,0);
		}
		else
		{
			keyboard.transform.localPosition = new Vector3( keyboard.transform.localPosition.x,-0.45f, keyboard.transform.localPosition.z);
			prePos = new Vector3(0,0,0);
		}




}






}
