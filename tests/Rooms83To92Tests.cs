/*
 * Plays rooms 83 to 92 end to end through the shared Scene helper. Each test calls Scene.Start to
 * build a fresh GameManager and RoomController, adds that room's scripts to plain objects and
 * links their fields by hand, then runs one Scene.Frame before any input. Input comes from
 * Scene.Drag, taps on tk2dUIItem, direct calls to the scripts' handlers, and Scene.Run to let
 * timed steps play out. Progress is read from the tutorial animator's State integer, collider
 * flags and positions. Most tests end with Scene.AssertOpened, and because Scene keeps Manager and
 * Room in static fields, the tests run one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Rooms83To92Tests
{
	/// <summary>
	/// Turns off the object's collider and returns the same object so it can be used inline. The
	/// tests treat an enabled collider as tappable, and On reads that flag back.
	/// </summary>
	static GameObject Off(GameObject o)
	{
		o.GetComponent<Collider>().enabled = false;
		return o;
	}

	static bool On(GameObject o) { return o.GetComponent<Collider>().enabled; }

	/// <summary>
	/// World position cut to x and y by the implicit Vector3-to-Vector2 conversion. It serves as
	/// the start point of drags.
	/// </summary>
	static Vector2 P(Component c) { return c.transform.position; }

	/// <summary>
	/// A bare object with no collider or sprite, used only as a position marker for hint targets.
	/// </summary>
	static GameObject Mark(float x, float y)
	{
		GameObject o = new GameObject("Mark");
		o.transform.position = new Vector3(x, y);
		return o;
	}

	[Fact]
	public void Room83MakesTheCrystalTappableWhenTheStoneSlidesAndTheLampTurns()
	{
		Scene.Start(83);
		GameObject crystal = Off(Scene.Object("Crystal"));
		var stone = Scene.Control<Door083SlideStone>("Stone");
		stone.controller = Scene.Room;
		stone.cristal = crystal;
		// Start point of the stone; the first, leftward drag is expected to leave x at this value.
		stone.transform.position = new Vector3(-1.37f, -2.2f);
		var lamp = Scene.Control<Door083RotateLamp>("Lamp");
		lamp.controller = Scene.Room;
		lamp.ctistal = crystal;
		Scene.Frame();
		Scene.Drag(stone.uiItem, P(stone), P(stone) + new Vector2(-0.5f, 0));
		Assert.Equal(-1.37f, stone.transform.position.x, 3);
		Assert.False(On(crystal));
		Scene.Drag(stone.uiItem, P(stone), P(stone) + new Vector2(0.5f, 0));
		// State 5 is what the tutorial animator is expected to hold once the stone has slid; the
		// lamp later moves it to 7.
		Assert.Equal(5, Scene.State);
		Assert.True(On(crystal));
		Off(crystal);  // to see that the lamp alone makes it tappable too
		Scene.Drag(lamp.uiItem, P(lamp), P(lamp) + new Vector2(1.1f, 0));  // the wrong way: it springs back
		Assert.Equal(0, lamp.transform.eulerAngles.z);
		Assert.False(On(crystal));
		Scene.Drag(lamp.uiItem, P(lamp), P(lamp) + new Vector2(-1.1f, 0));  // 55 degrees clockwise
		Assert.Equal(7, Scene.State);
		Assert.True(On(crystal));
		Assert.False(On(lamp.gameObject));
		// After one second the stone is expected back at local x 0, and the door state is still 0,
		// so this test ends without AssertOpened.
		Scene.Run(1);
		Assert.Equal(0, stone.transform.localPosition.x);
		Assert.Equal(0, Scene.Manager.GetDoorState());
	}

	/// <summary>
	/// Press at the current Input.mousePosition, then Release with no frame between, counts as one
	/// tap on the button.
	/// </summary>
	static void Tap(Door084Button button)
	{
		tk2dUIItem ui = button.GetComponent<tk2dUIItem>();
		ui.Press(Input.mousePosition);
		ui.Release();
	}

	[Fact]
	public void Room84OpensWhenTheCodeIsTappedAndTheHintFollowsTheCover()
	{
		Scene.Start(84);
		var hints = Scene.Add<Door084Tutorial>("Hints");
		var panel = Scene.Add<Door084Controller>("Panel");
		panel.validValue = "1221";
		panel.controller = Scene.Room;
		panel.tutorialController = hints;
		hints.doorController = panel;
		hints.touch = new GameObject("Touch");
		// Six hint points share one spot, and ten number marks are spaced 0.1 apart, so numbers[k]
		// sits at x = -2 + 0.1k; for example numbers[3] is at -1.7 and can be told apart from the
		// others.
		hints.points = Enumerable.Range(0, 6).Select(k => Mark(-4, 0.45f).transform).ToArray();
		hints.numbers = Enumerable.Range(0, 10).Select(k => Mark(-2 + 0.1f * k, 0.45f)).ToArray();
		GameObject cover = Scene.Object("Cover");
		cover.transform.position = new Vector3(-3, 0.45f);
		// Centred at (-3, 0.45), the 1 by 0.5 cover spans y 0.2 to 0.7, across the marks at y
		// 0.45.
		cover.GetComponent<Collider>().size = new Vector3(1, 0.5f, 1);
		var slider = Scene.Control<Door084Keyboard>("Slider");
		slider.transform.position = new Vector3(-3, -2);
		slider.keyboard = cover.transform;
		slider.controller = Scene.Room;
		slider.tutorialController = hints;
		hints.keyboard1 = slider.gameObject;
		hints.keyboard2 = cover;
		// Buttons hold digits '1' to '3' at x 1, 2 and 3. Index k holds digit k+1, so buttons[c -
		// '1'] picks the button for digit c.
		Door084Button[] buttons = "123".Select((c, k) =>
		{
			var b = Scene.Add<Door084Button>("Button" + c);
			b.gameObject.AddComponent<tk2dUIItem>();
			b.transform.position = new Vector3(1 + k, -2);
			b.value = c.ToString();
			b.controller = panel;
			b.tutorialController = hints;
			b.gameController = Scene.Room;
			return b;
		}).ToArray();
		panel.buttons = buttons.Select(b => b.GetComponent<tk2dSprite>()).ToArray();
		Scene.Frame();
		Tap(buttons[2]);  // a wrong digit; the cover hides the first one, so the hint shows the slide
		Assert.Equal(0, hints.i);
		// While covered, the hint sits 0.3 below the slider at (-3, -2) rather than on a number
		// mark.
		Assert.Equal(new Vector3(-3, -2.3f), hints.touch.transform.position);
		Scene.Drag(slider.uiItem, new Vector2(-3, -2), new Vector2(-3, -3));
		// The cover should end 0.9 below its start of 0.45; the hint then moves to the first
		// number.
		Assert.Equal(-0.45f, cover.transform.localPosition.y, 3);
		Assert.Equal(hints.numbers[0].transform.position, hints.touch.transform.position);
		// Taps 1, 2, 2, the first three digits of "1221", so the hint index follows the count of
		// correct digits and lands on numbers[3]. The last tap, 1, completes the code.
		foreach (char c in "122") Tap(buttons[c - '1']);
		Assert.Equal(hints.numbers[3].transform.position, hints.touch.transform.position);
		Tap(buttons[0]);
		Scene.AssertOpened(85);
	}

	[Fact]
	public void Room86OpensWhenEachDiskHoldsItsFourSymbols()
	{
		Scene.Start(86);
		GameObject symbols = Scene.Object("Symbols");
		var check = Scene.Add<Door086Controller>("Disks");
		check.controller = Scene.Room;
		check.symbols = new[] { symbols };
		string[][] icons = { new[] { "Home", "Mauntain", "Tree", "Anchor" }, new[] { "Meteor", "Ship", "Fish", "Drop" }, new[] { "Kaylo", "Cloud", "Star", "Moon" } };
		check.diskController = icons.Select((names, k) =>
		{
			var disk = Scene.Add<Door086RotateDisk>("Disk" + k);
			disk.controller = Scene.Room;
			// Each icon is a child of its disk object.
			disk.icons = names.Select(n => Scene.Object(n, disk.gameObject)).ToArray();
			return disk;
		}).ToArray();
		var button = Scene.Add<Door086RotateButton>("Button");
		button.diskController = check.diskController;
		button.itemsController = check;
		button.controller = Scene.Room;
		Scene.Frame();
		button.RoateItems();  // before turning the first disk: the top symbols go round wrong
		Scene.AssertClosed();
		button.RoateItems();
		button.RoateItems();  // round again to where they were
		check.diskController[0].RotateDisk();  // the anchor comes to the top
		button.RoateItems();  // ignored while the disk turns
		Assert.True(symbols.activeSelf);
		// One second lets the disk turn finish before the icons are checked.
		Scene.Run(1);
		Assert.All(check.diskController[0].icons, icon => Assert.Equal(0, icon.transform.eulerAngles.z, 3));  // they stand upright
		button.RoateItems();
		// The symbols object is expected to go inactive once the top symbols match.
		Assert.False(symbols.activeSelf);
		Scene.AssertOpened(87);
	}

	[Fact]
	public void Room88OpensWithTheKeyTheStickBringsDown()
	{
		Scene.Start(88);
		PickedItem tool = Scene.Item("Tool"), hook = Scene.Item("Hook", false), wire = Scene.Item("Wire", false);
		PickedItem stickItem = Scene.Item("StickItem"), key = Scene.Item("Key");
		// The tool starts with its renderer off and is picked up only after OnRelease.
		tool.GetComponent<Renderer>().enabled = false;
		var toolItem = tool.gameObject.AddComponent<Door088ToolItem>();
		var hookItem = hook.gameObject.AddComponent<Door088HookItem>();
		var wireItem = Off(wire.gameObject).AddComponent<Door088Wire>();
		stickItem.gameObject.SetActive(false);
		var stick = Scene.Add<Door088Stick>("Stick");
		Off(stick.gameObject);
		stick.hook = Scene.Object("StickHook");
		stick.hook.SetActive(false);
		stick.wire = wire.gameObject;
		stick.stickItem = stickItem.gameObject;
		stick.tool = tool.gameObject;
		var chains = Scene.Control<Door088SlideChains>("Chains");
		chains.transform.position = new Vector3(2, 1.27f);
		chains.hook = hook.gameObject;
		chains.stick = stick.gameObject;
		var hanger = Scene.Add<Door088Key>("Hanger");
		hanger.key = key.gameObject;
		var door = Scene.Add<Door088Key>("Lock");
		// One chained assignment gives every script the same RoomController.
		hookItem.controller = wireItem.controller = stick.controller = chains.controller = hanger.controller = door.controller = Scene.Room;
		Scene.Frame();
		Scene.Drag(chains.uiItem, P(chains), P(chains) + new Vector2(0, -0.2f));  // the hook still holds the chains
		Assert.Equal(1.27f, chains.transform.position.y, 3);
		toolItem.OnRelease();
		Scene.Use(tool);
		hookItem.RemoveHook();
		// Half a second lets the hook removal play out before the chains are dragged again.
		Scene.Run(0.5f);
		Scene.Drag(chains.uiItem, P(chains), P(chains) + new Vector2(0, -0.2f));
		Scene.Run(1);
		Assert.Equal(5, Scene.State);
		// State 5 and an enabled collider on the stick mark the chains as pulled down.
		Assert.True(On(stick.gameObject));
		hook.Click();
		// AddedHook is called twice: once after the hook is taken and once after the wire.
		stick.AddedHook();
		tool.Click();
		wireItem.RemoveWire();
		Scene.Run(0.5f);
		wire.Click();
		stick.AddedHook();
		Scene.Frame();
		// A frame first, so the stick item is in place before it is taken and selected.
		Scene.Use(stickItem);
		hanger.TakeKey();
		Scene.Run(0.5f);
		key.Click();
		door.OpenThisDoor();
		Scene.AssertOpened(89);
	}

	/// <summary>
	/// A press and release, then one second so the wheel turn completes before the next pull.
	/// </summary>
	static void Pull(Door089Lever lever)
	{
		lever.OnDown();
		lever.OnRelease();
		Scene.Run(1);
	}

	[Fact]
	public void Room89OpensWhenTheLeversTurnBothWheelsUpright()
	{
		Scene.Start(89);
		var button = Scene.Add<Door089controller>("Button");
		button.controller = Scene.Room;
		button.validValue = "12";
		Off(button.gameObject);
		GameObject[] wheels = { Scene.Object("Wheel1"), Scene.Object("Wheel2") };
		// Both wheels start at 45 degrees on z.
		foreach (GameObject w in wheels) w.transform.eulerAngles = new Vector3(0, 0, 45);
		button.wheels = wheels;
		Door089Lever Lever(string value, params int[] angles)
		{
			var lever = Scene.Add<Door089Lever>("Lever" + value);
			lever.value = value;
			lever.angels = angles;
			lever.wheels = wheels;
			lever.wheelController = button;
			lever.controller = Scene.Room;
			return lever;
		}
		// Angle lists pair with the two wheels. From 45 and 45, lever 1 then lever 2 gives 45-45+0
		// = 0 and 45+45-90 = 0, both upright, in the order "12" that validValue names.
		Door089Lever left = Lever("1", -45, 45), right = Lever("2", 0, -90);
		button.levers = new[] { left.gameObject, right.gameObject };
		var reset = Scene.Add<Door089Reset>("Reset");
		reset.wheels = wheels;
		reset.value = "0";
		reset.wheelController = button;
		Scene.Frame();
		Pull(left);
		Assert.Equal(2, Scene.State);
		Pull(left);  // the wrong lever: the wheels turn further off, the hint goes back to lever 1
		Assert.Equal(1, Scene.State);
		Assert.False(On(button.gameObject));
		// Reset returns the wheels so the correct order can be tried from the start.
		reset.Reset();
		Pull(left);
		Pull(right);
		Assert.Equal(5, Scene.State);
		// The button's collider turns on only after both levers were pulled in the right order.
		Assert.True(On(button.gameObject));
		button.PressButton();
		Scene.AssertOpened(90);
	}

	[Fact]
	public void Room91OpensWhenTheHandHasOiledBothCylindersAndTheLeverIsSet()
	{
		Scene.Start(91);
		var hand = Scene.Add<Door091Hand>("Hand");
		hand.controller = Scene.Room;
		hand.GetComponent<Renderer>().enabled = false;
		// Three empty slots that the hand fills once it finds the inventory cells.
		hand.cells = new InventoryCell[3];
		PickedItem handItem = Scene.Item("HandItem"), screw1 = Scene.Item("Screw"), screw2 = Scene.Item("Screw");
		PickedItem tool = Scene.Item("Tool"), oil = Scene.Item("Oil");
		hand.screwItems = new[] { Off(screw1.gameObject), Off(screw2.gameObject) };
		hand.tool = Off(tool.gameObject);
		hand.oil = Off(oil.gameObject);
		var cylinders = new[] { Scene.Add<Door091Cylinder>("Cylinder1"), Scene.Add<Door091Cylinder>("Cylinder2") };
		cylinders[0].anotherCylinder = cylinders[1].gameObject;
		cylinders[1].anotherCylinder = cylinders[0].gameObject;
		cylinders[0].controller = cylinders[1].controller = Scene.Room;
		hand.cylinders = cylinders.Select(c => c.gameObject).ToArray();
		var lever = Scene.Add<Door091Lever>("Lever");
		lever.controller = Scene.Room;
		lever.indicator = Scene.Object("Indicator");
		lever.gameObject.SetActive(false);
		hand.door = lever.gameObject;
		Scene.Run(2);  // the hand finds the inventory cells after 1.5 s
		Scene.Use(handItem);
		cylinders[0].Cylinder();  // the hand is not the oil
		Assert.True(On(cylinders[0].gameObject));
		hand.Hand();
		// With the hand item selected, tapping the hand is expected to make the second screw
		// tappable.
		Assert.True(On(screw2.gameObject));
		// Each item is taken and selected, then applied to the hand; after the tool, the oil
		// becomes tappable.
		foreach (PickedItem item in new[] { screw1, screw2, tool })
		{
			Scene.Use(item);
			hand.Hand();
		}
		Assert.True(On(oil.gameObject));
		Scene.Use(oil);
		cylinders[0].Cylinder();
		cylinders[1].Cylinder();
		// With oil selected, both cylinders must be tapped before State reaches 3.
		Assert.Equal(3, Scene.State);
		hand.Hand();
		// Tapping the hand once more shows the lever, which then sets the door.
		Assert.True(lever.gameObject.activeSelf);
		Scene.Frame();
		lever.SetOnLever();
		Scene.AssertOpened(92);
	}

	static void Swipe(Door092Item item, float dx, float dy)
	{
		Vector2 from = item.transform.position;
		// The mouse is placed at the item's screen point before OnDown, then at the offset point
		// before OnRelease, so the swipe direction comes from the two positions.
		Input.mousePosition = Scene.Screen(from);
		item.OnDown();
		Input.mousePosition = Scene.Screen(from + new Vector2(dx, dy));
		item.OnRelease();
		Scene.Run(1);
	}

	[Fact]
	public void Room92OpensWhenTheSlidingPuzzleIsInOrder()
	{
		Scene.Start(92);
		var field = Scene.Add<Door092CellController>("Field");
		field.controller = Scene.Room;
		field.switchLevelRegion = Scene.Object("Region");
		field.item16 = Scene.Object("Element16");
		field.item16.SetActive(false);
		field.reset = Scene.Object("Reset");
		field.touch = Scene.Object("Touch");
		field.a = new int[46];
		Door092Item[] items = Enumerable.Range(1, 15).Select(n =>
		{
			var item = Scene.Add<Door092Item>("Element" + n);
			item.cellController = field;
			return item;
		}).ToArray();
		field.cells = Enumerable.Range(0, 16).Select(k =>
		{
			var cell = Scene.Add<Door092Cell>("Slot" + k);
			// Slot k sits at column k%4 and row k/4 (integer division). So slot 10 is at (0.5,
			// -0.5), slot 11 at (1.5, -0.5) and slot 15 at (1.5, -1.5).
			cell.transform.position = new Vector3(k % 4 - 1.5f, 1.5f - k / 4);
			// Slot k requires items[k], named Element k+1; slot 15 requires nothing and starts
			// empty.
			cell.requiredElement = cell.currentElement = k < 15 ? items[k] : null;
			return cell;
		}).ToArray();
		// two moves from the end: the gap went up from slot 15 to 11, then left to 10
		field.cells[10].currentElement = null;
		field.cells[11].currentElement = items[10];
		field.cells[15].currentElement = items[11];
		// Places every element on its slot so positions and slot contents agree before the first
		// swipe.
		foreach (Door092Cell cell in field.cells) if (cell.currentElement) cell.currentElement.transform.position = cell.transform.position;
		Scene.Frame();
		Swipe(items[11], 0, 1);  // up against Element11: no room
		Assert.Equal(field.cells[15].transform.position, items[11].transform.position);
		// Element11 moves left from slot 11 into the gap at slot 10; Element12 then moves up from
		// slot 15 into slot 11, which completes the order.
		Swipe(items[10], -1, 0);
		Swipe(items[11], 0, 1);
		// Element16 is expected to show once every slot holds its required element.
		Assert.True(field.item16.activeSelf);
		Scene.AssertOpened(93);
	}
}
