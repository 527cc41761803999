/*
 * Pulling the lever disables it, flips its sprite, turns the indicator green and resets the
 * tutorial state to 0. One second later, through Invoke, it opens the door, raises
 * LastOpenedRoomID to at least 92, marks Room092State, saves, and disables this component.
 */
using UnityEngine;

public class Door091Lever : MonoBehaviour {

    public GameObject indicator;
    GameManager gameManager;
    public RoomController controller;

    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
     
    }

    public void SetOnLever()
    {
        gameObject.GetComponent<Collider>().enabled = false;
        gameObject.GetComponent<tk2dSprite>().FlipY = true;
        indicator.GetComponent<tk2dSprite>().SetSprite("green");
        AudioSource.PlayClipAtPoint(gameManager.sndClick2, Camera.main.transform.position);
        controller.tutorialAnimator.SetInteger("State", 0);
        //SAVE GAME!!!SAVE GAME!!!
        Invoke("OpenThisDoor", 1f);
    }

    void OpenThisDoor()
    {
        controller.OpenDoor();
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 92)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 92);
        }
        PlayerPrefs.SetInt("Room092State", 1);
        PlayerPrefs.Save();
        enabled = false;
    }
}
