/*
 * Plays rooms 20 to 27, one test per room, with each puzzle wired by hand to the RoomController
 * that Scene.Start returns. The tests try wrong actions that must leave the door shut, then follow
 * the working order to the next room. Room 24 also samples the sky frame by frame to check how it
 * rises. The other rooms cover drags, item use, rotating parts, held buttons and a button code.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Rooms20To27Tests
{
	/// <summary>
	/// Adds a component and sets its sprite to half alpha. Room 24 uses it for its earth, oil,
	/// centre and moon pieces.
	/// </summary>
	static T Dim<T>(string name) where T : Component, new()
	{
		T t = Scene.Add<T>(name);
		t.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.5f);
		return t;
	}

	[Fact]
	public void Room20OpensWhenTheRocketFromTheBoxShootsTheBars()
	{
		RoomController room = Scene.Start(20);
		Door020SlideBackpack backpack = Scene.Control<Door020SlideBackpack>("Backpack");
		backpack.controller = room;
		// The backpack starts at (1.3, -1.6), the point the drag below begins from.
		backpack.transform.position = new Vector3(1.3f, -1.6f, -2);
		Door020OpenBox box = Scene.Add<Door020OpenBox>("Box");
		box.controller = room;
		PickedItem rocket = Scene.Item("Rocket");
		rocket.gameObject.SetActive(false);
		box.rocket = rocket.gameObject;
		Door020ShotBars bars = Scene.Add<Door020ShotBars>("Bars");
		bars.controller = room;
		bars.flash = Scene.Object("Flash");
		bars.swithLevelRegion = Scene.Object("SwitchLevelRegion");
		PickedItem stone = Scene.Item("Stone");
		Scene.Frame();
		Scene.Drag(backpack.uiItem, new Vector2(1.3f, -1.6f), new Vector2(1.6f, -1.6f));
		Scene.Run(0.6f);
		// A 0.3 drag to the right followed by 0.6 s leaves the backpack at local x 3.5, checked to
		// three decimals, and the state at 2.
		Assert.Equal(3.5f, backpack.transform.localPosition.x, 3);
		Assert.Equal(2, Scene.State);
		Scene.Use(stone);
		bars.ShotForBars();
		// Shooting the bars with a stone does nothing.
		Scene.AssertShut();
		box.OpenBox();
		Assert.True(rocket.gameObject.activeSelf);
		// The rocket becomes active when the box opens. One frame passes before the rocket is
		// used.
		Scene.Frame();
		Scene.Use(rocket);
		bars.ShotForBars();
		Scene.AssertOpened(21);
	}

	[Fact]
	public void Room21OpensWhenTheScrapFromTheCupboardBreaksTheDoor()
	{
		RoomController room = Scene.Start(21);
		Door021Box box = Scene.Add<Door021Box>("Box");
		box.controller = room;
		box.backBox = Scene.Object("BackBox");
		Door021RotateItem rotate = Scene.Control<Door021RotateItem>("CupBoard3");
		rotate.controller = room;
		rotate.transform.position = new Vector3(-1.66f, 0, -1);
		box.cupBoard3 = rotate.gameObject;
		// The slide shares the cupboard's uiItem and stays disabled until the cupboard is turned
		// far enough.
		Door021Slide slide = rotate.gameObject.AddComponent<Door021Slide>();
		slide.uiItem = rotate.uiItem;
		slide.controller = room;
		slide.enabled = false;
		slide.items = new[] { Scene.Object("Item") };
		PickedItem scrap = Scene.Item("Scrap");
		slide.scrap = scrap.gameObject;
		Door021Scrap scrapTap = scrap.gameObject.AddComponent<Door021Scrap>();
		scrapTap.boxController = box;
		Door021Button button = Scene.Add<Door021Button>("Button");
		button.light = Scene.Object("Light");
		scrapTap.button = button.gameObject;
		Door021OpenThisDoor door = Scene.Add<Door021OpenThisDoor>("Lock");
		door.controller = room;
		Scene.Frame();
		// The button is pressed before the box is clicked. After 0.6 s the state is 2.
		button.PressButton();
		box.ClickBox();
		Scene.Run(0.6f);
		Assert.Equal(2, Scene.State);
		// turning the cupboard anticlockwise is undone; clockwise to 340 it unlocks the slide
		Scene.Drag(rotate.uiItem, new Vector2(0, 0), new Vector2(0, 1));
		Assert.Equal(0, rotate.transform.eulerAngles.z);
		// Dragging downward turns the cupboard clockwise. The state becomes 3 and the slide is
		// enabled.
		Scene.Drag(rotate.uiItem, new Vector2(0, 0), new Vector2(0, -1));
		Assert.Equal(3, Scene.State);
		Assert.True(slide.enabled);
		// Sliding the cupboard from x -1.66 to -0.9 hides the item behind it and makes the scrap
		// tappable.
		Scene.Drag(slide.uiItem, new Vector2(-1.66f, 0), new Vector2(-0.9f, 0));
		Scene.Run(0.6f);
		Assert.False(slide.items[0].activeSelf);
		Assert.True(scrap.GetComponent<Collider>().enabled);
		scrap.Click();
		scrapTap.OnUp();
		// After one click and the scrap's OnUp the door still refuses. A second click is needed
		// before OpenThisDoor accepts the scrap.
		door.OpenThisDoor();
		Scene.AssertShut();
		scrap.Click();
		door.OpenThisDoor();
		Scene.AssertOpened(22);
	}

	[Fact]
	public void Room22OpensWhenTheLeverFromTheBrokenBoxIsPulled()
	{
		RoomController room = Scene.Start(22);
		Door022Box box = Scene.Add<Door022Box>("Box");
		box.controller = room;
		PickedItem lever = Scene.Item("Lever");
		box.leverItem = lever.gameObject;
		Door022Lever slot = Scene.Add<Door022Lever>("LeverSlot");
		slot.controller = room;
		slot.GetComponent<Renderer>().enabled = false;
		PickedItem hummer = Scene.Item("Hummer");
		Door022Hummer hummerTap = hummer.gameObject.AddComponent<Door022Hummer>();
		Scene.Frame();
		hummer.Click();
		hummerTap.OnUp();
		hummer.Click();
		// The hammer does nothing on the lever slot, and the first touch on the box leaves the
		// room shut.
		slot.TouchLever();
		box.TouchBox();
		Scene.AssertShut();
		// The second touch breaks the box and uses up the hammer.
		box.TouchBox();
		Assert.False(hummer.gameObject.activeSelf);
		Scene.Use(lever);
		// The first touch with the lever fits it, which turns the slot's renderer on. The second
		// touch pulls it.
		slot.TouchLever();
		Assert.True(slot.GetComponent<Renderer>().enabled);
		Scene.AssertShut();
		slot.TouchLever();
		Scene.AssertOpened(23);
	}

	[Fact]
	public void Room23OpensWhenEveryPartOfTheFieldIsTurnedRight()
	{
		RoomController room = Scene.Start(23);
		Door023Controller doors = Scene.Add<Door023Controller>("Controller");
		doors.controller = room;
		doors.icons = new[] { Scene.Object("Rocket"), Scene.Object("Electricity"), Scene.Object("Radar") };
		Door023Field field = Scene.Add<Door023Field>("Field");
		field.controller = room;
		field.doorController = doors;
		field.plase = Scene.Object("Place");
		field.plase.SetActive(false);
		doors.fieldController = field;
		field.parts = Enumerable.Range(0, 8).Select(i =>
		{
			Door023RotatePart part = Scene.Add<Door023RotatePart>("Part" + i);
			part.controller = room;
			part.doorController = doors;
			part.isWorking = true;
			return part;
		}).ToArray();
		Door023RotatePart last = field.parts[7];
		last.transform.localEulerAngles = new Vector3(0, 0, 359.9999f); // 0, as the engine reads a turned part back
		last.rightPos1 = last.rightPos2 = 180;
		Scene.Frame();
		field.Show();
		Scene.Run(0.6f);
		// After Show and 0.6 s, all eight parts count toward the state.
		Assert.Equal(8, Scene.State);
		last.Rotate();
		Scene.Run(0.6f);
		Assert.False(last.isRight);
		Scene.AssertShut();
		// The second turn brings the last part to its right position, and the controller reaches
		// its end.
		last.Rotate();
		Scene.Run(0.6f);
		Assert.True(doors.isEnd);
		Scene.AssertOpened(24);
	}

	[Fact]
	public void Room24OpensWhenTheOilPathJoinsTheEarthToTheMoon()
	{
		RoomController room = Scene.Start(24);
		Door024Controller points = Scene.Add<Door024Controller>("Points");
		points.controller = room;
		Door024Points earth = Dim<Door024Points>("Earth");
		earth.controller = room;
		Door024Oil a = Dim<Door024Oil>("OilA"), b = Dim<Door024Oil>("OilB");
		foreach (Door024Oil oil in new[] { a, b })
		{
			oil.earthController = earth;
			oil.pointController = points;
			oil.controller = room;
		}
		a.nextPoint = b.gameObject;
		// The two oil patches name each other as their next point.
		b.nextPoint = a.gameObject;
		Door024OilCenter center = Dim<Door024OilCenter>("OilCenter");
		center.earthController = earth;
		center.pointController = points;
		center.controller = room;
		center.oilController = new[] { a.GetComponent<tk2dSprite>(), b.GetComponent<tk2dSprite>() };
		// The path runs from oil A through the centre to oil B, in that order.
		points.oil = new[] { a.GetComponent<tk2dSprite>(), center.GetComponent<tk2dSprite>(), b.GetComponent<tk2dSprite>() };
		Door024Moon moon = Dim<Door024Moon>("Moon");
		moon.oil = points.oil.Select(s => s.gameObject).ToArray();
		moon.earth = earth;
		moon.pointController = points;
		moon.controller = room;
		moon.panel = Scene.Object("Panel");
		moon.sky = Scene.Object("Sky");
		moon.lamp = Scene.Object("Lamp");
		Scene.Frame();
		earth.ClickEarth();
		moon.ClickMoon();
		// Clicking the moon straight after the earth does not count as using the earth. The state
		// stays at 1 and the room stays shut.
		Assert.False(earth.earthUsed);
		Assert.Equal(1, Scene.State);
		Scene.Run(1);
		Scene.AssertShut();
		earth.ClickEarth();
		a.ClickOil();
		Scene.Run(0.6f);
		center.ClickOil();
		// Earth, oil A and the centre take the state to 4, and oil B takes it to 5.
		Assert.Equal(4, Scene.State);
		b.ClickOil();
		Scene.Run(0.6f);
		Assert.Equal(5, Scene.State);
		moon.ClickMoon();
		Transform sky = moon.sky.transform;
		float top = 0;
		int rising = 0, sideways = 0;
		// Over 160 frames this keeps the height of the last rising frame and counts rising frames
		// along with those that also move sideways.
		for (int i = 0; i < 160; i++)
		{
			Vector3 before = sky.localPosition;
			Scene.Frame();
			if (sky.localPosition.y <= before.y) continue;
			rising++;
			if (sky.localPosition.x != before.x) sideways++;
			top = sky.localPosition.y;
		}
		// The sky stops rising at y 6, checked to three decimals.
		Assert.Equal(6, top, 3);
		Assert.Equal(rising, sideways);  // the sky shakes sideways all the while it rises
		Scene.Run(2);
		// Two more seconds after the rise, room 26 opens.
		Scene.AssertOpened(25);
	}

	[Fact]
	public void Room25OpensWhenTheDressedStandIsPutAtTheDoor()
	{
		RoomController room = Scene.Start(25);
		PickedItem stand = Scene.Item("Stand", false);
		Door025Tors tors = stand.gameObject.AddComponent<Door025Tors>();
		Door025ClickTorce torce = stand.gameObject.AddComponent<Door025ClickTorce>();
		tors.controller = room;
		tors.stand = stand.gameObject;
		tors.men = Scene.Object("Men");
		string[] names = { "LeftFootItem", "RightFootItem", "LeftHandItem", "RightHandItem", "HelmItem" };
		// Each placed piece is named after its item without "Item", so "LeftFootItem" gives
		// "LeftFoot".
		tors.obj = names.Select(n => Scene.Object(n.Replace("Item", ""))).ToArray();
		foreach (GameObject o in tors.obj) o.SetActive(false);
		PickedItem[] items = names.Select(n => Scene.Item(n)).ToArray();
		tors.items = items.Select(i => i.gameObject).ToArray();
		Door025OpenThisDoor door = Scene.Add<Door025OpenThisDoor>("Lock");
		door.controller = room;
		Scene.Frame();
		stand.Click();
		torce.OnUp();
		// The first click and OnUp leave the stand at state 0.
		Assert.Equal(0, stand.currentState);
		foreach (PickedItem item in items)
		{
			// Each of the five pieces is used in turn. Trying the door meanwhile keeps it shut,
			// and AddedItems shows the piece on the stand.
			Scene.Use(item);
			door.OpenThisDoor();
			Scene.AssertShut();
			tors.AddedItems();
		}
		Assert.True(tors.obj.All(o => o.activeSelf));
		Scene.Frame();
		stand.Click();
		torce.OnUp();
		// Once the stand is dressed, a click and OnUp hide its renderer.
		Assert.False(stand.GetComponent<Renderer>().enabled);
		stand.Click();
		// Clicking the stand again and trying the door opens room 26.
		door.OpenThisDoor();
		Scene.AssertOpened(26);
	}

	[Fact]
	public void Room26OpensWhenTheButtonIsHeldWithAllBoxesThrownAway()
	{
		RoomController room = Scene.Start(26);
		Door026DoorButton button = Scene.Add<Door026DoorButton>("DoorButton");
		button.controller = room;
		tk2dUIDragItem[] drags = Enumerable.Range(0, 6).Select(i =>
		{
			tk2dUIDragItem drag = Scene.Control<tk2dUIDragItem>("Box" + i);
			// The six boxes are stacked 0.4 apart above the origin.
			drag.transform.position = new Vector3(0, i * 0.4f, 0);
			Door026Box box = drag.gameObject.AddComponent<Door026Box>();
			// The box handlers are hooked to the drag item's events here.
			drag.uiItem.OnDown += box.OnDown;
			drag.uiItem.OnRelease += box.OnRelease;
			return drag;
		}).ToArray();
		button.box = drags.Select(d => d.gameObject).ToArray();
		Scene.Frame();
		// a box let go inside the shelf falls back
		Scene.Drag(drags[0].uiItem, new Vector2(0, 0), new Vector2(1, 1));
		Scene.Run(1);
		Assert.Equal(0, drags[0].transform.localPosition.y, 3);
		// Holding the button for two seconds while boxes remain leaves the room shut.
		button.OnDown();
		Scene.Run(2);
		button.OnUp();
		Scene.AssertShut();
		for (int i = 0; i < 6; i++)
			Scene.Drag(drags[i].uiItem, new Vector2(0, i * 0.4f), new Vector2(i % 2 == 0 ? 3 : -3, i * 0.4f));
		Scene.Run(0.5f);
		Assert.True(drags.All(d => !d.gameObject.activeSelf));
		// With every box gone, just pressing the button opens room 28.
		button.OnDown();
		Scene.AssertOpened(27);
	}

	[Fact]
	public void Room27OpensWhenTheSteamButtonsArePressedInOrder()
	{
		RoomController room = Scene.Start(27);
		Door027BtnController code = Scene.Add<Door027BtnController>("BtnController");
		code.controller = room;
		code.validValue = "435";
		Door027Button[] buttons = new[] { "3", "4", "5" }.Select(v =>
		{
			Door027Button button = Scene.Add<Door027Button>("Button" + v);
			button.value = v;
			button.controller = code;
			button.color = new Color(1, 1, 1, 0);
			button.steams = Enumerable.Range(0, 3).Select(i => Scene.Add<tk2dSprite>("Steam" + v + i)).ToArray();
			return button;
		}).ToArray();
		foreach (Door027Button button in buttons) button.btnControlelrs = buttons;
		Scene.Frame();
		// Starting with 5 leaves the entered code empty and sets the state to 4. After 1.6 s the
		// room is still shut.
		buttons[2].PressButton();
		Assert.Equal("", code.currentValue);
		Assert.Equal(4, Scene.State);
		Scene.Run(1.6f);
		Scene.AssertShut();
		// Buttons 1, 0 and 2 hold the values 4, 3 and 5. Pressed in that order, 1.6 s apart, they
		// enter "435".
		foreach (int i in new[] { 1, 0, 2 })
		{
			buttons[i].PressButton();
			Scene.Run(1.6f);
		}
		Scene.AssertOpened(28);
	}
}
