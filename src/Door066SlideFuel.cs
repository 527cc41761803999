/*
 * Lets the player drag the fuel can horizontally while y and z stay fixed. Pointer-down subscribes
 * UpdateBtnPosition to the UI manager's per-input update, pointer-release removes it, and
 * isBtnActive records the subscription. Pushing the can left of local x 2 ends dragging, tweens
 * the can to -0.08 and hands control to Door066Fuel.
 */
using UnityEngine;

public class Door066SlideFuel : tk2dUIBaseItemControl {
	public tk2dUIManager uiManager;
	bool isBtnActive = false;
	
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
	
		
		// If the object is disabled mid-drag, this removes the per-input handler when a UI manager
		// instance exists, then clears the flag.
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
		
		touchPos.y = transform.position.y;
		touchPos.z = transform.position.z;
		transform.position = touchPos;
		
		// The right edge clamps at 2.6, but crossing below 2.0 triggers the slide instead of
		// clamping; for example, a drag to 1.9 starts the slide.
		if(transform.localPosition.x > 2.6f)
		{
			transform.localPosition = new Vector3(2.6f, transform.localPosition.y, transform.localPosition.z);
		}
		else if(transform.localPosition.x < 2f)
		{
			controller.tutorialAnimator.SetInteger("State", 0);
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
			LeanTween.moveLocalX(gameObject, -0.08f, 0.5f).setOnComplete(()=>
			{
				controller.tutorialAnimator.SetInteger("State", 2);
				gameObject.GetComponent<Door066Fuel>().enabled = true;
			});						
			// Disabling this component runs OnDisable, which unhooks the input handlers so no drag
			// updates arrive while the tween runs.
			this.enabled = false;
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
		if(isBtnActive == false)
		{
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}			
					
		isBtnActive = true;
		offset = Vector3.zero;
		
		Vector3 touchPos = CalculateNewPos();
		// Zeroing offset first makes CalculateNewPos return the raw touch point, so the stored
		// difference keeps the can's grab point under the finger.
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
