/*
 * Animates the map into view and back out, then opens room 64's door once the map is hidden.
 */
using UnityEngine;

public class Door063Map : MonoBehaviour
{
    public GameObject mapItem;

    public RoomController controller;

    private GameManager gameManager;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void ShowMap()
    {
        controller.tutorialAnimator.SetInteger("State", 0);
        gameObject.SetActive(true);
        AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
        LeanTween.moveLocal(gameObject, new Vector3(0, 0, -3), 0.5f);
        // The collider is enabled only after the 0.5-second move and scale finish, so the map
        // cannot be clicked mid-animation.
        LeanTween.scale(gameObject, new Vector3(1f, 1f, 1f), 0.5f).setOnComplete(() =>
        {
            GetComponent<Collider>().enabled = true;
            controller.tutorialAnimator.SetInteger("State", 7);
        });
    }

    public void HideMap()
    {
        controller.tutorialAnimator.SetInteger("State", 0);
        LeanTween.moveLocal(gameObject, new Vector3(1.26f, -0.23f, -3), 0.5f);
        AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
        // The map shrinks to zero while moving back. The door opens only when this scale tween
        // completes, whereas mapItem is hidden at once.
        LeanTween.scale(gameObject, Vector3.zero, 0.5f).setOnComplete(() =>
        {
            gameObject.SetActive(false);
            OpenThisDoor();
        });
        mapItem.SetActive(false);
    }

    void OpenThisDoor()
    {
        controller.OpenDoor();

        // A stored room below 64 is raised to 64; a higher value is left unchanged.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 64)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 64);
        }
        PlayerPrefs.SetInt("Room064State", 1);
        PlayerPrefs.Save();

        this.enabled = false;
    }
}
