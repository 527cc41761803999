/*
 * Turns the disk 90° over half a second and rotates its icons array one slot, so each entry tracks
 * the icon now in that position. The collider stays off until the tween completes, which is what
 * Door086RotateButton checks before moving icons.
 */
using UnityEngine;

public class Door086RotateDisk : MonoBehaviour
{
    public GameObject[] icons;
    private GameManager gameManager;
    public RoomController controller;

    private void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void RotateDisk()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);

        // Shifts the entries right by one: [A, B, C, D] becomes [D, A, B, C]. This needs at least
        // four entries.
        icons = new GameObject[4] {
            icons[3],
            icons[0],
            icons[1],
            icons[2]
        };
        GetComponent<Collider>().enabled = false;
        LeanTween.rotateZ(gameObject, transform.eulerAngles.z + 90f, .5f).setOnComplete(() => GetComponent<Collider>().enabled = true);
        foreach (GameObject icon in icons)
        {
            // Each icon's z rotation is tweened to 0 over the same half second as the disk turn.
            LeanTween.rotateZ(icon, 0f, .5f);
        }
    }
}
