/*
 * Runs rooms 67 to 71. Rooms 67 and 69 lay out rows of draggable pieces in a parent and check that
 * a piece dropped in the wrong place does not count. Room 70 chains a bush, a stick, a stone and a
 * rope. Room 71 places gears with Place and cranks a handle with Turn, which moves the mouse along
 * a circle. Each test first checks that a wrong or early action leaves the door shut, then
 * completes the sequence and asserts the next room opened.
 */
using System;
using UnityEngine;
using Xunit;

public class Rooms67To71Tests
{
	static Vector2 V(float x, float y) { return new Vector2(x, y); }

	[Fact]
	public void Room67OpensWhenTheFiveItemsGoIntoTheBag()
	{
		var room = Scene.Start(67);
		var bag = Scene.Add<Door067ItemController>("Bag");
		bag.controller = room;
		bag.switchLevelRegion = Scene.Object("Switch");
		var doors = Scene.Add<Door067OpenDoors>("Doors");
		doors.controller = room;
		doors.bag = bag.gameObject;
		doors.bagItem = Scene.Object("BagItem");
		var cover = Scene.Control<Door067SlideCover>("Cover", bag.gameObject);
		cover.controller = room;
		cover.bag = bag.gameObject;
		cover.transform.localPosition = new Vector3(-2, 0, 0);
		// Five item slots; item i sits at x = i - 2 on y = 2, so the items run from -2 to 2.
		bag.item = new GameObject[5];
		var items = new Door067TakeItem[5];
		for (int i = 0; i < 5; i++)
		{
			items[i] = Scene.Control<Door067TakeItem>("Item" + i, bag.gameObject);
			items[i].controller = room;
			items[i].bag = bag;
			items[i].transform.localPosition = new Vector3(i - 2, 2, 0);
			bag.item[i] = items[i].gameObject;
		}
		// The bag starts hidden; opening the doors and showing the bag brings it back.
		bag.gameObject.SetActive(false);
		Scene.Frame();
		doors.OpenDoors();
		doors.ShowBag();
		Scene.Frame();
		// The cover slides left from x = -2 to -3 and is gone a second later.
		Scene.Drag(cover.uiItem, V(-2, 0), V(-3, 0));
		Scene.Run(1);
		Assert.False(cover.gameObject.activeSelf);
		// dropped short of the bag: the item goes back
		Scene.Drag(items[0].uiItem, V(-2, 2), V(-1, 1));
		Assert.Equal(new Vector3(-2, 2, 0), items[0].transform.localPosition);
		Scene.AssertShut();
		// Each item is dropped on the bag at the origin; after the fifth, room 68 opens.
		for (int i = 0; i < 5; i++) Scene.Drag(items[i].uiItem, V(i - 2, 2), V(0, 0));
		Scene.AssertOpened(68);
	}

	[Fact]
	public void Room68OpensWhenTheKnifeOpensTheCan()
	{
		var room = Scene.Start(68);
		var can = Scene.Add<Door068Can>("Can");
		can.controller = room;
		can.GetComponent<Renderer>().enabled = false;
		can.smoke = Scene.Object("Smoke");
		can.bear = Scene.Object("Bear");
		can.switchLevelRegion = Scene.Object("Switch");
		var knife = Scene.Item("Knife");
		can.knife = knife.gameObject;
		knife.gameObject.SetActive(false);
		// A stone on the can does nothing; the can item shows the can, and only then does the
		// knife open it.
		Scene.Use("Stone");
		can.ClickCan();
		Assert.False(knife.gameObject.activeSelf);
		Scene.Use("CanItem");
		can.ClickCan();
		Assert.True(can.GetComponent<Renderer>().enabled);
		Scene.Frame();
		Scene.Use(knife);
		can.ClickCan();
		Scene.AssertOpened(69);
	}

	[Fact]
	public void Room69OpensWhenTheBridgeRaisesThePuzzleAndItIsFilled()
	{
		var room = Scene.Start(69);
		var puzzle = Scene.Add<Door069CheckPuzzles>("Puzzle");
		puzzle.controller = room;
		puzzle.switchLevelRegion = Scene.Object("Switch");
		// The puzzle starts six units down; after the bridge is built and 1.5 s pass it is
		// expected at y = 0.25.
		puzzle.transform.localPosition = new Vector3(0, -6, 0);
		var bridge = Scene.Add<Door069Bridge>("Bridge");
		bridge.controller = room;
		bridge.puzzle = puzzle.gameObject;
		puzzle.puzzles = new GameObject[5];
		var pieces = new Door069MoveItem[5];
		for (int i = 0; i < 5; i++)
		{
			// Place i sits at (i - 2, 1) and piece i at (i - 2, -2) inside the puzzle, so the
			// drags below add these offsets to the puzzle's world position p.
			var place = puzzle.puzzles[i] = Scene.Object("Place" + i, puzzle.gameObject);
			place.transform.localPosition = new Vector3(i - 2, 1, 0);
			place.GetComponent<Renderer>().enabled = false;
			pieces[i] = Scene.Control<Door069MoveItem>("Piece" + i, puzzle.gameObject);
			pieces[i].controller = room;
			pieces[i].checkController = puzzle;
			pieces[i].puzzleItem = place;
			pieces[i].transform.localPosition = new Vector3(i - 2, -2, 0);
		}
		// A stone does not build the bridge; five boards, one click each, do.
		Scene.Use("Stone");
		bridge.ClickBridge();
		for (int i = 0; i < 5; i++)
		{
			Scene.Use("Board");
			bridge.ClickBridge();
		}
		Scene.Run(1.5f);
		Vector2 p = puzzle.transform.position;
		Assert.Equal(0.25f, p.y, 3);
		// piece 0 dropped on the place of piece 1: it stays there
		Scene.Drag(pieces[0].uiItem, p + V(-2, -2), p + V(-1, 1));
		Assert.True(pieces[0].gameObject.activeSelf);
		Scene.AssertShut();
		Scene.Drag(pieces[0].uiItem, p + V(-1, 1), p + V(-2, 1));
		for (int i = 1; i < 5; i++) Scene.Drag(pieces[i].uiItem, p + V(i - 2, -2), p + V(i - 2, 1));
		Scene.AssertOpened(70);
	}

	[Fact]
	public void Room70OpensWhenTheStoneDrivesTheStickAndTheRopeIsCut()
	{
		var room = Scene.Start(70);
		var stickItem = Scene.Item("StickItem");
		var stone = Scene.Item("Stone");
		stickItem.GetComponent<Collider>().enabled = false;
		stone.GetComponent<Collider>().enabled = false;
		var bush = Scene.Control<Door070Bush>("Bush");
		bush.controller = room;
		bush.stickItem = stickItem.gameObject;
		bush.transform.position = new Vector3(2, 0, 0);
		var stick = Scene.Add<Door070Stick>("Stick");
		stick.controller = room;
		stick.stone = stone.gameObject;
		stick.GetComponent<Renderer>().enabled = false;
		var rope = Scene.Add<Door070Rope>("Rope");
		rope.controller = room;
		rope.stick = stick.gameObject;
		rope.switchLevelRegion = Scene.Object("Switch");
		Scene.Frame();
		// Cutting the rope before the stick and stone are set leaves it hanging.
		rope.Rope();
		Scene.Run(1);
		Assert.True(rope.gameObject.activeSelf);
		Scene.AssertShut();
		// Dragging the bush from x = 2 to -0.5 uncovers the stick item.
		Scene.Drag(bush.uiItem, V(2, 0), V(-0.5f, 0));
		Scene.Run(1);
		Assert.True(stickItem.GetComponent<Collider>().enabled);
		Scene.Use(stickItem);
		stick.AddedStick();
		Assert.True(stone.GetComponent<Collider>().enabled);
		Scene.Use(stone);
		stick.AddedStick();
		Scene.Run(0.5f);
		rope.Rope();
		Scene.AssertOpened(71);
	}

	/// <summary>
	/// Selects the gear, waits 0.4 s, puts it in the slot, then waits 0.2 s.
	/// </summary>
	static void Place(Door071Items slot, GameObject gear)
	{
		Scene.Use(gear.GetComponent<PickedItem>());
		Scene.Run(0.4f);
		slot.AddedGear();
		Scene.Run(0.2f);
	}

	/// <summary>
	/// Presses the crank and steps the mouse round a unit circle about the handler, 0.1 radian a
	/// frame for 60 frames. The last step is at 5.9 radians, just short of a full turn, before the
	/// release.
	/// </summary>
	static void Turn(Door071Handler handler)
	{
		handler.OnDown();
		for (int i = 0; i < 60; i++)
		{
			Input.mousePosition = Scene.Screen((Vector2)handler.transform.position + V(MathF.Cos(i / 10f), MathF.Sin(i / 10f)));
			Scene.Frame();
		}
		handler.OnRelease();
	}

	[Fact]
	public void Room71OpensWhenTheHandleTurnsTheFourGears()
	{
		var room = Scene.Start(71);
		var handler = Scene.Add<Door071Handler>("Handler");
		handler.transform.position = new Vector3(3, -2, 0);
		handler.controller = room;
		handler.orange = Scene.Object("Orange");
		handler.stair = Scene.Object("Stair");
		handler.switchLevelRegion = Scene.Object("Switch");
		handler.cells = new InventoryCell[3];
		handler.gears = new GameObject[4];
		var names = new[] { "Blue", "Yellow", "Green", "Red" };
		var places = new Door071ItemGear[4];
		var slots = new Door071Items[4];
		var items = Scene.Object("Items");
		for (int i = 0; i < 4; i++)
		{
			var gear = Scene.Item(names[i] + "Gear");
			gear.transform.position = new Vector3(i - 2, 3, 0);
			handler.gears[i] = gear.gameObject;
			places[i] = Scene.Add<Door071ItemGear>(names[i]);
			places[i].transform.position = new Vector3(i - 2, 0, 0);
			places[i].gear = gear.gameObject;
			slots[i] = places[i].gameObject.AddComponent<Door071Items>();
			slots[i].controller = room;
			slots[i].handlerController = handler;
			slots[i].items = items;
		}
		handler.blue = places[0];
		handler.yellow = places[1];
		handler.green = places[2];
		handler.red = places[3];
		Scene.Run(1.5f);
		Turn(handler);
		// Cranking before any gear is placed leaves the stair at y = 0.
		Assert.Equal(0, handler.stair.transform.localPosition.y);
		// the yellow gear on the blue place
		Place(slots[0], handler.gears[1]);
		// The wrong gear sets state 6 and marks the blue place as not right.
		Assert.Equal(6, Scene.State);
		Assert.False(places[0].isRight);
		for (int i = 0; i < 4; i++) Place(slots[i], handler.gears[i]);
		// With each gear in its own place the state is 1, and a second turn opens room 72.
		Assert.Equal(1, Scene.State);
		Turn(handler);
		Scene.AssertOpened(72);
	}
}
