/*
 * Removes the cap once the helmet is gone. The cap's collider goes off at once so a second tap
 * cannot restart anything. The cap then fades out and is deactivated, while the handler item fades
 * in over 0.6 s and becomes clickable only after that fade ends.
 */
using UnityEngine;

public class Door030Cap : MonoBehaviour {

	private GameManager gameManager;

	public RoomController controller;

	public GameObject handlerItem; 
	
	void Start () 
	{
		gameManager= GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}

	public void OpenCap()
	{
		controller.tutorialAnimator.SetInteger("State",0);
		AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
		gameObject.GetComponent<Collider>().enabled=false;
		LeanTween.alpha(gameObject,0,0.5f).setOnComplete(()=>
		{
			gameObject.SetActive(false);
		});
		LeanTween.alpha(handlerItem,1,0.6f).setOnComplete(()=>
		{		
			handlerItem.GetComponent<Collider>().enabled=true;
			controller.tutorialAnimator.SetInteger("State",3);
		});	
	}
}
