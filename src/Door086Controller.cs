/*
 * Checks whether each of three disks holds its four matching symbols. When all three do, it hides
 * the symbols, plays a sound, slides the disks apart and opens the door. Check sets all three
 * flags fresh on every call, so a disk that loses a symbol fails again. The door opens only after
 * the third disk's one-second tween finishes.
 */
using UnityEngine;

public class Door086Controller : MonoBehaviour {
	
	public Door086RotateDisk[] diskController;

private bool ground;
private bool water;
private bool wind;
	public RoomController controller;
	
	public GameObject[] symbols;
	
	
	private GameManager gameManager;
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	


 public void  Check () 
{




	// Transform.Find with a plain name looks only at direct children, so a symbol counts only when
	// it is parented straight under the disk.
	if(diskController[0].transform.Find("Home")!=null)
	{
		if(diskController[0].transform.Find("Mauntain")!=null)
		{
			if(diskController[0].transform.Find("Tree")!=null)
			{
				if(diskController[0].transform.Find("Kaylo")!=null)
				{
					ground = true;
				}
				else
				{
					ground = false;
				}
			}
			else
				{
					ground = false;
				}
		}
		else
				{
					ground = false;
				}
	}
	else
				{
					ground = false;
				}
		
		





	if(diskController[1].transform.Find("Anchor")!=null)
	{
		if(diskController[1].transform.Find("Ship")!=null)
		{
			if(diskController[1].transform.Find("Fish")!=null)
			{
				if(diskController[1].transform.Find("Drop")!=null)
				{
					water = true;
				}
				else
				{
					water = false;
				}
			}
			else
				{
					water = false;
				}
		}
		else
				{
					water = false;
				}
	}
	else
				{
					water = false;
				}
		




	if(diskController[2].transform.Find("Meteor")!=null)
	{
		if(diskController[2].transform.Find("Cloud")!=null)
		{
			if(diskController[2].transform.Find("Star")!=null)
			{
				if(diskController[2].transform.Find("Moon")!=null)
				{
					wind = true;
				}
				else
				{
					wind = false;
				}
			}
			else
				{
					wind = false;
				}
		}
		else
				{
					wind = false;
				}
	}
	else
				{
					wind = false;
				}
		
 
 if(ground && water && wind){
 
 
 foreach(GameObject symbol in symbols)
{
 symbol.SetActive(false);
}


		AudioSource.PlayClipAtPoint( gameManager.sndMagic ,Camera.main.transform.position );




// The disks move apart to local (-5, 5), (0, -5) and (5, 5), each over one second.
diskController[0].gameObject.LeanMoveLocal(new Vector2(-5f,5f), 1f);
diskController[1].gameObject.LeanMoveLocal(new Vector2(0f,-5f), 1f);
diskController[2].gameObject.LeanMoveLocal(new Vector2(5f,5f), 1f).setOnComplete(()=> OpenThisDoor());








 }
}


void OpenThisDoor()
{
controller.OpenDoor();

	// The stored room id only ever rises. Room087State is set to 1, and both values are saved
	// together.
	if(PlayerPrefs.GetInt("LastOpenedRoomID",1) < 87)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID",87);
		}

		PlayerPrefs.SetInt("Room087State",1);
		 PlayerPrefs.Save();


}


}
