/*
 * Runs rooms 60 to 66 with shorter wiring. Add makes a component, passes it through Scene.Wire and
 * gives any tk2d UI control its own tk2dUIItem. Obj makes objects at a world position that may
 * start inactive. Each test links components through shared GameObject fields and replays drags,
 * taps and raw mouse moves frame by frame. Partial progress is checked to keep the door closed
 * until the full sequence opens the next room. The last test instead checks the move to room 67
 * through saved preferences and the active room id.
 */
using UnityEngine;
using Xunit;

public class Rooms60To66Tests
{
	/// <summary>
	/// When on is given, the component joins that object instead of a new one named name, so two
	/// behaviours can share one object.
	/// </summary>
	static T Add<T>(string name, GameObject on = null) where T : Component, new()
	{
		T t = Scene.Wire(on ? on.AddComponent<T>() : Scene.Add<T>(name));
		// Only tk2dUIBaseItemControl types get a fresh uiItem, which the drags below act on.
		if (t is tk2dUIBaseItemControl c) c.uiItem = t.gameObject.AddComponent<tk2dUIItem>();
		return t;
	}

	/// <summary>
	/// Sets the world position and the active flag in one call; active: false is used for objects a
	/// puzzle reveals later.
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, bool active = true)
	{
		GameObject o = Scene.Object(name);
		o.transform.position = new Vector3(x, y);
		o.SetActive(active);
		return o;
	}

	static Vector2 V(float x, float y) { return new Vector2(x, y); }

	[Fact]
	public void Room60OpensWhenTheFlameHeatsEachBoltThreeTimes()
	{
		Scene.Start(60);
		var bolts = Add<Door060BoltController>("Bolts");
		var gas = Add<Door060Gas>("Gas");
		gas.transform.position = new Vector3(1, .5f);
		gas.flame = Obj("Flame", active: false);
		gas.bolt1 = bolts.topBolt = Obj("TopBolt", 0, 2);
		gas.bolt2 = bolts.bottomBolt = Obj("BottomBolt", 0, -1);
		gas.boltController = bolts;
		bolts.gas = gas.gameObject;
		Scene.Frame();
		Vector2 p = V(1, .5f), top = V(0, 2), bottom = V(0, -1);
		// Starting at the gas, the flame visits the top bolt three times and the bottom bolt
		// twice: the top bolt is gone, the bottom one stays and the door is still shut.
		Scene.Drag(gas.uiItem, p, top, p, top, p, top, p, bottom, p, bottom);
		Assert.False(gas.bolt1.activeSelf);
		Assert.True(gas.bolt2.activeSelf);
		Scene.AssertClosed();
		// A third visit to the bottom bolt removes it too; the gas is then hidden and room 61
		// opens.
		Scene.Drag(gas.uiItem, bottom, p, bottom);
		Assert.False(gas.gameObject.activeSelf);
		Scene.AssertOpened(61);
	}

	[Fact]
	public void Room61OpensWhenTheScrapBreaksTheChainAndTheStairIsPulledDown()
	{
		Scene.Start(61);
		var stool = Add<Door061Stool>("Stool");
		var scrapItem = Scene.Item("ScrapItem");
		stool.scrapItem = scrapItem.gameObject;
		var chain = Add<Door061Scrap>("ChainLock");
		chain.scrap = Obj("Scrap", active: false);
		chain.chain = Obj("Chain");
		chain.ceilingDoor = Obj("CeilingDoor");
		var stair = Add<Door061Stair>("StairItem");
		stair.transform.position = new Vector3(0, 1);
		stair.stair = Obj("Stair", active: false);
		stair.switchLevelRegion = Obj("SwitchLevel");
		chain.stairItem = stair.gameObject;
		stair.gameObject.SetActive(false);
		var stoolItem = Scene.Item("StoolItem");
		stoolItem.gameObject.AddComponent<Door061StoolItem>();
		Scene.Frame();
		// no scrap in the lock yet: the lock does not turn
		Scene.Drag(chain.uiItem, V(0, 0), V(0, -.06f));
		Assert.Equal(0, chain.transform.eulerAngles.z);
		// The stool item's release handler runs before it is selected and placed.
		stoolItem.GetComponent<Door061StoolItem>().OnUp();
		Scene.Use(stoolItem);
		stool.AddedStool();
		Scene.Use(scrapItem);
		chain.AddedScrap();
		Assert.True(chain.scrap.activeSelf);
		// With the scrap in the lock, the same 0.06 downward drag turns it, and a second later the
		// chain is gone.
		Scene.Drag(chain.uiItem, V(0, 0), V(0, -.06f));
		Scene.Run(1);
		Assert.False(chain.gameObject.activeSelf);
		// Pulling the stair item down from y = 1 to 0.8 lowers the stair and opens room 62.
		Scene.Drag(stair.uiItem, V(0, 1), V(0, .8f));
		Assert.True(stair.stair.activeSelf);
		Scene.AssertOpened(62);
	}

	[Fact]
	public void Room62OpensWhenTheLampIsCutAndTheCableJoinedWithTheLightOff()
	{
		Scene.Start(62);
		var sw = Add<Door062Switcher>("Switcher");
		var lamp = Add<Door062Lamp>("Lamp");
		// The cable behaviour shares the lamp's object and starts disabled.
		var cabel = Add<Door062Cabel>("", lamp.gameObject);
		cabel.enabled = false;
		var sprite = lamp.GetComponent<tk2dSprite>();
		// Sprite ids index this list, so id 5 is provod_1 and id 6 is cabel_1.
		sprite.collection.AddRange(new[] { "lamp", "1", "2", "3", "4", "provod_1", "cabel_1" });
		var box = Add<Door062SlideBox>("Box");
		box.transform.position = new Vector3(-2.4f, 0);
		var knife = Scene.Item("Knife");
		var cable = Scene.Item("Cabel");
		box.knife = sw.knife = knife.gameObject;
		sw.box = box.gameObject;
		sw.lamp = lamp.gameObject;
		sw.cable = lamp.cabel = cable.gameObject;
		sw.light = lamp.light = Obj("Light");
		sw.sparkle = Obj("Sparkle", active: false);
		sw.red = cabel.red = Obj("Red", 2, 0);
		sw.isActive = true;
		lamp.switcher = cabel.switcher = sw;
		cabel.wire1 = lamp.wire1 = Obj("Wire", active: false);
		cabel.dot = Scene.Object("Dot", cabel.wire1);
		// Switched off, the knife needs two clicks on the lamp, with the knife clicked again
		// between them, to reach sprite 5.
		cabel.dot.transform.localPosition = new Vector3(0, -1);  // the wire's tip: it hangs down one unit
		Scene.Frame();
		Scene.Drag(box.uiItem, V(-2.4f, 0), V(-2.8f, 0));
		Scene.Run(1);
		Assert.False(box.gameObject.activeSelf);
		Scene.Use(knife);
		lamp.ClickLamp(); // the light is still on
		Assert.True(lamp.GetComponent<Renderer>().enabled);
		sw.Switch();
		lamp.ClickLamp();
		knife.Click();
		lamp.ClickLamp();
		Assert.Equal(5, sprite.spriteId);
		Scene.Frame();
		Scene.Use(cable);
		cabel.OnDown();
		// Moving to (1, 1.5) keeps sprite 5; only reaching the red point at (2, 0) joins the cable
		// and shows sprite 6.
		Input.mousePosition = Scene.Screen(V(1, 1.5f));
		Scene.Frame();
		Assert.Equal(new Vector3(1, 1.5f), cabel.dot.transform.position);  // the wire's end follows the mouse
		Assert.Equal(5, sprite.spriteId);
		Input.mousePosition = Scene.Screen(V(2, 0));
		Scene.Frame();
		Assert.Equal(6, sprite.spriteId);
		// Switching the light back on with the cable joined opens room 63.
		sw.Switch();
		Scene.AssertOpened(63);
	}

	/// <summary>
	/// One shake: a press with the mouse at the origin, a jump 99 pixels to the right, then 0.6 s.
	/// After the first shake the water is still hidden, so the test shakes twice before using it.
	/// </summary>
	static void Shake(Door063WaterMachine machine)
	{
		Input.mousePosition = Vector3.zero;
		machine.OnDown();
		Input.mousePosition = new Vector3(99, 0);
		Scene.Run(.6f);
	}

	[Fact]
	public void Room63OpensWhenTheManDrinksAndTheMapIsRead()
	{
		Scene.Start(63);
		var machine = Add<Door063WaterMachine>("WaterMachine");
		var water = Scene.Item("Water");
		machine.water = water.gameObject;
		water.gameObject.SetActive(false);
		var glassItem = Scene.Item("Glass", false);
		var glass = Add<Door063Glass>("", glassItem.gameObject);
		var men = Add<Door063Men>("Men");
		var map = Add<Door063Map>("Map");
		// The map starts at zero scale.
		map.transform.localScale = Vector3.zero;
		men.map = map.mapItem = Obj("MapItem", active: false);
		men.dialog = Obj("Dialog");
		Scene.Frame();
		glassItem.Click(); // the empty glass cannot be taken
		Assert.Equal(0, glassItem.currentState);
		Shake(machine);
		Assert.False(water.gameObject.activeSelf);
		Shake(machine);
		Scene.Use(water);
		// With the water selected, pressing the glass fills it; a frame later the glass can be
		// selected and given to the man, which shows the map item.
		glass.PressGlass();
		Scene.Frame();
		Scene.Use(glassItem);
		men.TakeWater();
		Assert.True(map.mapItem.activeSelf);
		// The map is shown, left a second, then hidden, which opens room 64.
		map.ShowMap();
		Scene.Run(1);
		map.HideMap();
		Scene.AssertOpened(64);
	}

	[Fact]
	public void Room64OpensWhenTheToolsFromTheBoxRemoveTheChains()
	{
		Scene.Start(64);
		var glass = Add<Door064Glass>("Glass");
		var axe = Scene.Item("AxeItem");
		glass.axeItem = axe.gameObject;
		var box = Add<Door064Box>("Box");
		var tools = Scene.Item("Tools");
		box.tools = tools.gameObject;
		tools.gameObject.SetActive(false);
		box.boxCover = Obj("Cover", active: false);
		var chains = Add<Door064Chains>("Chains");
		chains.switchLevelRegion = Obj("SwitchLevel");
		// Scene.Use also takes an item name; the bit is what breaks the glass here.
		Scene.Use("Bit");
		glass.CrashGlass();
		Assert.False(glass.gameObject.activeSelf);
		Scene.Use(axe);
		chains.RemoveChaines(); // the axe does not remove them
		Assert.True(chains.enabled);
		// Opening the box shows the tools; a frame later they are selected and free the chains.
		box.OpenBox();
		Scene.Frame();
		Scene.Use(tools);
		chains.RemoveChaines();
		Scene.AssertOpened(65);
	}

	[Fact]
	public void Room65OpensWhenTheMopFreesTheChainAndPullsTheStair()
	{
		Scene.Start(65);
		var holder = Add<Door065MopCollider>("MopCollider");
		var mop = Add<Door065Mop>("Mop");
		var point = Scene.Object("MopPoint", mop.gameObject);
		// The mop point sits one unit above the mop, and the chain and the stair both read it.
		point.transform.localPosition = new Vector3(0, 1);
		var chain = Add<Door065Chain>("Chain");
		chain.transform.position = new Vector3(1, 2);
		var stair = Add<Door065Stair>("Stair1");
		stair.transform.position = new Vector3(-1, 1);
		holder.mop = chain.mop = stair.mop = mop.gameObject;
		chain.mopPoint = stair.mopPoint = point;
		chain.stair = stair.stair = Obj("Stair");
		chain.stair1 = stair.gameObject;
		stair.switchLevelRegion = Obj("SwitchLevel");
		mop.gameObject.SetActive(false);
		stair.gameObject.SetActive(false);
		Scene.Use("Rag");
		holder.ShowMop(); // not the mop
		Assert.False(mop.gameObject.activeSelf);
		Scene.Use("MopItem");
		holder.ShowMop();
		Scene.Frame();
		// With the point one unit up, the mop at (1, 1) puts the point on the chain at (1, 2), and
		// the mop at (-1, 0) puts it on the stair at (-1, 1).
		Scene.Drag(mop.uiItem, V(0, 0), V(1, 1), V(-1, 0));
		Assert.False(chain.stair1.activeSelf);
		Assert.True(chain.stair.activeSelf);
		Scene.AssertOpened(66);
	}

	[Fact]
	public void Room66LeavesByHelicopterOnceTheFuelIsInAndTheCapClosed()
	{
		Scene.Start(66);
		var slide = Add<Door066SlideFuel>("Fuel");
		// The fuel behaviour shares the slide's object and starts disabled.
		var fuel = Add<Door066Fuel>("", slide.gameObject);
		fuel.enabled = false;
		slide.transform.position = new Vector3(2.6f, 0);
		var handler = Add<Door066Handler>("Handler");
		var door = Add<Door066Door>("TankDoor");
		door.GetComponent<Collider>().enabled = false;
		fuel.handler = handler.gameObject;
		handler.door = door.gameObject;
		fuel.petrolCap = door.petrolCap = Obj("PetrolCap", active: false);
		door.fuel = slide.gameObject;
		door.helicopter = Obj("Helicopter");
		door.airCrew = Add<Door066Helicopter>("AirScrew");
		Scene.Frame();
		fuel.ClickFuel(); // the fuel is not at the tank yet
		Assert.False(fuel.petrolCap.activeSelf);
		// Sliding from x = 2.6 to 1.9 brings the fuel to the tank; the next click shows the petrol
		// cap.
		Scene.Drag(slide.uiItem, V(2.6f, 0), V(1.9f, 0));
		Scene.Run(1);
		fuel.ClickFuel();
		Assert.True(fuel.petrolCap.activeSelf);
		handler.OnDown();
		// 130 frames move the mouse between x = 0 and x = 200 to pump the handler, after which the
		// tank door is clickable.
		for (int k = 0; k < 130; k++)
		{
			Input.mousePosition = new Vector3(k % 2 * 200, 0);
			Scene.Frame();
		}
		Assert.True(door.GetComponent<Collider>().enabled);
		door.ClosedDoor();
		// Three seconds after the cap is closed, room 67 is saved as last opened with state 1 and
		// made active, and this room's object is inactive.
		Scene.Run(3);
		Assert.Equal(67, PlayerPrefs.GetInt("LastOpenedRoomID"));
		Assert.Equal(1, PlayerPrefs.GetInt("Room067State"));
		Assert.Equal(67, Scene.Manager.GetActiveRoomId());
		Assert.False(Scene.Room.gameObject.activeSelf);
	}
}
