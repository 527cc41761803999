/*
 * Makes an item draggable toward the bag, but only while the bag is active. Pointer-down
 * subscribes UpdateBtnPosition to the UI manager's per-input update and lifts the item to local z
 * -4. Pointer-release unsubscribes and returns the item to the local position saved in Start.
 * Dropping the item within 0.5 units of the bag hides it and asks the bag controller to recheck
 * progress.
 */
using UnityEngine;

public class Door067TakeItem : tk2dUIBaseItemControl {
	public tk2dUIManager uiManager;
	bool isBtnActive = false;
	bool isActiveTop = false;
	bool isActiveBottom = false;

	GameManager gameManager;
	public RoomController controller;
	Vector3 pos;
	public Door067ItemController bag;

	Vector3 offset = Vector3.zero;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		// Saved once as the home position that every ButtonRelease restores, so a dropped item
		// snaps back unless it reached the bag.
		pos = transform.localPosition;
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
	
		
		// Removes the handler if the object is disabled mid-drag, but only when a UI manager
		// instance exists.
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
		
		// Keeps the item within local x [-2.1, 2.1] and local y [-2.4, 2.4].
		if(transform.localPosition.x > 2.1f)
		{
			transform.localPosition = new Vector3(2.1f, transform.localPosition.y, transform.localPosition.z);
		}
		else if(transform.localPosition.x < -2.1f)
		{
			transform.localPosition = new Vector3(-2.1f, transform.localPosition.y, transform.localPosition.z);
		}
		
		if(transform.localPosition.y > 2.4f)
		{
			transform.localPosition = new Vector3(transform.localPosition.x, 2.4f, transform.localPosition.z);
		}
		else if(transform.localPosition.y < -2.4f)
		{
			transform.localPosition = new Vector3(transform.localPosition.x, -2.4f, transform.localPosition.z);
		}
		
		if(Vector2.Distance(transform.position, bag.transform.position) < 0.5f)
		{
			// Releasing first removes the handler and restores the home position. CheckItem is
			// called after SetActive(false) because it decides from the items' activeSelf.
			ButtonRelease();
			AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
			gameObject.SetActive(false);
			bag.CheckItem();
		}
	}
	
	Vector3 CalculateNewPos()
	{		
		Vector2 touchPos = uiItem.Touch.position;
		Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		Vector3 newPos = cam.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, (transform.position.z - cam.transform.position.z)));
				
		// keep the same 2d plane
		newPos.z = transform.position.z;
		
		// adjust for local dragging
		newPos += offset;
						
		return newPos;
	}
	
	public void ButtonDown() 
	{			
		if(bag.gameObject.activeSelf)
		{		
			if(isBtnActive == false)
			{
				tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
			}	
			
			AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);		
						
			isBtnActive = true;
			offset = Vector3.zero;
			
			Vector3 touchPos = CalculateNewPos();
			offset = transform.position - touchPos;
			// Set after offset is computed, so only the depth changes; -4 applies while the item
			// is held and is undone by ButtonRelease.
			transform.localPosition =  new Vector3(transform.localPosition.x, transform.localPosition.y, -4f);
		}
	}
	
	public void ButtonRelease() 
	{
		if(isBtnActive == true)
		{	
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;	
		}			
		isBtnActive = false;
		
		transform.localPosition = pos;
	}
}
