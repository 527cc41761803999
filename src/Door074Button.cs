/*
 * A horizontal slider button using the same drag scheme as Door074BallInBox, but any press starts
 * a drag. Reaching x >= -0.4 ends the drag, disables the collider, enables ballInBox and clears
 * the tutorial state. It then tweens to x 0.2 over 0.5 seconds; on completion it calls
 * ballInBox.Click, sets tutorial state 2 and beeps.
 */
using UnityEngine;
using tk2dUI;

public class Door074Button : tk2dUIBaseItemControl 
{
	public tk2dUIManager uiManager;
	Vector3 offset = Vector3.zero;
	private bool isBtnActive;
	
	GameManager gameManager;
	
	public RoomController controller;

	public PickedItem ballInBox;
	
	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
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
		Vector3 newPos = CalculateNewPos();
		newPos.y = transform.localPosition.y;
		newPos.z = transform.localPosition.z;
		transform.localPosition = newPos;
		
		if(transform.localPosition.x < -0.83f)
		{
			// The clamp test uses -0.83 but holds the slider at -0.82, so a held slider sits just
			// inside the limit.
			transform.localPosition = new Vector3(-0.82f, transform.localPosition.y, transform.localPosition.z);
			
		}
	else if (transform.localPosition.x >= -0.4f) 
		{
			// Unsubscribing here leaves isBtnActive false, so the OnDisable that follows has
			// nothing left to remove.
			ButtonRelease ();
			GetComponent<Collider>().enabled=false;
			// ballInBox is enabled at once, but its Click runs only when the tween finishes.
			ballInBox.enabled=true;
			controller.tutorialAnimator.SetInteger("State",0);
			LeanTween.moveLocalX(gameObject, 0.2f, 0.5f).setOnComplete(() => 
			                                                          {
				ballInBox.Click();
				controller.tutorialAnimator.SetInteger("State",2);
				AudioSource.PlayClipAtPoint(gameManager.sndBeep, Camera.main.transform.position);
				return;
			});
			// This sound plays immediately at the threshold, half a second before the completion
			// beep.
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
			enabled=false;
		}
	}
	
	Vector3 CalculateNewPos()
	{
		Vector2 touchPos = uiItem.Touch.position;
		Camera UICamera = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		Vector3 worldPos = UICamera.ScreenToWorldPoint( new Vector3(touchPos.x, touchPos.y, transform.localPosition.z - UICamera.transform.localPosition.z) );
		worldPos.z = transform.localPosition.z;
		worldPos += offset;
		return worldPos;
	}
	
	public void ButtonDown()
	{
		if (!isBtnActive)
		{
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}
		
		isBtnActive = true;
		offset = Vector3.zero;
		Vector3 pointPos = CalculateNewPos();
		offset = transform.localPosition - pointPos;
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
