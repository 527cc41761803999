/*
 * After the button is pressed, moving touches build up a timer. Once one second has built up, the
 * object fades out over half a second. Then `buttonItem`'s collider is turned on, the object is
 * deactivated and the tutorial moves to state 2.
 */
using UnityEngine;

public class Door014ClearScreen : MonoBehaviour
{
	public float timer;
	public bool isBegan;
	
	private GameManager gameManager;
	public RoomController controller;
	public GameObject buttonItem;
	
	void Start () 
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent <GameManager>();
	}
	
	public void OnDownButton()
	{
		isBegan = true;
	}
	
	void Update () 
	{
		if (isBegan)
		{
			// Each moving touch adds that frame's delta, so two moving fingers fill the timer
			// twice as fast. An ended touch stops the buildup, but the timer is never reset, so
			// progress carries over to the next press.
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Moved)
				{
					timer+=1f*Time.deltaTime;
				}
				else if (touch.phase == TouchPhase.Ended)
				{
					isBegan = false;
				}
			}
			if (timer>=1f)
			{
				controller.tutorialAnimator.SetInteger("State",0);
				AudioSource.PlayClipAtPoint (gameManager.sndMagic, Camera.main.transform.position);
				LeanTween.alpha(gameObject,0f,0.5f).setOnComplete(()=>{
					buttonItem.GetComponent<Collider>().enabled=true;
					gameObject.SetActive(false);
					controller.tutorialAnimator.SetInteger("State",2);
				});
				// Disabling the script stops `Update` from starting the fade tween again on later
				// frames while it runs.
				this.enabled = false;
			}
		}
	}
}
