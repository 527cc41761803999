/*
 * Animates the rotor by cycling through the sprites airscrew1 to airscrew5, one every 0.1 seconds.
 * Once started, StartEngine and Delay keep calling each other without end.
 */
using UnityEngine;

public class Door066Helicopter : MonoBehaviour {
	tk2dSprite s;
	public int switcher = 1;

	public void StartEngine()
	{
		switch(switcher)
		{
			case 1:
				gameObject.GetComponent<tk2dSprite>().SetSprite("airscrew1");
			break;
			case 2:
				gameObject.GetComponent<tk2dSprite>().SetSprite("airscrew2");
			break;
			case 3:
				gameObject.GetComponent<tk2dSprite>().SetSprite("airscrew3");
			break;
			case 4:
				gameObject.GetComponent<tk2dSprite>().SetSprite("airscrew4");
			break;
			case 5:
				gameObject.GetComponent<tk2dSprite>().SetSprite("airscrew5");
			break;
		}
		
		Invoke("Delay", 0.1f);
	}
	
	void Delay()
	{
		switcher ++;
		StartEngine();
		// With switcher at 4, Delay raises it to 5 and shows airscrew5, then resets it to 0, so
		// the next Delay raises it to 1 and the cycle restarts at airscrew1.
		if(switcher >= 5)
		{
			switcher = 0;
		}
	}
}
