/*
 * Snaps every wheel to 45°, rechecks the wheels, and sends its value to the controller's sequence.
 */
using UnityEngine;

public class Door089Reset : MonoBehaviour
{
    public GameObject[] wheels;
    public string value;
    public Door089controller wheelController;
    private GameManager gameManager;

    private void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void Reset()
    {

        AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Camera.main.transform.position);

        foreach (GameObject wheel in wheels)
        {
            // 45 is not below the controller's 5° limit, so after a reset CheckWheels turns the
            // controller's collider off.
            wheel.transform.eulerAngles = new Vector3(0f, 0f, 45f);
        }
        // CheckWheels has to run after the snap so the collider reflects the new angles.
        wheelController.CheckWheels();
        Click();
    }

    void Click()
    {
        wheelController.PutValue(value);
    }
}
