/*
 * A lever that, when no wheel tween is running, flips its sprite and turns the first two wheels by
 * the matching entries of angels. It appends its value to the controller's sequence straight away.
 * The controller's shared isUsed flag blocks every lever until the wheel tween completes, and
 * OnRelease flips the sprite back.
 */
using UnityEngine;

public class Door089Lever : MonoBehaviour
{
    public GameObject[] wheels;
    /// <summary>
    /// This needs at least two entries; each one is added to the matching wheel's current z angle.
    /// </summary>
    public int[] angels;
    private GameManager gameManager;
    public RoomController controller;
    public Door089controller wheelController;
    public string value;

    private void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void OnDown()
    {
        if (!wheelController.isUsed)
        {
            wheelController.isUsed = true;
            gameObject.GetComponent<tk2dSprite>().FlipY = true;

            AudioSource.PlayClipAtPoint(gameManager.sndClick2, Camera.main.transform.position);

            // Both wheel tweens register a callback, so isUsed is cleared and CheckWheels runs
            // twice, once per wheel.
            for (int i = 0; i < 2; i++)
            {
                LeanTween.rotateZ(wheels[i], wheels[i].transform.eulerAngles.z + angels[i], .5f).setOnComplete(() =>
                {
                    wheelController.isUsed = false;
                    wheelController.CheckWheels();
                });
            }
            // The value is recorded at the press, not when the wheels stop.
            Click();
        }
    }

    public void OnRelease()
    {
        gameObject.GetComponent<tk2dSprite>().FlipY = false;
    }

    void Click()
    {
        wheelController.PutValue(value);
    }
}
