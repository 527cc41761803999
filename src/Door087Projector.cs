/*
 * When the door state is 0 and the active item is named "PlenkaItem", this consumes the item,
 * shows the projector, and fades both lights to 0.8 alpha over one second. After that it flickers
 * them forever through WorkProjector and Repeat, driven by tween completion callbacks. It turns
 * off its collider and itself so the item is applied only once.
 */
using System;
using UnityEngine;

public class Door087Projector : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    public GameObject[] light;

    private void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void AddedPlenka()
    {
        if (gameManager.GetDoorState() == 0)
        {
            PickedItem item = gameManager.GetInventoryController().GetActiveItem();
            if (item != null && item.name.Equals("PlenkaItem"))
            {

                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);

                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                GetComponent<Renderer>().enabled = true;
                AudioSource.PlayClipAtPoint(gameManager.sndProjector, Camera.main.transform.position);

                LeanTween.alpha(light[0], 0.8f, 1f);
                // Only light[1]'s completion starts the loop. Both tweens have the same duration,
                // so they finish together.
                LeanTween.alpha(light[1], 0.8f, 1f).setOnComplete(() => WorkProjector());

                GetComponent<Collider>().enabled = false;
                enabled = false;
            }
        }
    }
    private void WorkProjector()
    {

        LeanTween.alpha(light[0], 1f, 0.1f);
        // Each cycle takes 0.2 s: alpha goes up to 1 for 0.1 s, then back to 0.95 for 0.1 s. The
        // next cycle is started from the last callback.
        LeanTween.alpha(light[1], 1f, 0.1f).setOnComplete(() =>
        {
            LeanTween.alpha(light[0], 0.95f, 0.1f);
            LeanTween.alpha(light[1], 0.95f, 0.1f).setOnComplete(() => Repeat());
        });
    }

    /// <summary>
    /// This is called from a tween callback on a later frame, so the loop does not nest calls.
    /// </summary>
    private void Repeat()
    {
        WorkProjector();
    }
}
