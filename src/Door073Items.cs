/*
 * A draggable piece that follows the touch while held and is placed once it is dragged close to
 * its target. ButtonDown subscribes UpdateBtnPosition to the UI manager's per-input update and
 * records the grab offset. ButtonRelease unsubscribes it and snaps the piece back to its start.
 * isBtnActive keeps the handler from being added twice. When the piece comes within 0.5 units of
 * obj, it deactivates itself, shows obj's renderer, enables the optional next collider and sets
 * the tutorial animator state to anim.
 */
using UnityEngine;
using tk2dUI;

public class Door073Items : tk2dUIBaseItemControl 
{
	public tk2dUIManager uiManager;
	Vector3 offset = Vector3.zero;
	private bool isBtnActive;
	private bool isActiveTop;
	private bool isActiveBottom;
	
	GameManager gameManager;
	
	public RoomController controller;
	
	Vector3 pos;
	public GameObject obj;
	public GameObject nextCollider;


	public int anim;


	void Start () 
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		// The starting local position is cached here so ButtonRelease can return the piece to it,
		// including its z, when a drag ends short of the target.
		pos = transform.localPosition;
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
		// The handler is removed only if a drag was in progress, and only when a UI manager
		// already exists.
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
		newPos.z = transform.position.z;
		transform.position = newPos;
		
		// Local x is clamped to [-2.1, 2.1] and local y to [-2.4, 2.4]; for example, a drag to
		// local x 3.0 is held at 2.1.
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
			transform.localPosition = new Vector3(transform.localPosition.x, 2.4f,  transform.localPosition.z);
		}
		else if(transform.localPosition.y < -2.4f)
		{
			transform.localPosition = new Vector3(transform.localPosition.x, -2.4f,  transform.localPosition.z);
		}

		// Converting to Vector2 measures only x and y, so the z shift made on press does not
		// affect the 0.5 snap distance.
		if (Vector2.Distance(transform.position, obj.transform.position) < 0.5f) 
		{
			// Releasing first removes the update handler before the object is deactivated.
			ButtonRelease ();
			AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
			gameObject.SetActive (false);
			obj.GetComponent<Renderer>().enabled=true;
			if(nextCollider!=null)
			{
				nextCollider.GetComponent<Collider>().enabled=true;
			}
			controller.tutorialAnimator.SetInteger("State",anim);
		}
	}
	
	Vector3 CalculateNewPos()
	{
		Vector2 touchPos = uiItem.Touch.position;
		Camera UICamera = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		// The depth passed is the gap between the camera and the piece, so the touch lands on the
		// piece's own z plane.
		Vector3 worldPos = UICamera.ScreenToWorldPoint( new Vector3(touchPos.x, touchPos.y, transform.position.z - UICamera.transform.position.z) );
		worldPos.z = transform.position.z;
		worldPos += offset;
		return worldPos;
	}
	
	public void ButtonDown()
	{
		if (!isBtnActive)
		{
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}
		
		AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
		
		isBtnActive = true;
		// The offset is zeroed before sampling, so pointPos is the raw touch point. Their
		// difference then keeps the piece from jumping to the finger on the next update.
		offset = Vector3.zero;
		Vector3 pointPos = CalculateNewPos();
		offset = transform.position - pointPos;

		// While dragged, the piece sits at local z -4; ButtonRelease restores the cached pos.
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -4f);
	}
	
	public void ButtonRelease()
	{
			if (isBtnActive)
			{
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
			}
			isBtnActive = false;

		transform.localPosition = pos;
	}
}
