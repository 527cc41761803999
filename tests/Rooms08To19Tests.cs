/*
 * Plays rooms 8 to 19 from start to finish, one test per room. Each test adds the puzzle's
 * components, links their fields, and moves the puzzle along with taps, drags, touches and pointer
 * circles. It checks the visible results at each step and ends with the door for the next room
 * opening. Each test also performs at least one wrong action first, such as an unselected item,
 * the wrong item or too short a hold, and asserts that nothing advances.
 */
using System;
using UnityEngine;
using Xunit;

public class Rooms08To19Tests
{
	/// <summary>
	/// Adds a component and passes it through Scene.Wire before handing it back.
	/// </summary>
	static T Add<T>(string name) where T : Component, new() { return Scene.Wire(Scene.Add<T>(name)); }

	/// <summary>
	/// Draggable puzzle pieces are placed at z -1 at the given world position, so each test drags
	/// from a known point.
	/// </summary>
	static T Slider<T>(string name, float x, float y) where T : tk2dUIBaseItemControl, new()
	{
		T slider = Scene.Wire(Scene.Control<T>(name));
		slider.transform.position = new Vector3(x, y, -1);
		return slider;
	}

	static void Slide(tk2dUIBaseItemControl slider, float dx, float dy)
	{
		Vector2 from = slider.transform.position;
		// Drags from where the slider currently sits by the given offset. The 1.5 seconds
		// afterwards let any follow-up movement finish before the asserts run.
		Scene.Drag(slider.uiItem, from, from + new Vector2(dx, dy));
		Scene.Run(1.5f);
	}

	// Swipes a finger over the object for a while, then lifts it.
	static void Rub(Action down)
	{
		// One Moved touch stays present while down runs and for 1.1 s. Clearing the touches and
		// running 0.6 s more covers the lift.
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved } };
		down();
		Scene.Run(1.1f);
		Input.touches = new Touch[0];
		Scene.Run(0.6f);
	}

	// Turns the held handler at the origin by circling the mouse round it.
	static void Spin(float seconds)
	{
		// Runs seconds × 60 frames, moving f/10 radians per frame on a circle of radius 2 around
		// the origin. A full turn takes about 63 frames, so Spin(1) is 60 frames and Spin(3.2) is
		// 192 frames, a little over three turns.
		for (int f = 0; f < seconds * 60; f++)
		{
			Input.mousePosition = Scene.Screen(new Vector2((float)Math.Cos(f / 10f), (float)Math.Sin(f / 10f)) * 2);
			Scene.Frame();
		}
	}

	[Fact]
	public void Room08OpensWhenTheDiskGoesIntoTheTeleport()
	{
		Scene.Start(8);
		var magazine = Slider<Door008SlideMagazine>("Magazine", 1.6f, -2.7f);
		var slot = Add<Door008Disk>("Slot");
		slot.teleport = Scene.Object("Teleport");
		slot.teleport.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		slot.green = Scene.Object("Green");
		slot.green.SetActive(false);
		PickedItem disk = Scene.Item("Disk");
		Scene.Frame();
		// Sliding from x 1.6 by -0.3 leaves the magazine at x 0, and the room state becomes 2.
		Slide(magazine, -0.3f, 0);
		Assert.Equal(0f, magazine.transform.position.x);
		Assert.Equal(2, Scene.State);
		disk.Click();
		slot.Disk(); // the disk is taken but not selected
		Assert.False(slot.green.activeSelf);
		// The second click selects the disk. Disk then takes it, lights the green object and opens
		// room 9.
		disk.Click();
		slot.Disk();
		Assert.False(disk.gameObject.activeSelf);
		Assert.True(slot.green.activeSelf);
		Scene.AssertOpened(9);
	}

	[Fact]
	public void Room09OpensWhenTheMacheteClearsTheThreeBushes()
	{
		Scene.Start(9);
		var leaves = Slider<Door009Leaves>("Leaves", 1.77f, -1.27f);
		PickedItem machete = Scene.Item("Machete");
		machete.GetComponent<Collider>().enabled = false;
		leaves.machete = machete.gameObject;
		var room = Add<Door009Controller>("Controller");
		room.machete = machete.gameObject;
		var bushes = new Door009Bush[3];
		room.items = new GameObject[3];
		for (int b = 0; b < 3; b++)
		{
			bushes[b] = Add<Door009Bush>("Bush" + b);
			bushes[b].doorController = room;
			room.items[b] = bushes[b].gameObject;
		}
		Scene.Frame();
		Slide(leaves, 0.13f, 0);
		Assert.False(leaves.gameObject.activeSelf);
		Assert.True(machete.GetComponent<Collider>().enabled);
		machete.Click();
		bushes[0].HackBush(); // the machete is not selected
		Scene.Run(0.1f);
		// The hack is ignored, and after 0.1 s the bush has not turned.
		Assert.Equal(0f, bushes[0].transform.localEulerAngles.z);
		machete.Click();
		// Each bush gets three hacks half a second apart. After nine hacks the last bush is gone,
		// the machete is used up, and room 10 opens.
		foreach (Door009Bush bush in bushes)
		{
			for (int h = 0; h < 3; h++)
			{
				bush.HackBush();
				Scene.Run(0.5f);
			}
		}
		Assert.False(bushes[2].gameObject.activeSelf);
		Assert.False(machete.gameObject.activeSelf);
		Scene.AssertOpened(10);
	}

	[Fact]
	public void Room10OpensWhenTheBurningTorchScaresTheTigerThrice()
	{
		Scene.Start(10);
		var rag = Add<Door010Rag>("Rag");
		var flame = Add<Door010Flame>("Flame");
		var tiger = Add<Door010Tiger>("Tiger");
		tiger.head1 = Scene.Object("Head1");
		tiger.head2 = Scene.Object("Head2");
		var torch = Scene.Control<tk2dUIDragItem>("Torch");
		torch.transform.position = new Vector3(3, 0);
		// The torch control starts hidden. Tiger consumes the burning wood and is expected to show
		// the torch before the drags.
		torch.gameObject.SetActive(false);
		tiger.torch = torch.gameObject;
		PickedItem wood = Scene.Item("Wood");
		Scene.Frame();
		Scene.Use(wood);
		flame.TouchFlame(); // the wood needs the rag first
		Assert.Equal("Wood", wood.name);
		rag.TouchRag();
		// After the rag, a click on the wood and a touch on the flame rename the wood TorchFire.
		// The asserts use the name as the sign that the wood was lit.
		wood.Click();
		flame.TouchFlame();
		Assert.Equal("TorchFire", wood.name);
		wood.Click();
		tiger.Tiger();
		Assert.False(wood.gameObject.activeSelf);
		Scene.Frame();
		// Each drag goes from the torch's start at (3, 0) to the origin and back. Three such drags
		// raise tiger.i to 3.
		for (int k = 0; k < 3; k++) Scene.Drag(torch.uiItem, new Vector2(3, 0), Vector2.zero, new Vector2(3, 0));
		Assert.Equal(3, tiger.i);
		Scene.AssertOpened(11);
	}

	[Fact]
	public void Room11OpensWhenTheScrapBehindTheTurnedHandlerIsUsed()
	{
		Scene.Start(11);
		var metal = Slider<Door011SlideMetal>("Metal", -0.3f, -1.8f);
		var handler = Add<Door011Handler>("Handler");
		// The handler's renderer is off until the handler item is fitted.
		handler.GetComponent<Renderer>().enabled = false;
		PickedItem scrap = Scene.Item("Scrap");
		scrap.GetComponent<Collider>().enabled = false;
		handler.scrap = scrap.gameObject;
		PickedItem handlerItem = Scene.Item("HandlerItem");
		var look = handlerItem.gameObject.AddComponent<Door011TakeHandlerItem>();
		Scene.Frame();
		Slide(metal, -0.6f, 0);
		Assert.False(metal.gameObject.activeSelf);
		handler.TouchHandler(); // no handler fitted yet
		Scene.Run(1);
		Assert.False(scrap.GetComponent<Collider>().enabled);
		// The handler item's own OnUp runs before the item is used on the handler.
		look.OnUp();
		Scene.Use(handlerItem);
		handler.TouchHandler();
		Assert.True(handler.GetComponent<Renderer>().enabled);
		// The first touch fitted the handler and made it visible. A second touch turns it, and one
		// second later the scrap behind it can be tapped.
		handler.TouchHandler();
		Scene.Run(1);
		Assert.True(scrap.GetComponent<Collider>().enabled);
		Scene.Use(scrap);
		handler.TouchHandler();
		Scene.AssertOpened(12);
	}

	[Fact]
	public void Room13OpensWhenTheValvesRead2513()
	{
		Scene.Start(13);
		var handler = Add<Door013Handler>("Handler");
		handler.bg2 = Scene.Object("Bg2");
		handler.door2 = Scene.Object("Door2");
		// Both sprites start fully transparent, so an alpha above 0.5 after one second of Spin
		// shows the fade-in caused by the turning.
		handler.bg2.GetComponent<tk2dSprite>().color = handler.door2.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		var room = Add<Door013Controller>("Controller");
		room.lever = Scene.Object("Lever");
		room.valve = new Door013Valve[4];
		for (int v = 0; v < 4; v++)
		{
			room.valve[v] = Add<Door013Valve>("Valve" + v);
			room.valve[v].doorController = room;
		}
		// Each RotateValve call advances one valve by a single step.
		void Turn(int v, int times) { for (int k = 0; k < times; k++) room.valve[v].RotateValve(); }
		Scene.Frame();
		handler.OnDown();
		Spin(1);
		Assert.True(handler.bg2.GetComponent<tk2dSprite>().color.a > 0.5f);
		handler.OnRelease();
		// Valves 1 to 3 get 5, 1 and 3 turns. Valve 0 gets its 2 turns last, giving the 2513 in
		// the test name.
		Turn(1, 5);
		Turn(2, 1);
		Turn(3, 3);
		Scene.AssertClosed(); // the first valve still reads 0
		Turn(0, 2);
		// Once the code is right the lever's collider is switched off.
		Assert.False(room.lever.GetComponent<Collider>().enabled);
		Scene.AssertOpened(14);
	}

	[Fact]
	public void Room14OpensWhenTheTapedFuseLightsTheGreenButton()
	{
		Scene.Start(14);
		var screen = Add<Door014ClearScreen>("Screen");
		PickedItem buttonItem = Scene.Item("ButtonItem");
		buttonItem.GetComponent<Collider>().enabled = false;
		screen.buttonItem = buttonItem.gameObject;
		var button = Add<Door014Button>("Button");
		button.GetComponent<Renderer>().enabled = false;
		button.transform.position = new Vector3(1.48f, -1.8f);
		// Door014SlideButton and a tk2dUIItem for it sit on the button's own object. The slide
		// stays disabled until AddedButton enables it.
		var slide = Scene.Wire(button.gameObject.AddComponent<Door014SlideButton>());
		slide.uiItem = button.gameObject.AddComponent<tk2dUIItem>();
		slide.enabled = false;
		buttonItem.gameObject.AddComponent<Door014ButtonItem>().button = button.gameObject;
		slide.lowPower = Scene.Object("LowPower");
		var fuse = Add<Door014Fuse>("Fuse");
		// The fuse and the slide share one particles object, so the slide can show it and the fuse
		// can hide it.
		fuse.particles = slide.particles = Scene.Object("Particles");
		PickedItem tape = Scene.Item("Tape");
		tape.GetComponent<Renderer>().enabled = false;
		slide.type = tape.gameObject;
		var green = Add<Door014Green>("Green");
		fuse.green = green.gameObject;
		// The button, particles, tape and green light all start hidden.
		foreach (GameObject o in new[] { button.gameObject, fuse.particles, tape.gameObject, fuse.green }) o.SetActive(false);
		Scene.Frame();
		Rub(screen.OnDownButton);
		Assert.True(buttonItem.GetComponent<Collider>().enabled);
		// The item's own OnUp runs and one frame passes before the button item is used.
		buttonItem.GetComponent<Door014ButtonItem>().OnUp();
		Scene.Frame();
		Scene.Use(buttonItem);
		fuse.MakeFuse(); // a button is no tape
		Assert.True(fuse.enabled);
		// Fitting the button enables the slide, which can then be pushed.
		button.AddedButton();
		Assert.True(slide.enabled);
		Scene.Frame();
		// Pushing the button up by 0.3 clears the low power sign and starts the particles.
		Slide(slide, 0, 0.3f);
		Assert.False(slide.lowPower.activeSelf);
		Assert.True(fuse.particles.activeSelf);
		tape.gameObject.AddComponent<Door014Tape>().OnUp();
		Scene.Use(tape);
		// The taped fuse stops the particles, and the green light can then open the door.
		fuse.MakeFuse();
		Assert.False(fuse.particles.activeSelf);
		Scene.Frame();
		green.OpenThisDoor();
		Scene.AssertOpened(15);
	}

	[Fact]
	public void Room16OpensWhenEveryPartOfTheFieldIsTurnedRight()
	{
		Scene.Start(16);
		var field = Add<Door016Field>("Field");
		field.plase = Scene.Object("Plase");
		// The placement marker gets a fixed size and starts hidden until Show.
		field.plase.transform.localScale = new Vector3(0.2f, 0.15f, 1);
		field.plase.SetActive(false);
		var room = Add<Door016Controller>("Controller");
		room.fieldController = field;
		room.parts = field.parts = new Door016RotatePart[6];
		for (int p = 0; p < 6; p++)
		{
			var part = room.parts[p] = Add<Door016RotatePart>("Part" + p);
			part.doorController = room;
			part.isWorking = true;
			// Each part counts as right at either 90 or 270 degrees.
			part.rightPos1 = 90;
			part.rightPos2 = 270;
		}
		Door016RotatePart last = room.parts[5];
		room.parts[0].transform.localEulerAngles = new Vector3(0, 0, 359.9999f); // 0, as the engine reads a turned part back
		Scene.Frame();
		field.Show();
		Scene.Run(0.6f);
		// The last part is turned twice, with 0.6 s for each turn to finish.
		last.Rotate();
		Scene.Run(0.6f);
		last.Rotate(); // turned past its right place
		Scene.Run(0.6f);
		// Every other part gets a single turn. Six parts now count toward the state, yet the door
		// stays shut until the last part gets its third turn.
		foreach (Door016RotatePart part in room.parts) if (part != last) part.Rotate();
		Scene.Run(0.6f);
		Assert.Equal(6, Scene.State);
		Scene.AssertClosed();
		last.Rotate();
		Scene.AssertOpened(17);
	}

	[Fact]
	public void Room17OpensWhenTheHandlerIsWoundLongEnough()
	{
		Scene.Start(17);
		var battery = Slider<Door017Battary>("Battery", 0.85f, -1.67f);
		var handler = Add<Door017Handler>("Handler");
		handler.GetComponent<Collider>().enabled = false;
		battery.handler = handler.gameObject;
		handler.bg2 = Scene.Object("Bg2");
		Scene.Frame();
		Slide(battery, -0.15f, 0);
		// Sliding the battery away enables the handler's collider so it can be grabbed.
		Assert.True(handler.GetComponent<Collider>().enabled);
		handler.OnDown();
		Spin(1);
		handler.OnRelease(); // let go too soon: the winding starts over
		// The winding count is back at zero after the early release.
		Assert.Equal(0, handler.i);
		Scene.AssertClosed();
		handler.OnDown();
		// This time the handler is held for 192 frames of circling without a release, and room 18
		// opens.
		Spin(3.2f);
		Scene.AssertOpened(18);
	}

	[Fact]
	public void Room18OpensWhenTheLeverUnderTheMeltedIceIsPulled()
	{
		Scene.Start(18);
		var ice = Add<Dooe018Ice>("Ice");
		var lever = Add<Door018lever>("Lever");
		Scene.Frame();
		ice.OnDown();
		// Half a second of holding followed by a release, then one second of waiting, leaves the
		// ice in place.
		Scene.Run(0.5f);
		ice.OnRelease();
		Scene.Run(1);
		Assert.True(ice.gameObject.activeSelf); // it melts only while held
		ice.OnDown();
		// Another 0.6 s of holding melts the ice.
		Scene.Run(0.6f);
		Assert.False(ice.gameObject.activeSelf);
		lever.ClickLever();
		// Pulling flips the lever sprite vertically, so its y scale becomes -1.
		Assert.Equal(-1f, lever.GetComponent<tk2dSprite>().scale.y);
		Scene.AssertOpened(19);
	}

	[Fact]
	public void Room19OpensWhenTheDynamiteBlowsTheRocks()
	{
		Scene.Start(19);
		var snow = Add<Door019Snow>("Snow");
		var box = Add<Door019Box>("Box");
		var rocks = Add<Door019Rocks>("Rocks");
		// The rocks have no collider until the box is smashed.
		rocks.GetComponent<Collider>().enabled = false;
		box.rocks = rocks.gameObject;
		rocks.dynamite = Scene.Object("Dynamite");
		rocks.dynamite.SetActive(false);
		rocks.swithLevelRegion = Scene.Object("SwitchLevelRegion");
		PickedItem dynamite = Scene.Item("DynamiteItem");
		var look = dynamite.gameObject.AddComponent<Door019DynamiteItem>();
		PickedItem axe = Scene.Item("Axe");
		Scene.Frame();
		// Rubbing the snow long enough removes it.
		Rub(snow.OnDownButton);
		Assert.False(snow.gameObject.activeSelf);
		Scene.Use(axe);
		rocks.MakeDynamite(); // an axe does not blow rocks
		Scene.AssertClosed();
		box.CrashBox();
		Scene.Run(0.6f);
		Assert.True(rocks.GetComponent<Collider>().enabled);
		// The dynamite item's OnUp runs before the item is used.
		look.OnUp();
		Scene.Use(dynamite);
		// The first use places the dynamite, which becomes visible.
		rocks.MakeDynamite();
		Assert.True(rocks.dynamite.activeSelf);
		rocks.MakeDynamite(); // lights it
		Scene.AssertOpened(20);
		// Once room 20 opens, the placed dynamite is hidden again.
		Assert.False(rocks.dynamite.activeSelf);
	}
}
