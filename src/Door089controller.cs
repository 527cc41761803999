/*
 * Holds the isUsed flag that Door089Lever sets and clears and collects the values levers and reset
 * send in. It drives the tutorial animator to the next expected digit and turns its own collider
 * on only when both wheels are near 0°. PressButton locks the levers, opens the door and saves
 * progress for room 90.
 */
using System;
using UnityEngine;

public class Door089controller : MonoBehaviour
{
    public GameObject[] wheels;
    public GameObject[] levers;
    private GameManager gameManager;
    public RoomController controller;
    public string validValue;
    private string currentValue;
    [HideInInspector]
    public bool isUsed;

    private void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        currentValue = string.Empty;
    }

    public void CheckWheels()
    {
        // Euler z is read in 0–360, so only angles from 0 up to below 5 qualify. A wheel at 3
        // passes; one at 358 does not.
        if (wheels[0].transform.eulerAngles.z < 5 && wheels[1].transform.eulerAngles.z < 5) GetComponent<Collider>().enabled = true;
        else GetComponent<Collider>().enabled = false;
    }

    public void PressButton()
    {
        foreach (GameObject lever in levers)
        {
            // Turning off every lever collider stops further lever input once the door is open.
            lever.GetComponent<Collider>().enabled = false;
        }

        controller.OpenDoor();
        controller.tutorialAnimator.SetInteger("State", 0);

        // The stored room only ever rises; a saved value of 90 or higher is left as it is.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 90)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 90);
        }

        PlayerPrefs.SetInt("Room090State", 1);
        PlayerPrefs.Save();

        enabled = false;
    }

    /// <summary>
    /// This appends the value and compares the result with validValue. A sequence that is too long
    /// or a wrong prefix clears it and sets State 4. A full match sets State 5 and returns.
    /// Otherwise State becomes the next expected digit. For example, with validValue "312" and
    /// input "3", State becomes 1. After a reset branch, the last line still runs with an empty
    /// sequence, so State is immediately replaced by validValue's first digit.
    /// </summary>
    public void PutValue(string value)
    {
        currentValue += value;

        // The length test comes first so the Substring below never asks for more characters than
        // validValue has.
        if (currentValue.Length > validValue.Length)
        {
            currentValue = string.Empty;
            controller.tutorialAnimator.SetInteger("State", 4);
        }
        else if (!validValue.Substring(0, currentValue.Length).Equals(currentValue))
        {
            currentValue = string.Empty;
            controller.tutorialAnimator.SetInteger("State", 4);
        }
        else if(validValue.Equals(currentValue))
        {
            controller.tutorialAnimator.SetInteger("State", 5);
            return;
        }
        // int.Parse needs validValue to contain only digits.
        controller.tutorialAnimator.SetInteger("State", int.Parse(validValue.Substring(currentValue.Length, 1)));

    }
}
