/*
 * Drops the stick when the device is shaken while room 32 is active. Update measures the
 * acceleration each frame. The first strong reading tweens this object down, and when the tween
 * ends the object becomes pickable.
 */
using UnityEngine;

public class Door032ShakePhone : MonoBehaviour {

	private GameManager gameManager;

	public RoomController controller;

	private bool isUse;

	void Start()
	{
		gameManager= GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}

	void DropStick()
	{
		// isUse blocks a restart while the drop tween is still running and Update keeps firing.
		if(!isUse)
		{		
			controller.tutorialAnimator.SetInteger("State",0);
			isUse=true;
			LeanTween.moveLocalY(gameObject,-1.85f,0.5f).setOnComplete(()=>{
				AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
				gameObject.GetComponent<PickedItem>().enabled=true;
				controller.tutorialAnimator.SetInteger("State",2);
				this.enabled=false;
			});
		}
	}

	void Update()
	{
		if(gameManager.GetActiveRoomId()==32)
		{
			double AccelerometerIgnoreFrequence = 2;
			
			Vector3 currentAcceleration =  Input.acceleration;
			
			float x = currentAcceleration.x;
			float y = currentAcceleration.y;
			float z = currentAcceleration.z;
			
			// Input.acceleration is in units of g, so a device at rest reads about 1 and only a
			// shake reaches 2.
			float AccelerometerStrength = Mathf.Sqrt( x * x + y * y + z * z );
			if( AccelerometerStrength >=  AccelerometerIgnoreFrequence ) 
			{
				DropStick();
			}
		}
	}
}
