/*
 * Runs a map puzzle and the door it unlocks. Only the first ShowMap call slides the puzzle into
 * view and starts the hint. The puzzle controller calls HideMap once every piece is placed, which
 * slides the puzzle away and turns this object into a pickable item. Using that item on the
 * console through Console consumes it and opens the door, saving progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class Door077Map : MonoBehaviour {
    GameManager gameManager;
    public RoomController controller;
    public GameObject puzzle;
    public GameObject switchLevelRegion;

    public bool isUsed;
    public Door077PuzzleController puzzleController;


    // Start is called before the first frame update
    void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void ShowMap() {
        if (!isUsed) {
            isUsed = true;
            GetComponent<Collider>().enabled = false;
            controller.tutorialAnimator.SetInteger("State", 0);
            LeanTween.moveLocalY(puzzle, -0.5f, 1f).setOnComplete(() => {
                puzzleController.Check();
            });
        }
    }

    public void HideMap() {
        LeanTween.moveLocalY(puzzle, 6, 1f).setOnComplete(() => {
            GetComponent<Collider>().enabled = true;
            gameObject.GetComponent<PickedItem>().Click();
        });
        // These two lines run at once; the collider comes back and Click fires only after the 1 s
        // slide ends.
        gameObject.GetComponent<PickedItem>().enabled = true;
        gameObject.GetComponent<tk2dSprite>().SetSprite("map2");
    }

    public void Console() {
        if (gameManager.GetDoorState() == 0) {
            PickedItem selectedItem = gameManager.GetInventoryController().GetActiveItem();
            if (selectedItem != null && selectedItem.name.Equals("MapItem")) {
                //close item
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

                AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Camera.main.transform.position);
                OpenThisDoor();
                enabled = false;
            }
        }
    }

    void OpenThisDoor() {
        switchLevelRegion.transform.localPosition = new Vector3(1.3f, 0, -2f);
        controller.OpenDoor();
        // Only raises the stored room id: a stored 80 stays 80, while the default 1 becomes 78.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 78) {
            PlayerPrefs.SetInt("LastOpenedRoomID", 78);
        }
        PlayerPrefs.SetInt("Room078State", 1);
        PlayerPrefs.Save();
        enabled = false;
    }
}
