/*
 * A toggle button. Each press plays a click, flips every listed lamp between sprite 0 and sprite
 * 1, flips isActive, and then asks Door031Controller to update the tutorial and test the door.
 */
using UnityEngine;

public class Door031Button : MonoBehaviour {

	public GameObject[] lamps;

	public Door031Controller controller;

	public bool isActive;

	int switches=1;

	private GameManager gameManager;

	void Start () 
	{
		gameManager= GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ActivityLamp()
	{
		Lamp();
		// switches alternates between 1 and 2. Starting from 1, the first press sets isActive to
		// true and the second press sets it back to false.
		switch(switches)
		{
			case 1:
				switches++;
				isActive=true;
				break;
			case 2:
				switches=1;
				isActive=false;
				break;
		}
		controller.Tutorial();
	}

	void Lamp()
	{	
		AudioSource.PlayClipAtPoint(gameManager.sndClick2, Camera.main.transform.position);
		foreach(GameObject light in lamps)
		{
			if(light.GetComponent<tk2dSprite>().spriteId==0)
			{
				light.GetComponent<tk2dSprite>().SetSprite(1);
			}
			else
			{
				light.GetComponent<tk2dSprite>().SetSprite(0);
			}
		}
	}
}
