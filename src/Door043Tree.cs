/*
 * Shakes a tree on each tap, and on the second completed shake drops a stick and makes it
 * tappable. Each shake runs as three chained rotations of 0.1 seconds.
 */
using UnityEngine;

public class Door043Tree : MonoBehaviour {

	int i;
	public GameObject stick;
	public RoomController controller;
	GameManager gameManager;
	
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void TouchTree()
	{
		if(i < 2)
		{
			// The collider stays off during the shake, so taps cannot overlap; i rises only when a
			// shake ends.
			GetComponent<Collider>().enabled = false;

			AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);

			LeanTween.rotateZ(gameObject, -3, 0.1f).setOnComplete(()=>{
				LeanTween.rotateZ(gameObject, 3, 0.1f).setOnComplete(()=>{
					LeanTween.rotateZ(gameObject, 0, 0.1f).setOnComplete(()=>{
						GetComponent<Collider>().enabled = true;
						i++;
						if(i == 2)
						{
							// After the second shake, the stick falls and becomes tappable, and
							// the tree's collider is turned off for good.
							LeanTween.moveLocalY(stick, 0f, 0.1f).setOnComplete(()=>
							{
								AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
								controller.tutorialAnimator.SetInteger("State", 2);
								stick.GetComponent<Collider>().enabled = true;
								GetComponent<Collider>().enabled = false;
							});
						}
					});
				});
			});
		}
	}
}
