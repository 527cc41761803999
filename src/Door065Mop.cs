/*
 * Lets the player drag the mop around inside a clamped rectangle. Pointer-down on the tk2d UI item
 * subscribes UpdateBtnPosition to the UI manager's per-input update, and pointer-release
 * unsubscribes it. isBtnActive records that subscription so the handler is added only once and is
 * removed if the object is disabled.
 */
using UnityEngine;

public class Door065Mop : tk2dUIBaseItemControl {
	public tk2dUIManager uiManager;
	bool isBtnActive = false;
	bool isActiveTop = false;
	bool isActiveBottom = false;
	
	GameManager gameManager;
	public RoomController controller;
	
	Vector3 offset = Vector3.zero;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	void OnEnable()
	{
		if(uiItem)
		{
			uiItem.OnDown += ButtonDown;
			uiItem.OnRelease += ButtonRelease;
		}
	}
	
	void OnDisable()
	{
		if(uiItem)
		{
		    uiItem.OnDown -= ButtonDown;
		    uiItem.OnRelease -= ButtonRelease;
		}
	
		
		// Unsubscribes only when a UI manager instance exists, then clears the flag so a later
		// ButtonDown subscribes again.
		if(isBtnActive == true)
		{
			if(tk2dUIManager.Instance__NoCreate != null)
			{
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;	
			}			
			isBtnActive = false;
		}
	}

	
	void UpdateBtnPosition()
	{
		Vector3 touchPos = CalculateNewPos();
		
		touchPos.z = transform.position.z;
		transform.position = touchPos;
		
		// Clamps local x to [-1.8, 2.0] and local y to [-2.5, 2.5]; for example, a drag to x 2.3
		// is pulled back to 2.0.
		if(transform.localPosition.x > 2.0f)
		{
			transform.localPosition = new Vector3(2.0f, transform.localPosition.y, transform.localPosition.z);
		}
		else if(transform.localPosition.x < -1.8f)
		{
			transform.localPosition = new Vector3(-1.8f, transform.localPosition.y, transform.localPosition.z);
		}
		
		if(transform.localPosition.y > 2.5f)
		{
			transform.localPosition = new Vector3(transform.localPosition.x, 2.5f, transform.localPosition.z);
		}
		else if(transform.localPosition.y < -2.5f)
		{
			transform.localPosition = new Vector3(transform.localPosition.x, -2.5f, transform.localPosition.z);
		}
	}
	
	Vector3 CalculateNewPos()
	{		
		Vector2 touchPos = uiItem.Touch.position;
		Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		// The depth passed is the mop's distance from the camera along z, so the screen point
		// lands on the mop's plane.
		Vector3 newPos = cam.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, (transform.position.z - cam.transform.position.z)));
				
		// keep the same 2d plane
		newPos.z = transform.position.z;
		
		// adjust for local dragging
		newPos += offset;
						
		return newPos;
	}
	
	public void ButtonDown() 
	{						
		if(isBtnActive == false)
		{
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}	
		
		AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);	
					
		isBtnActive = true;
		offset = Vector3.zero;
		
		Vector3 touchPos = CalculateNewPos();
		// offset is zeroed first so CalculateNewPos returns the raw touch point, and the stored
		// difference keeps the grab point under the finger: a mop at x 1.0 touched at 0.8 gives
		// offset 0.2.
		offset = transform.position - touchPos;
	}
	
	public void ButtonRelease() 
	{
		if(isBtnActive == true)
		{	
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;	
		}			
		isBtnActive = false;
	}
}
