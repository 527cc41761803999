/*
 * Checks the code, entered one button at a time, against validValue. Any wrong character resets
 * all input, and a full match opens the door.
 */
using UnityEngine;

public class Door084Controller : MonoBehaviour {
	public string validValue;
	public string currentValue;
	public RoomController controller;
	public tk2dSprite[] buttons;
	
	
	private GameManager gameManager;
	public Door084Tutorial tutorialController;
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		currentValue = string.Empty;
	}
	
	public void PutValue (string value)
	{
		currentValue += value;
 // Keeps the tutorial step equal to the number of characters entered so far.
 tutorialController.i++;
 
		// The length test comes first, so Substring never reads past validValue. For example, with
		// "123", entering 1 then 5 gives "15", which fails the prefix test and clears all input.
		if(currentValue.Length  > validValue.Length){

			AudioSource.PlayClipAtPoint(gameManager.sndDz ,Camera.main.transform.position );
			
			currentValue = string.Empty;
	 tutorialController.i=0;
			foreach(tk2dSprite button in buttons)
			{
				button.color = new Color32(40,56,71,255);
			}
		}
		else if(!validValue.Substring(0,currentValue.Length).Equals(currentValue))
		{

			AudioSource.PlayClipAtPoint(gameManager.sndDz ,Camera.main.transform.position );

			currentValue = string.Empty;
			 tutorialController.i=0;
			foreach(tk2dSprite button in buttons)
			{
				button.color = new Color32(40,56,71,255);
			}
		}
		else if(validValue.Equals(currentValue))
		{
			foreach(tk2dSprite button in buttons)
			{
				button.GetComponent<Collider>().enabled = false;
			}

			controller.OpenDoor();

			// The stored room id is only ever raised, never lowered.
			if(PlayerPrefs.GetInt("LastOpenedRoomID",1) < 85)
			{
				PlayerPrefs.SetInt("LastOpenedRoomID",85);
			}
			PlayerPrefs.SetInt("Room085State",1);
			PlayerPrefs.Save();
		}
	}
}
