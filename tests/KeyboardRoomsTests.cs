/*
 * Checks rooms that open with a keypad code, with one xunit fact per room. Each fact starts the
 * room through the Scene helpers and builds a KeyboardController holding the room's code. It wires
 * the room's keyboard button and handler to that controller and plays one frame before driving
 * anything. It then works through the room's own puzzle where there is one, releases the keyboard
 * button, types the code digit by digit and asserts that the door to the next room number opens.
 * Room 15 also checks a wrong entry and the keyboard's position before and after opening.
 */
using UnityEngine;
using Xunit;

public class KeyboardRoomsTests
{
	/// <summary>
	/// Starts the given room and adds a KeyboardController parked at local x -10, with validValue
	/// set to the code. Room 15 shows the button's release bringing it to x 0 and the opened door
	/// sending it back to -10.
	/// </summary>
	static KeyboardController Keyboard(int roomId, string code)
	{
		Scene.Start(roomId);
		KeyboardController keyboard = Scene.Add<KeyboardController>("Keyboard");
		keyboard.transform.localPosition = new Vector3(-10, 0, 0);
		keyboard.validValue = code;
		return keyboard;
	}

	/// <summary>
	/// Each character goes to PutValue as its own string, one press per digit, so Type("372")
	/// followed by Type("9") makes four presses in a row.
	/// </summary>
	static void Type(KeyboardController keyboard, string digits)
	{
		foreach (char digit in digits) keyboard.PutValue(digit.ToString());
	}

	/// <summary>
	/// Releasing the stub item raises OnRelease, OnUp and OnClick in that order. The second of
	/// frames after it gives the keyboard time to reach its new position before the caller checks
	/// localPosition.
	/// </summary>
	static void Open(tk2dUIItem button)
	{
		button.Release();
		Scene.Run(1);
	}

	[Fact]
	public void Room15OpensFromItsCodeAndAWrongDigitClearsTheEntry()
	{
		KeyboardController keyboard = Keyboard(15, "3725");
		Door015KeyboardButton button = Scene.Control<Door015KeyboardButton>("KeyboardButton");
		button.keyboardController = keyboard;
		Scene.Room.gameObject.AddComponent<Door015KeyboardEventsHandler>().keyboardController = keyboard;
		Door015Doors doors = Scene.Add<Door015Doors>("Doors");
		doors.door = Scene.Room.door.GetComponent<tk2dSprite>();
		Door015Tip tip = Scene.Add<Door015Tip>("TipFrame");
		tip.tip = Scene.Object("Tip");
		tip.closedBtn = Scene.Object("Close");
		Scene.Frame();
		tip.ShowTip();
		Scene.Run(1);
		Assert.True(tip.tip.GetComponent<Renderer>().enabled);
		Open(button.uiItem);
		Assert.Equal(0, keyboard.transform.localPosition.x);
		// Since 372 matches the start of 3725, the wrong 9 is what clears currentValue to an empty
		// string; the lone 5 typed next must then leave the door closed.
		Type(keyboard, "372");
		Type(keyboard, "9");
		Assert.Equal("", keyboard.currentValue);
		Type(keyboard, "5");
		Scene.AssertClosed();
		// The full code must open room 16, bring the door sprite's alpha to 0 and return the
		// keyboard to x -10; releasing the button again afterwards must leave it there.
		Type(keyboard, "3725");
		Scene.AssertOpened(16);
		Assert.Equal(0, doors.GetComponent<tk2dSprite>().color.a);
		Assert.Equal(-10, keyboard.transform.localPosition.x);
		Open(button.uiItem);
		Assert.Equal(-10, keyboard.transform.localPosition.x);
	}

	[Fact]
	public void Room28CodeOpensTheBoxAndItsCardOpensTheDoor()
	{
		KeyboardController keyboard = Keyboard(28, "1408");
		Door028KeyboardButton button = Scene.Control<Door028KeyboardButton>("KeyboardButton");
		button.keyboardController = keyboard;
		Door028KeyboardEventsHandler handler = Scene.Add<Door028KeyboardEventsHandler>("Box");
		handler.keyboardController = keyboard;
		handler.boxPart1 = Scene.Object("BoxClosed");
		handler.boxPart2 = Scene.Object("BoxOpen");
		// The open box part and the card start inactive, so the check after typing 1408 shows that
		// the code alone switched both on.
		handler.boxPart2.SetActive(false);
		PickedItem card = Scene.Item("Card");
		card.gameObject.SetActive(false);
		handler.card = card.gameObject;
		Door028OpenThisDoor door = Scene.Add<Door028OpenThisDoor>("DoorLock");
		door.controller = Scene.Room;
		Scene.Frame();
		Open(button.uiItem);
		Type(keyboard, "1408");
		Assert.True(handler.boxPart2.activeSelf && card.gameObject.activeSelf);
		Scene.Run(1);
		Scene.Use(card);
		door.OpenThisDoor();
		Scene.AssertOpened(29);
	}

	[Fact]
	public void Room59OpensFromItsCode()
	{
		KeyboardController keyboard = Keyboard(59, "5912");
		Door059KeyboardButton button = Scene.Control<Door059KeyboardButton>("KeyboardButton");
		button.keyboardController = keyboard;
		Scene.Room.gameObject.AddComponent<Door059KeyboardEventsHandler>().keyboardController = keyboard;
		Scene.Frame();
		Open(button.uiItem);
		Type(keyboard, "5912");
		Scene.AssertOpened(60);
	}

	[Fact]
	public void Room76DisplayShowsItsDigitsOneAfterAnotherAndTheCodeOpens()
	{
		KeyboardController keyboard = Keyboard(76, "4817");
		Door076KeyboardButton button = Scene.Control<Door076KeyboardButton>("KeyboardButton");
		button.keyboardController = keyboard;
		Door076Display display = Scene.Add<Door076Display>("Display");
		display.numbers = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			display.numbers[i] = Scene.Object("Number" + i);
			display.numbers[i].SetActive(false);
		}
		Door076KeyboardEventsHandler handler = Scene.Room.gameObject.AddComponent<Door076KeyboardEventsHandler>();
		handler.keyboardController = keyboard;
		handler.disp = display.gameObject;
		Scene.Frame();
		display.ClickDisp();
		Scene.Run(0.1f);
		// Digits are checked at about 0.1, 1.6, 3.1 and 4.6 seconds after ClickDisp, 1.5 s apart,
		// with each number active at its turn; after the loop, the display's collider must be
		// enabled.
		for (int i = 0; i < 4; i++)
		{
			Assert.True(display.numbers[i].activeSelf);
			Scene.Run(1.5f);
		}
		Assert.True(display.GetComponent<Collider>().enabled);
		Open(button.uiItem);
		Type(keyboard, "4817");
		// The correct code must also deactivate the display object.
		Assert.False(display.gameObject.activeSelf);
		Scene.AssertOpened(77);
	}

	[Fact]
	public void Room85OpensFromItsCode()
	{
		KeyboardController keyboard = Keyboard(85, "8520");
		Door085KeyboardButton button = Scene.Control<Door085KeyboardButton>("KeyboardButton");
		button.keyboardController = keyboard;
		Scene.Room.gameObject.AddComponent<Door085KeyboardEventsHandler>().keyboardController = keyboard;
		Scene.Frame();
		Open(button.uiItem);
		Type(keyboard, "8520");
		Scene.AssertOpened(86);
	}

	[Fact]
	public void Room87ProjectorLightsUpAndTheCodeOpens()
	{
		KeyboardController keyboard = Keyboard(87, "2046");
		Door087KeyboardButton button = Scene.Control<Door087KeyboardButton>("KeyboardButton");
		button.keyboardController = keyboard;
		Door087KeyboardEventsHandler handler = Scene.Room.gameObject.AddComponent<Door087KeyboardEventsHandler>();
		handler.keyboardController = keyboard;
		Door087SlideBasket basket = Scene.Control<Door087SlideBasket>("Basket");
		// The basket starts at local x 1.5, and the drag takes the touch from 1.5 through 1.2 to
		// 0.9; the film's collider, disabled beforehand, must be on a second later.
		basket.transform.localPosition = new Vector3(1.5f, 0, 0);
		PickedItem plenka = Scene.Item("PlenkaItem");
		plenka.GetComponent<Collider>().enabled = false;
		basket.plenkaItem = plenka.gameObject;
		Door087PlenkaItem plenkaRelease = plenka.gameObject.AddComponent<Door087PlenkaItem>();
		plenkaRelease.basket = basket.gameObject;
		Door087Projector projector = Scene.Add<Door087Projector>("Projector");
		projector.light = new[] { Scene.Object("Light1"), Scene.Object("Light2") };
		handler.light = projector.light[0];
		Scene.Frame();
		Scene.Drag(basket.uiItem, new Vector2(1.5f, 0), new Vector2(1.2f, 0), new Vector2(0.9f, 0));
		Scene.Run(1);
		Assert.True(plenka.GetComponent<Collider>().enabled);
		plenkaRelease.OnRelease();
		Scene.Use(plenka);
		projector.AddedPlenka();
		Scene.Run(1.1f);
		// After the film is released, used and added, 1.1 s of frames must bring the second
		// light's alpha above 0.9.
		Assert.True(projector.light[1].GetComponent<tk2dSprite>().color.a > 0.9f);
		Open(button.uiItem);
		Type(keyboard, "2046");
		Assert.False(handler.light.activeSelf);
		Scene.AssertOpened(88);
	}

	[Fact]
	public void Room90HammerAndTunerShowTheWayAndTheCodeOpens()
	{
		KeyboardController keyboard = Keyboard(90, "9031");
		Door090KeyboardButton button = Scene.Control<Door090KeyboardButton>("KeyboardButton");
		button.keyboardController = keyboard;
		Door090KeyboardEventsHandler handler = Scene.Room.gameObject.AddComponent<Door090KeyboardEventsHandler>();
		handler.keyboardController = keyboard;
		Door090Hole hole = Scene.Add<Door090Hole>("Hole");
		// The hole's renderer and the wires start off; two CrashWall calls after the hammer is
		// used must bring the wires up.
		hole.GetComponent<Renderer>().enabled = false;
		hole.wires = handler.wires = Scene.Object("Wires");
		hole.wires.SetActive(false);
		Door090Tuner tuner = Scene.Add<Door090Tuner>("Tuner");
		tuner.map = Scene.Object("Map");
		tuner.key = Scene.Object("Key");
		tuner.keyboard = keyboard.gameObject;
		PickedItem hummer = Scene.Item("Hummer");
		Door090Hummer hummerRelease = hummer.gameObject.AddComponent<Door090Hummer>();
		Scene.Frame();
		hummerRelease.OnRelease();
		Scene.Use(hummer);
		hole.CrashWall();
		hole.CrashWall();
		Assert.True(hole.wires.activeSelf);
		tuner.RotateTuner();
		Scene.Run(1);
		// Assert.Equal falls back to Vector3.Equals, which in the stub accepts any point within
		// 1e-5 of (2.7, 1.05, 0), so small float error from the movement still passes.
		Assert.Equal(new Vector3(2.7f, 1.05f, 0), tuner.map.transform.localPosition);
		Open(button.uiItem);
		Type(keyboard, "9031");
		// Typing 9031 must hide the wires again before room 91 opens.
		Assert.False(hole.wires.activeSelf);
		Scene.AssertOpened(91);
	}
}
