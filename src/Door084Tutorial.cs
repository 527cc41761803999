/*
 * Points a hint object, touch, at the next button of the code, using i as the step counter that
 * Door084Controller advances and resets. For most steps, a linecast from a reference point to the
 * target number tests whether any collider lies between them. If one does, the hint may loop a
 * slide over a keyboard panel; otherwise it rests on the number. Values of i outside 0 to 9 match
 * no case and leave the hint unchanged.
 */
using UnityEngine;

public class Door084Tutorial : MonoBehaviour
{
	public GameObject keyboard1;
	public GameObject keyboard2;
	public GameObject touch;
	
	public GameObject rkeyboard1;
	public GameObject rkeyboard2;
	
	/// <summary>
	/// Must hold at least ten entries, because steps 0 to 9 index it directly; points needs at
	/// least six.
	/// </summary>
	public GameObject[] numbers;
	
	public Door084Controller doorController;
	public Transform[] points;
	
	
	/// <summary>
	/// Each slide helper stops the hint's tweens and places it on its panel, 0.3 units lower for
	/// keyboard1 and rkeyboard1. It then loops a one-second move of one unit down or up in local y.
	/// </summary>
	private void Left1SlideDown ()
	{
		LeanTween.cancel(touch);
		touch.transform.position = new Vector3(keyboard1.transform.position.x , keyboard1.transform.position.y -0.3f ,0);
		LeanTween.moveLocalY(touch, touch.transform.localPosition.y - 1f, 1f).setLoopClamp();
	}
	
	private void Left1SlideUp ()
	{
		LeanTween.cancel(touch);
		touch.transform.position = new Vector3(keyboard1.transform.position.x , keyboard1.transform.position.y-0.3f,0);
		LeanTween.moveLocalY(touch, touch.transform.localPosition.y + 1f, 1f).setLoopClamp();
	}
	
	private void Left2SlideDown ()
	{
		LeanTween.cancel(touch);
		touch.transform.position = new Vector3(keyboard2.transform.position.x , keyboard2.transform.position.y,0);
		LeanTween.moveLocalY(touch, touch.transform.localPosition.y - 1f, 1f).setLoopClamp();
	}
	
	private void Left2SlideUp ()
	{
		LeanTween.cancel(touch);
		touch.transform.position = new Vector3(keyboard2.transform.position.x , keyboard2.transform.position.y,0);
		LeanTween.moveLocalY(touch, touch.transform.localPosition.y + 1f, 1f).setLoopClamp();
	}
	
	private void Right1SlideDown ()
	{
		LeanTween.cancel(touch);
		touch.transform.position = new Vector3(rkeyboard1.transform.position.x , rkeyboard1.transform.position.y -0.3f ,0);
		LeanTween.moveLocalY(touch, touch.transform.localPosition.y - 1f, 1f).setLoopClamp();
	}
	
	private void Right1SlideUp ()
	{
		LeanTween.cancel(touch);
		touch.transform.position = new Vector3(rkeyboard1.transform.position.x , rkeyboard1.transform.position.y-0.3f ,0);
		LeanTween.moveLocalY(touch, touch.transform.localPosition.y + 1f, 1f).setLoopClamp();
	}
	
	private void Right2SlideDown ()
	{
		LeanTween.cancel(touch);
		touch.transform.position = new Vector3(rkeyboard2.transform.position.x , rkeyboard2.transform.position.y,0);
		LeanTween.moveLocalY(touch, touch.transform.localPosition.y - 1f, 1f).setLoopClamp();
	}
	
	private void Right2SlideUp ()
	{
		LeanTween.cancel(touch);
		touch.transform.position = new Vector3(rkeyboard2.transform.position.x , rkeyboard2.transform.position.y,0);
		LeanTween.moveLocalY(touch, touch.transform.localPosition.y + 1f, 1f).setLoopClamp();
	}
	public int  i;


	public void Tutorial ()
	{
RaycastHit hit;

switch (i)
{

case 0:
// Linecast is true when any collider crosses the segment from the reference point to the number.
if (Physics.Linecast(points[0].transform.position,numbers[0].transform.position,out hit))
{
				
			 // The slide helpers called below overwrite this position with their panel's position.
			 touch.transform.position = numbers[1].transform.position;
                // The panel shown depends on keyboard2's current side: above zero the hint shows
                // keyboard1 sliding down, otherwise keyboard2 sliding up.
                if(keyboard2.transform.localPosition.y>0)
				{
					Left1SlideDown ();
				}
				else
				{
					Left2SlideUp ();
				}
}
else
{

 LeanTween.cancel(touch);
touch.transform.position = numbers[0].transform.position;

}
break;

// Steps 1 and 8 never run a linecast and always point straight at the number.
case 1:
 
 LeanTween.cancel(touch);
touch.transform.position = numbers[1].transform.position;
break;


case 2:
if (Physics.Linecast(points[2].transform.position,numbers[2].transform.position,out hit))
{
				
			 touch.transform.position = numbers[2].transform.position;
				
				
                if(keyboard2.transform.localPosition.y<0)
				{
					Left1SlideUp();
				}
			
}
else
{
 LeanTween.cancel(touch);
touch.transform.position = numbers[2].transform.position;

}
break;




case 3:
// Step 3 reuses points[2] and always shows keyboard1 sliding up when the line is blocked.
if (Physics.Linecast(points[2].transform.position,numbers[3].transform.position,out hit))
{
				
			 touch.transform.position = numbers[3].transform.position;
				Left1SlideUp();
}
else
{
 LeanTween.cancel(touch);
touch.transform.position = numbers[3].transform.position;

}
break;




case 4:
if (Physics.Linecast(points[0].transform.position,numbers[4].transform.position,out hit))
{
				
			 touch.transform.position = numbers[4].transform.position;
				
                if(keyboard2.transform.localPosition.y>0)
				{
					Left2SlideDown ();
				}
}
else
{
 LeanTween.cancel(touch);
touch.transform.position = numbers[4].transform.position;

}
break;



case 5:
// The right-hand steps follow the same scheme with rkeyboard1 and rkeyboard2.
if (Physics.Linecast(points[5].transform.position,numbers[5].transform.position,out hit))
{
				
			 touch.transform.position = numbers[5].transform.position;
				
                if(rkeyboard2.transform.localPosition.y<0)
				{
				
					Right2SlideUp();
					
				}
}
else
{
 LeanTween.cancel(touch);
touch.transform.position = numbers[5].transform.position;

}
break;



case 6:
if (Physics.Linecast(points[5].transform.position,numbers[6].transform.position,out hit))
{
				
			 touch.transform.position = numbers[6].transform.position;
				
                if(rkeyboard2.transform.localPosition.y<0)
				{
				
					Right2SlideUp();
					
				}
				else
				{
					// With rkeyboard2 at or above zero, step 6 shows rkeyboard1 sliding up
					// instead.
					Right1SlideUp();
				}
}
else
{
 LeanTween.cancel(touch);
touch.transform.position = numbers[6].transform.position;

}
break;

case 7:
if (Physics.Linecast(points[3].transform.position,numbers[7].transform.position,out hit))
{
			 touch.transform.position = numbers[7].transform.position;
                
				
				 if(rkeyboard2.transform.localPosition.y>0)
				{
				
					Right2SlideDown();
					
				}


}
else
{
 LeanTween.cancel(touch);
touch.transform.position = numbers[7].transform.position;

}
break;




case 8:



 LeanTween.cancel(touch);
touch.transform.position = numbers[8].transform.position;






break;


case 9:

if (Physics.Linecast(points[3].transform.position,numbers[9].transform.position,out hit))
{
				
			 touch.transform.position = numbers[9].transform.position;
				

				
				// Step 9 loops a downward move that starts from the number itself rather than from
				// a panel.
				LeanTween.moveLocalY(touch, touch.transform.localPosition.y - 1f, 1f).setLoopClamp();



}
else
{
 LeanTween.cancel(touch);
touch.transform.position = numbers[9].transform.position;

}
break;





}



	}
}
