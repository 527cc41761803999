/*
 * Turns a press-and-release swipe on an item into a one-cell move request. OnDown registers the
 * item's cell with the controller and stores the pointer's world position. OnRelease measures the
 * swipe, and MoveItem maps its angle to a direction. Swipes of 0.2 world units or less are
 * ignored.
 */
using UnityEngine;

public class Door092Item : MonoBehaviour {

    public Door092CellController cellController;
    Vector2 prePos;
    public Vector2 startPos;
    GameManager gameManager;

	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        startPos = transform.localPosition;
    }

    public void RestartPosition()
    {
        transform.localPosition = startPos;
    }

    public void OnDown()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndBeep,Camera.main.transform.position);
        cellController.GetCellByMatrixCoords(this);
        prePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    public void OnRelease()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndBeep, Camera.main.transform.position);
        Vector2 releasePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        if (Vector2.Distance(prePos, releasePos) > 0.2f)
        {
            float angle = Vector2.Angle(releasePos - prePos, Vector2.right);

            // Vector2.Angle gives 0 to 180 with no side. The cross product's sign picks out
            // downward swipes, so a straight-down swipe at 90 becomes 270.
            if (Vector3.Cross(releasePos - prePos, Vector2.right).z > 0)
            {
                angle = 360 - angle;

            }
            MoveItem(angle);
        }
    }

    void MoveItem(float angle)
    {
        // 45 to 135 is an upward swipe and goes one row lower in index. 135 to 225 is left, and
        // 225 to 315 is down. Below 45 or from 315 on is a move right.
        if (angle < 135 && angle >= 45)
        {
            cellController.CheckCell(0, -1);
        }
        else if (angle < 225 && angle >= 135)
        {
            cellController.CheckCell(-1, 0);
        }
        else if (angle < 315 && angle >= 225)
        {
            cellController.CheckCell(0, 1);
        }
        else
        {
            cellController.CheckCell(1, 0);
        }
    }
}
