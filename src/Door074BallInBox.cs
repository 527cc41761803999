/*
 * A ball slot that turns into a horizontal slider. AddedBall consumes an active BallItem and makes
 * the renderer visible. Only after that does ButtonDown accept a press and subscribe
 * UpdateBtnPosition with a grab offset. Dragging moves only local x. Left of -0.69 the slider is
 * held at -0.69. At x >= -0.25 it tweens to 0.17 over 0.3 seconds, then sets tutorial state 8,
 * moves the box and activates the button.
 */
using UnityEngine;
using tk2dUI;

public class Door074BallInBox : tk2dUIBaseItemControl 
{
	public tk2dUIManager uiManager;
	Vector3 offset = Vector3.zero;
	private bool isBtnActive;
	
	GameManager gameManager;
	
	public RoomController controller;

	public GameObject box;
	public GameObject button;


	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void AddedBall()
	{
		if (gameManager.GetDoorState () == 0) 
		{
			// The renderer doubles as the "ball inserted" flag, so a second ball is refused.
			if(!GetComponent<Renderer>().enabled)
			{
				PickedItem activeItem = gameManager.GetInventoryController ().GetActiveItem ();
				if (activeItem != null && activeItem.name.Equals ("BallItem")) {
					gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
					AudioSource.PlayClipAtPoint (gameManager.sndClick2, Camera.main.transform.position);
					controller.tutorialAnimator.SetInteger("State",7);
					GetComponent<Renderer> ().enabled = true;
				}
			}
		}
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
		// Local y and z are kept, so the touch drives local x only.
		newPos.y = transform.localPosition.y;
		newPos.z = transform.localPosition.z;
		transform.localPosition = newPos;
		
		if(transform.localPosition.x < - 0.69f)
		{
			// The left clamp also resets local y to 0.
			transform.localPosition = new Vector3(-0.69f, 0f, transform.localPosition.z);
			
		}
		else if(transform.localPosition.x >= -0.25f)
		{
			// The tween runs on its own, so its callback still fires after this component disables
			// itself below.
			LeanTween.moveLocalX(gameObject, 0.17f, 0.3f).setOnComplete(() => 
			                                                           {
				controller.tutorialAnimator.SetInteger("State",8);
				AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
				
				box.transform.localPosition = new Vector3(1.95f, -1.55F, 0f);
				button.SetActive(true);
				return;
			});
			// Disabling runs OnDisable, which removes UpdateBtnPosition, so the threshold branch
			// starts the tween only once.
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
		// Presses are ignored until AddedBall has made the renderer visible.
		if(GetComponent<Renderer>().enabled)
		{
			if (!isBtnActive)
			{
				tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
			}
			
			isBtnActive = true;
			offset = Vector3.zero;
			Vector3 pointPos = CalculateNewPos();
			// The offset is the current local position minus the touch point. CalculateNewPos adds
			// it back on each update.
			offset = transform.localPosition - pointPos;
			AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
		}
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
