/*
 * Plays a timed sequence of four numbers when tapped. ClickDisp disables the collider and shows
 * numbers[0]. After one second HideAllNumbers hides everything and, half a second later, invokes
 * the method named "Number" + i. Once i passes 4 it resets to 1 and re-enables the collider so the
 * sequence can be replayed.
 */
using UnityEngine;

public class Door076Display : MonoBehaviour {

	public GameObject[] numbers;
	GameManager gameManager;
	int i = 1;
	
	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ClickDisp()
	{
		GetComponent<Collider>().enabled=false;
		AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Camera.main.transform.position);
		numbers[0].SetActive(true);
		i++;
		// Trace: click shows index 0 and sets i=2; then Number2 (i=3), Number3 (i=4) and Number4
		// (i=5); the final hide sees 5 > 4 and resets.
		Invoke("HideAllNumbers",1f);
	}
	
	void Number2() 
	{
		AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Camera.main.transform.position);
		numbers[0].SetActive(false);
		numbers[1].SetActive(true);
		i++;
		Invoke("HideAllNumbers",1f);
	}
	
	void Number3()
	{
		AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Camera.main.transform.position);
		numbers[1].SetActive(false);
		numbers[2].SetActive(true);
		i++;
		Invoke("HideAllNumbers",1f);
	}
	
	void Number4() 
	{
		AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Camera.main.transform.position);
		numbers[2].SetActive(false);
		numbers[3].SetActive(true);
		i++;
		Invoke("HideAllNumbers",1f);
	}
	
	void HideAllNumbers()
	{
		foreach(GameObject number in numbers)
		{
			number.SetActive(false);
		}
		if(i>4)
		{
			i=1;
			GetComponent<Collider>().enabled=true;
		}
		else
			Invoke("Number"+i,0.5f);
	}
}
