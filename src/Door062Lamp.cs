/*
 * Handles knife clicks on the lamp in two steps, and only while the switcher is off. The first
 * click hides the lamp if it is visible and its light is off. A second click, with the lamp now
 * hidden, uses up the knife and shows the cut wire sprite. It then hands control to the
 * Door062Cabel on the same object by enabling it and disabling this component.
 */
using UnityEngine;

public class Door062Lamp : MonoBehaviour {

    public RoomController controller;

    private GameManager gameManager;

    public Door062Switcher switcher;

    public GameObject cabel;

    public GameObject wire1;

    public GameObject light;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}	

    public void ClickLamp()
    {
        if (gameManager.GetDoorState() == 0)
        {
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
            if (activeItem != null)
            {
                // All four tests must hold. If only the light or renderer test fails while the
                // switcher is still off, the click falls through to the next branch.
                if (activeItem.name.Equals("Knife") && !light.activeSelf && !switcher.isActive && gameObject.GetComponent<Renderer>().enabled)
                {
                    activeItem.Deselect();
                    controller.tutorialAnimator.SetInteger("State", 4);
                    AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
                    gameObject.GetComponent<Renderer>().enabled = false;
                }
                else if (activeItem.name.Equals("Knife") && !switcher.isActive)
                {
                    // The knife is removed from its inventory cell here, unlike the first step,
                    // which only deselects it.
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    gameObject.GetComponent<tk2dSprite>().SetSprite("provod_1");
                    controller.tutorialAnimator.SetInteger("State", 6);
                    AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
                    gameObject.GetComponent<Renderer>().enabled = true;
                    cabel.GetComponent<Collider>().enabled = true;
                    gameObject.GetComponent<Door062Cabel>().enabled = true;
                    this.enabled = false;
                }
                else
                {
                    // Any other item, or the knife while the switcher is active, plays sndDz
                    // instead.
                    AudioSource.PlayClipAtPoint(gameManager.sndDz, Camera.main.transform.position);
                }
            }            
        }
    }
}
