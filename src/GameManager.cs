/*
 * Holds state shared by a room's scripts: the active room number, the inventory and sounds, and
 * the door state that RoomController advances and GoToNextRoom resets.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public static GameManager Instance;
	public int activeRoomId;
	public InventoryController inventoryController;
	public AudioClip sndBeep, sndBeep2, sndBlow, sndClick, sndClick2, sndDz, sndGlass, sndGun, sndHelicopter, sndMagic,
		sndMatches, sndMenHmm, sndProjector, sndPushToInventory, sndRoar, sndSnake, sndTick, sndTouch, sndTouch2;
	//0 - дверь закрыта, 1 - открывается, 2 - открыта
	private int doorState;

	void Awake () {
		Instance = this;
	}

	public int GetDoorState(){
		return doorState;
	}

	public void CallOnDoorOpening(){
		doorState = 1;
	}

	public void CallOnDoorOpened(){
		doorState = 2;
	}

	/// <summary>
	/// Resetting to closed lets the next room's OpenDoor pass its guard, and a fade still running
	/// then skips setting open.
	/// </summary>
	public void GoToNextRoom(){
		activeRoomId++;
		doorState = 0;
	}

	public int GetActiveRoomId(){
		return activeRoomId;
	}

	public InventoryController GetInventoryController(){
		return inventoryController;
	}
}
