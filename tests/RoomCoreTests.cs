/*
 * Exercises the room 12 rope puzzle and the handover to the next room through the shared Scene
 * helpers. Each test builds its room by hand, advances frames or seconds, and asserts on inventory
 * cells, the active item, item state and door state. The first test takes the knife into the
 * inventory and selects it, deselects it and selects it again before the cut succeeds. The second
 * test follows the door state from 0 through 1 and 2, then back to 0 in room 13.
 */
using UnityEngine;
using Xunit;

public class RoomCoreTests
{
	/// <summary>
	/// Both tests call this first. It starts room 12 and fills in the rope's controller and cargo
	/// by hand.
	/// </summary>
	static Door012Rope Rope()
	{
		Scene.Start(12);
		Door012Rope rope = Scene.Add<Door012Rope>("Rope");
		rope.controller = Scene.Room;
		rope.cargo = Scene.Object("Cargo");
		return rope;
	}

	[Fact]
	public void InventoryTakesSelectsAndUsesTheKnifeOnTheRope()
	{
		Door012Rope rope = Rope();
		PickedItem stone = Scene.Item("Stone");
		PickedItem knife = Scene.Item("Knife", false);
		Scene.Frame();
		InventoryController inventory = Scene.Manager.GetInventoryController();
		knife.Click();
		Assert.True(inventory.cells[0].IsCellEmpty());
		Scene.Use(stone);
		// The rope ignores the stone, which remains the active item.
		rope.Cut();
		Assert.Same(stone, inventory.GetActiveItem());
		knife.enabled = true;
		knife.Click();
		Scene.Run(1);
		Assert.Same(knife, inventory.cells[1].item);
		Assert.Equal(0.5f, knife.transform.localScale.y);
		knife.Click();
		Assert.Same(knife, inventory.GetActiveItem());
		Assert.Equal(2, stone.currentState);
		knife.stateOnDeselect = 2;
		knife.Click();
		Assert.Null(inventory.GetActiveItem());
		Assert.Equal(2, Scene.State);  // the tap that deselects shows the item's hint
		// With nothing selected the cut does nothing.
		rope.Cut();
		Scene.AssertClosed();
		knife.Click();
		rope.Cut();
		Assert.False(knife.gameObject.activeSelf);
		Assert.True(inventory.cells[1].IsCellEmpty());
		Scene.AssertOpened(13);
	}

	[Fact]
	public void DoorOpensThenTheNextRoomStartsWithItsDoorClosed()
	{
		Door012Rope rope = Rope();
		Scene.Frame();
		// Opening the door only takes the state to 1. The state reaches 2 after the knife cut and
		// two more seconds.
		Scene.Room.OpenDoor();
		Assert.Equal(1, Scene.Manager.GetDoorState());
		Scene.Use("Knife");
		rope.Cut();
		Assert.NotNull(Scene.Manager.GetInventoryController().GetActiveItem());
		Scene.Run(2);
		Assert.Equal(2, Scene.Manager.GetDoorState());
		Scene.Manager.GoToNextRoom();
		Assert.Equal(13, Scene.Manager.GetActiveRoomId());
		Assert.Equal(0, Scene.Manager.GetDoorState());
	}
}
