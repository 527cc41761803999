/*
 * Lets the player drag the hay sideways through tk2d UI events. ButtonDown subscribes
 * UpdateBtnPosition to the UI manager's per-input update, and both ButtonRelease and OnDisable
 * unsubscribe it. Once the hay reaches local x 1, it slides to 1.9 and the door's collider is then
 * enabled.
 */
using UnityEngine;

public class Door033SlideHay : tk2dUIBaseItemControl 
{	
	public tk2dUIManager uiManager;	
	private bool isBtnActive;	
	/// <summary>
	/// Holds the offset from the touch point to the object, so dragging keeps the grab point under
	/// the finger.
	/// </summary>
	private Vector3 offset = Vector3.zero;
	private GameManager gameManager;	

	public RoomController controller;

	public GameObject door; 

	void Start()
	{
		gameManager= GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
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
		// Removing the update handler here matters because UpdateBtnPosition disables this
		// component in the middle of a drag.
		if (isBtnActive)
		{
			if (tk2dUIManager.Instance__NoCreate != null)
			{
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
			}
			isBtnActive = false;
		}
	}
	
	void UpdateBtnPosition()
	{	
		Vector3 v= CalculateNewPos();
		// Only x follows the touch; y and z stay where they are.
		v.y=transform.position.y;
		v.z=transform.position.z;
		transform.position=v;

		if(uiItem.transform.localPosition.x<0)
		{
			uiItem.transform.localPosition=new Vector3(0,-2,-2);
		}
		if(uiItem.transform.localPosition.x>=1)
		{
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
			controller.tutorialAnimator.SetInteger("State",0);
			LeanTween.moveLocalX(gameObject,1.9f,0.5f).setOnComplete(()=>
			{
				controller.tutorialAnimator.SetInteger("State",2);
				door.GetComponent<Collider>().enabled=true;
			});
			GetComponent<Collider>().enabled=false;
			this.enabled=false;
		}

	}	
	
	Vector3 CalculateNewPos()
	{
		Vector2 touchPos = uiItem.Touch.position;
		Camera UICam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		// The depth passed in is the object's z distance from the camera. For example, an object
		// at z 0 with the camera at -10 gives a depth of 10.
		Vector3 pos = UICam.ScreenToWorldPoint(new Vector3(touchPos.x,touchPos.y,transform.position.z-UICam.transform.position.z)); 
		pos.z=transform.position.z;
		pos+=offset;
		return pos;
	}	

	public void ButtonDown()
	{
		// This guard keeps the handler from being added twice.
		if (!isBtnActive)
		{
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}
		isBtnActive = true;
		// The offset is zeroed first so that CalculateNewPos returns the raw touch point. Example:
		// with the object at x 0.5 and the touch at 0.8, the offset is -0.3, so a later touch at
		// 1.0 puts the object at 0.7.
		offset = Vector3.zero;		
		Vector3 relPos = CalculateNewPos();
		offset = transform.position - relPos;

	}
	
	public void ButtonRelease()
	{
		if (isBtnActive)
		{
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		}
		isBtnActive = false;
	}
}
