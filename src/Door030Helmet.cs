/*
 * Tapping the helmet fades it out over 0.5 s. Only when the fade ends is the helmet deactivated
 * and the cap's collider enabled, so the cap in Door030Cap can only be opened after this step.
 */
using UnityEngine;

public class Door030Helmet : MonoBehaviour {

	private GameManager gameManager;

	public RoomController controller;

	public GameObject cap; 

	void Start () 
	{
		gameManager= GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void TakeHelmet()
	{
		controller.tutorialAnimator.SetInteger("State",0);
		AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);	
		gameObject.GetComponent<Collider>().enabled=false;
		LeanTween.alpha(gameObject,0,0.5f).setOnComplete(()=>
		{
			gameObject.SetActive(false);
			cap.GetComponent<Collider>().enabled=true;
			controller.tutorialAnimator.SetInteger("State",3);
		});	
	}

}
