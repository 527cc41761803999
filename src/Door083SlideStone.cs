/*
 * Lets the player slide this stone along x by dragging, with its y and z held fixed. A press
 * subscribes UpdateBtnPosition to the tk2d input update and stores an offset so the stone does not
 * jump, and release or disable unsubscribes. Pulling the stone right to local x -1 or beyond plays
 * a sound, sets tutorial state 5, turns on cristal's collider and disables this component.
 */
using UnityEngine;

public class Door083SlideStone : tk2dUIBaseItemControl
{
	public tk2dUIManager uiManager;
	bool isBtnActive=false;
	private GameManager gameManager;
	public RoomController controller;
	public GameObject cristal;
	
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
		newPos.y = transform.position.y;
		newPos.z = transform.position.z;
		transform.position = newPos;
		
		
		
		// Left stop: past -1.37 the stone is pinned at local (-1.37, -2.2, 0).
		if (uiItem.transform.localPosition.x < -1.37f) // Left
		{
		 	uiItem.transform.localPosition = new Vector3( -1.37f, -2.2f,0 );
		}
		
		if (uiItem.transform.localPosition.x >= -1f)
		{
		
			AudioSource.PlayClipAtPoint( gameManager.sndPushToInventory, Camera.main.transform.position);

			controller.tutorialAnimator.SetInteger("State",5);
			// Tweens the stone to local x 0 over half a second, so it finishes the slide by
			// itself.
			LeanTween.moveLocalX(gameObject, 0f,0.5f);
			
			 
			
			cristal.GetComponent<Collider>().enabled = true;
		 
		 	// Disabling runs OnDisable, which unsubscribes the update handler because isBtnActive
		 	// is still true.
		 	this.enabled = false;
		}
		
	}
	
	private Vector3 CalculateNewPos()
	{
		Vector2 touchPos = uiItem.Touch.position;
	 
		Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		// The depth passed is the stone's z distance from the camera, so the touch maps onto the
		// stone's own plane.
		Vector3 vec = cam.ScreenToWorldPoint (new Vector3(touchPos.x, touchPos.y, transform.position.z - cam.transform.position.z));
		vec.z = transform.position.z;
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
		offset = (transform.position) - newPos;
	}

	public void ButtonRelease()
	{
		if (isBtnActive)
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		
		isBtnActive = false;

	}


}
