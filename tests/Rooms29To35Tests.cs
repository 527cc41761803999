/*
 * Plays rooms 29 to 35, one test per room, each ending with the next room opening. Items that
 * appear during play start hidden and are revealed by the puzzle. Each test first makes a wrong or
 * early move and asserts the door is still closed. The tests use drags, mouse circles, tilt
 * through Input.acceleration and repeated taps, and room 30 also checks that the next room starts
 * shut.
 */
using UnityEngine;
using Xunit;

public class Rooms29To35Tests
{
	/// <summary>
	/// Creates the item hidden so that a puzzle step can reveal it.
	/// </summary>
	static PickedItem HiddenItem(string name)
	{
		PickedItem item = Scene.Item(name);
		item.gameObject.SetActive(false);
		return item;
	}

	[Fact]
	public void Room29OpensWhenTheWallIsTappedWithTheSliderInTheMiddle()
	{
		Scene.Start(29);
		Door029Box box = Scene.Add<Door029Box>("Box");
		box.controller = Scene.Room;
		// The tool is hidden until the box is opened.
		box.tool = HiddenItem("Tool").gameObject;
		Door029Wall wall = Scene.Add<Door029Wall>("Wall");
		wall.controller = Scene.Room;
		wall.wall2 = Scene.Hidden("Wall2");
		wall.warning = Scene.Object("Warning");
		wall.slider = Scene.Add<Door029Slider>("Slider").gameObject;
		wall.slider.transform.localPosition = new Vector3(0, 0.1f, 0);
		Scene.Frame();
		box.OpenBox();
		Scene.Frame();
		Scene.Use(box.tool.GetComponent<PickedItem>());
		// The first tap with the tool shows the second wall layer.
		wall.OpenWall();
		Assert.True(wall.wall2.activeSelf);
		wall.OpenWall();
		wall.OpenWall();
		// Two more taps straight away still leave the door closed.
		Scene.AssertClosed();
		wall.OpenWall();
		Scene.Run(0.3f);
		// After one more tap, 0.3 s, and a fifth tap, room 30 opens.
		wall.OpenWall();
		Scene.AssertOpened(30);
	}

	[Fact]
	public void Room30OpensWhenTheHandlerIsTurnedUntilTheDoorsPart()
	{
		Scene.Start(30);
		Door030Box box = Scene.Control<Door030Box>("Box");
		box.controller = Scene.Room;
		box.transform.position = new Vector3(1.6f, -2.4f, -3);
		Door030Helmet helmet = Scene.Add<Door030Helmet>("Helmet");
		helmet.controller = Scene.Room;
		Door030Cap cap = Scene.Add<Door030Cap>("Cap");
		cap.controller = Scene.Room;
		helmet.cap = cap.gameObject;
		PickedItem handlerItem = Scene.Item("HandlerItem");
		handlerItem.GetComponent<tk2dSprite>().color.a = 0;
		cap.handlerItem = handlerItem.gameObject;
		Door030Handler handler = Scene.Add<Door030Handler>("Handler");
		handler.controller = Scene.Room;
		handler.GetComponent<Renderer>().enabled = false;
		Door030MoveHandler move = handler.gameObject.AddComponent<Door030MoveHandler>();
		move.controller = Scene.Room;
		move.enabled = false;
		move.leftDoor = Scene.Object("LeftDoor");
		move.rightDoor = Scene.Object("RightDoor");
		move.leftDoor.transform.localPosition = new Vector3(-3.3f, 0, 0);
		move.rightDoor.transform.localPosition = new Vector3(0.7f, 0, 11);
		foreach (GameObject door in new[] { move.leftDoor, move.rightDoor })
		{
			Door030Door d = door.AddComponent<Door030Door>();
			// Each door keeps its starting x as its border: -3.3 for the left door and 0.7 for the
			// right.
			d.border = door.transform.localPosition.x;
			d.handlerController = move;
		}
		Scene.Frame();
		Scene.Drag(box.uiItem, new Vector2(1.6f, -2.4f), new Vector2(1.3f, -2.4f));
		Scene.Run(1);
		Assert.Equal(2, Scene.State);
		helmet.TakeHelmet();
		Scene.Run(0.6f);
		cap.OpenCap();
		Scene.Run(0.7f);
		handler.AddedHandler();
		// Without the handler item selected, AddedHandler leaves the turning disabled.
		Assert.False(move.enabled);
		Scene.Use(handlerItem);
		handler.AddedHandler();
		Scene.Frame();
		move.OnDown();
		Turn(1);
		move.OnRelease();
		// One round followed by a release does not open the doors.
		Scene.AssertClosed();
		move.OnDown();
		Turn(3);
		Scene.AssertOpened(31);
		Scene.Manager.GoToNextRoom();
		Scene.Run(1);
		// One second after moving on, the next room is shut.
		Scene.AssertShut();
	}

	// circles the mouse anticlockwise round the handler, which turns it the opening way
	static void Turn(int rounds)
	{
		// Each step adds π/18, which is 10 degrees, on a unit circle around the origin. Thirty-six
		// steps make one full circle, so Turn(3) is 108 frames.
		for (int i = 0; i < 36 * rounds; i++)
		{
			double a = i * System.Math.PI / 18;
			Input.mousePosition = Scene.Screen(new Vector2((float)System.Math.Cos(a), (float)System.Math.Sin(a)));
			Scene.Frame();
		}
	}

	[Fact]
	public void Room31OpensWhenEveryLampIsPutOut()
	{
		Scene.Start(31);
		// The lamp controller sits on the room's own object.
		Door031Controller controller = Scene.Room.gameObject.AddComponent<Door031Controller>();
		controller.controller = Scene.Room;
		controller.portal = Scene.Object("Portal");
		controller.swithLevelRegion = Scene.Object("SwitchLevelRegion");
		controller.lamps = new GameObject[6];
		for (int i = 0; i < 6; i++) controller.lamps[i] = Scene.Object("Lamp" + i);
		Door031Button[] buttons = new Door031Button[6];
		for (int i = 0; i < 6; i++)
		{
			// a lamp's button switches it and its neighbours; lamps 3 and 5 start lit
			buttons[i] = controller.lamps[i].AddComponent<Door031Button>();
			buttons[i].controller = controller;
			// The range covers the lamp and its neighbours within bounds. Lamp 0 gets lamps 0 and
			// 1, lamp 2 gets 1 to 3, and lamp 5 gets 4 and 5.
			buttons[i].lamps = controller.lamps[System.Math.Max(0, i - 1)..System.Math.Min(6, i + 2)];
			controller.lamps[i].GetComponent<tk2dSprite>().spriteId = i == 3 || i == 5 ? 1 : 0;
		}
		Scene.Frame();
		buttons[2].ActivityLamp();
		Scene.AssertClosed();
		// Pressing lamp 2 twice switches the same three lamps back.
		buttons[2].ActivityLamp();
		// Trace from lamps 3 and 5 lit: 0 and 1 each flip lamps 0 and 1 twice, 1 and 3 flip lamp 2
		// twice, 3 flips lamp 3 once, 3 and 5 flip lamp 4 twice, and 5 flips lamp 5 once, so every
		// lamp ends off.
		foreach (int i in new[] { 0, 1, 3, 5 }) buttons[i].ActivityLamp();
		Scene.AssertOpened(32);
	}

	[Fact]
	public void Room32OpensWhenTheRopedStickBreaksTheThreeBoards()
	{
		Scene.Start(32);
		PickedItem stick = Scene.Item("StickItem", false);
		stick.gameObject.AddComponent<Door032ShakePhone>().controller = Scene.Room;
		PickedItem rope = Scene.Item("Rope");
		PickedItem full = HiddenItem("StickFullItem");
		Door032Rope stickMetal = Scene.Add<Door032Rope>("StickMetal");
		stickMetal.controller = Scene.Room;
		stickMetal.stickFullItem = full.gameObject;
		stickMetal.gameObject.SetActive(false);
		Door032Metal metal = Scene.Add<Door032Metal>("Metal");
		metal.controller = Scene.Room;
		metal.stickMetalItem = metal.rope = stickMetal.gameObject;
		Door032controller controller = Scene.Add<Door032controller>("Controller");
		controller.controller = Scene.Room;
		controller.board = new GameObject[3];
		Door032Board[] boards = new Door032Board[3];
		for (int i = 0; i < 3; i++)
		{
			boards[i] = Scene.Add<Door032Board>("Board" + i);
			boards[i].controller = Scene.Room;
			boards[i].doorController = controller;
			controller.board[i] = boards[i].gameObject;
		}
		Scene.Frame();
		Input.acceleration = new Vector3(0, 0, -1);
		Scene.Run(1);
		stick.Click();
		// With the phone lying flat for one second, a click leaves the stick at state 0.
		Assert.Equal(0, stick.currentState);
		// Tilting the phone for one second makes the stick usable on the metal.
		Input.acceleration = new Vector3(1.5f, 0.5f, -1.5f);
		Scene.Run(1);
		Scene.Use(stick);
		metal.AddedMetalStick();
		Scene.Frame();
		Scene.Use(rope);
		// Using the rope on a board does nothing. The rope has to go on the metal stick first.
		boards[0].DeleteBoard();
		Scene.AssertClosed();
		stickMetal.AddedRope();
		Scene.Frame();
		Scene.Use(full);
		// The full stick breaks all three boards and opens room 33.
		foreach (Door032Board board in boards) board.DeleteBoard();
		Scene.AssertOpened(33);
	}

	[Fact]
	public void Room33OpensWhenTheStairsGoIntoTheHatchUnderTheHay()
	{
		Scene.Start(33);
		Door033SlideHay hay = Scene.Control<Door033SlideHay>("Hay");
		hay.controller = Scene.Room;
		hay.transform.position = new Vector3(0, -2, -2);
		Door033SlideDoor hatch = Scene.Add<Door033SlideDoor>("Hatch");
		hatch.controller = Scene.Room;
		hatch.GetComponent<Collider>().enabled = false;
		hatch.stairs = Scene.Hidden("Stairs");
		hatch.swithLevelRegion = Scene.Object("SwitchLevelRegion");
		PickedItem stairsItem = Scene.Item("StairsItem");
		stairsItem.GetComponent<Collider>().enabled = false;
		hatch.stairsItem = stairsItem.gameObject;
		hay.door = hatch.gameObject;
		Scene.Frame();
		// Dragging the hay left and then back to x 0.6 does not yet enable the hatch.
		Scene.Drag(hay.uiItem, new Vector2(0, -2), new Vector2(-0.5f, -2), new Vector2(0.6f, -2));
		Assert.False(hatch.GetComponent<Collider>().enabled);
		// Moving on to x 1.7 and waiting 0.6 s enables the hatch collider.
		Scene.Drag(hay.uiItem, new Vector2(0.6f, -2), new Vector2(1.7f, -2));
		Scene.Run(0.6f);
		Assert.True(hatch.GetComponent<Collider>().enabled);
		hatch.OpenHatch();
		Scene.Run(0.6f);
		Assert.True(stairsItem.GetComponent<Collider>().enabled);
		// Opening the hatch makes the stairs item tappable, but tapping again without the stairs
		// leaves the door closed.
		hatch.OpenHatch();
		Scene.AssertClosed();
		Scene.Use(stairsItem);
		hatch.OpenHatch();
		Assert.True(hatch.stairs.activeSelf);
		Scene.AssertOpened(34);
	}

	[Fact]
	public void Room34OpensWhenTheOiledTorchLitAtTheLampFiresTheOil()
	{
		Scene.Start(34);
		Door034Oil oil = Scene.Add<Door034Oil>("Oil");
		oil.controller = Scene.Room;
		oil.room2 = Scene.Object("Room2");
		oil.swithLevelRegion = Scene.Object("SwitchLevelRegion");
		Door034Lamp lamp = Scene.Add<Door034Lamp>("Lamp");
		lamp.controller = Scene.Room;
		PickedItem torch = Scene.Item("TorchItem");
		Scene.Frame();
		Scene.Use(torch);
		lamp.TouchLamp();
		// Touching the lamp first leaves the torch's name unchanged, and tapping the oil after
		// clicking the torch keeps the door closed.
		Assert.Equal("TorchItem", torch.name);
		oil.TouchOil();
		torch.Click();
		oil.TouchOil();
		Scene.AssertClosed();
		lamp.TouchLamp();
		torch.Click();
		// The order lamp, oil, lamp, followed by a torch click and an oil tap, opens room 35.
		oil.TouchOil();
		Scene.AssertOpened(35);
	}

	[Fact]
	public void Room35OpensWhenTheRingsAreTurnedToFourFourTwoSix()
	{
		Scene.Start(35);
		Door035Controller controller = Scene.Add<Door035Controller>("Rings");
		controller.controller = Scene.Room;
		controller.ring = new Door035Ring[4];
		for (int i = 0; i < 4; i++)
		{
			controller.ring[i] = Scene.Add<Door035Ring>("Ring" + i);
			controller.ring[i].ringController = controller;
			controller.ring[i].controller = Scene.Room;
		}
		Scene.Frame();
		// These tap counts are right for rings 0, 1 and 3, but three taps leave ring 2 wrong.
		int[] taps = { 4, 4, 3, 6 };
		for (int i = 0; i < 4; i++) for (int n = 0; n < taps[i]; n++) controller.ring[i].RotateRing();
		Scene.AssertClosed();
		// Seven more taps, ten in all, bring ring 2 to the 2 in the test name and open room 36.
		for (int n = 0; n < 7; n++) controller.ring[2].RotateRing();
		Scene.AssertOpened(36);
	}
}
