// Plays room 12 as Unity would: builds its objects, wires the fields as its scene does, then taps and runs frames.
using System;
using UnityEngine;

Host.NewScene();
// Tag first: the knife's Awake, run when its component is added, finds the manager by this tag.
GameObject managerObject = new GameObject("GameManager") { tag = "GameManager" };
GameManager gameManager = managerObject.AddComponent<GameManager>();
gameManager.activeRoomId = 12;
InventoryController inventory = gameManager.inventoryController = managerObject.AddComponent<InventoryController>();
inventory.cells = new InventoryCell[3];
for (int i = 0; i < 3; i++)
{
	inventory.cells[i] = new GameObject("Cell" + (i + 1)) { tag = "Cell" + (i + 1) }.AddComponent<InventoryCell>();
}

RoomController room = new GameObject("Room12").AddComponent<RoomController>();
room.tutorialAnimator = new GameObject("Tutorial").AddComponent<Animator>();
room.door = new GameObject("Door");
GameObject ropeObject = new GameObject("Rope");
ropeObject.AddComponent<Collider>();
ropeObject.AddComponent<tk2dSprite>();
Door012Rope rope = ropeObject.AddComponent<Door012Rope>();
rope.controller = room;
rope.cargo = new GameObject("Cargo");
PickedItem knife = new GameObject("Knife").AddComponent<PickedItem>();
knife.controller = room;
// RoomController fetches the GameManager only in Start, which Unity runs before a component's
// first update, so a frame runs before any tap.
Host.Frame();

void Show(string step)
{
	PickedItem active = inventory.GetActiveItem();
	Console.WriteLine($"{step,-40} door state {gameManager.GetDoorState()}, active item {(active != null ? active.name : "none")}");
}

Show("Room 12: the rope holds the cargo.");
rope.Cut();
Show("Tap the rope with nothing selected:");
// The knife is in state 0 and enabled, so it goes into Cell1, the first empty cell, reaching state
// 2 without becoming the active item.
knife.Click();
// Half a second outlasts the 0.3-second move and scale into the cell.
Host.Run(0.5f);
Show("Take the knife:");
knife.Click();
Show("Select it in the inventory:");
rope.Cut();
Show("Cut the rope:");
Host.Run(3);
Show("After the tweens:");
// GetInt returns its default, 1 and 0 here, for keys never saved.
Console.WriteLine($"Saved LastOpenedRoomID {PlayerPrefs.GetInt("LastOpenedRoomID", 1)}, Room013State {PlayerPrefs.GetInt("Room013State")}");
