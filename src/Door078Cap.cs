/*
 * Handles a cap over the pipe puzzle and the door it opens. The first ShowField call opens the
 * cap, and the second slides the pipe field into view and starts its hint. When the field reports
 * a solved grid, HideField slides the field back, changes the cap sprite and opens the door,
 * saving progress.
 */
using UnityEngine;

public class Door078Cap : MonoBehaviour {
    public GameObject field;
    public GameObject switchLevelRegion;
    bool isShow;
    bool isOpen;
    GameManager gameManager;
    public RoomController controller;

    // Start is called before the first frame update
    void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void ShowField() {
        if (!isOpen) {
            isOpen = true;
            gameObject.GetComponent<tk2dSprite>().SetSprite("cap");
            AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
        } else if (!isShow) {
            AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
            GetComponent<Collider>().enabled = false;
            // The hint is hidden during the 1 s slide and is shown with its first step only after
            // the field is in place.
            LeanTween.moveLocalY(field, 0, 1f).setOnComplete(() => {
                isShow = true;
                field.GetComponent<FieldController>().tutorialController.touch.SetActive(true);
                field.GetComponent<FieldController>().tutorialController.Tutorial();
            });
            field.GetComponent<FieldController>().tutorialController.touch.SetActive(false);
        }
    }

    public void HideField() {
        // Ignored until the field has fully slid in.
        if (isShow) {
            AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
            LeanTween.moveLocalY(field, 6.1f, 1f).setOnComplete(() => {
                gameObject.GetComponent<tk2dSprite>().SetSprite("cap1");
                OpenThisDoor();
            });
        }
    }

    public void OpenThisDoor() {
            switchLevelRegion.transform.localPosition = Vector3.zero;
            controller.OpenDoor();
        // Raises the stored room id to 79 unless it is already higher.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 79) {
            PlayerPrefs.SetInt("LastOpenedRoomID", 79);
        }
        PlayerPrefs.SetInt("Room079State", 1);
        PlayerPrefs.Save();
        enabled = false;
    }

}
