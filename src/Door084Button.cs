/*
 * Turns a tk2d press on a code button into a keypress. The world-space pointer positions at down
 * and up must differ by less than 0.1 units, so drags are ignored. A click tints the button,
 * appends value through Door084Controller.PutValue and then runs the tutorial step.
 */
using UnityEngine;

public class Door084Button : MonoBehaviour {
	public string value;
	public Door084Controller controller;
	private GameManager gameManager;
	public Door084Tutorial tutorialController;
	public RoomController gameController;
	private Vector3 mouseDownPos;
	private tk2dUIItem item;
	
	void OnEnable()
	{
		item = GetComponent<tk2dUIItem>();
		item.OnDown += OnDown;
		item.OnUp += OnUp;
	}
	private void OnDisable()
		
	{	item.OnDown -= OnDown;
		item.OnUp -= OnUp;
		}
	
	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();

	}
	
	public void OnDown()
	{
		mouseDownPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
	}
	
	public void OnUp()
	{
		if(Vector2.Distance(mouseDownPos, Camera.main.ScreenToWorldPoint(Input.mousePosition)) < 0.1f) {Click();}
	} 
	public void Click()
	{

		AudioSource.PlayClipAtPoint(gameManager.sndClick2 ,Camera.main.transform.position );
		 
		
			gameObject.GetComponent<tk2dSprite>().color = new Color32(75,100,130,255);
			
			controller.PutValue(value);
	// Runs after PutValue, so the tutorial sees the step counter that PutValue just advanced or
	// reset. It runs only when the tutorial animator sits exactly at local x 0.
	if(gameController.tutorialAnimator.transform.localPosition.x==0f)
	{
	
		tutorialController.Tutorial();
	}

	}
}
