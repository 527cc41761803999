/*
 * Holding the item lowers the alpha `i` by about one unit per second, so from 1 it fades out after
 * roughly one second of holding. Releasing pauses the fade but does not restore the alpha. At zero
 * or below it plays a sound and deactivates the object.
 */
using UnityEngine;

public class Dooe018Ice : MonoBehaviour 
{
	private bool isUsed;
	public float i=1;
	
	public RoomController controller;
	private GameManager gameManager;
	
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent <GameManager>();
	}

	public void OnDown()
	{
		isUsed = true;
		AudioSource.PlayClipAtPoint (gameManager.sndSnake, Camera.main.transform.position);
	}
	
	public void OnRelease()
	{
		isUsed = false;
	}
	
	void Update () 
	{
		if(isUsed == true)
		{
			i-= 1*Time.deltaTime;
			gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,i);
		}
		
		// This check runs even while the item is not held, so if `i` is set to zero or below in
		// the inspector, the object disappears on its first frame.
		if(i<=0f)
		{
			AudioSource.PlayClipAtPoint (gameManager.sndMagic, Camera.main.transform.position);
			gameObject.SetActive(false);
		}
	}
}
