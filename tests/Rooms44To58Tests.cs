/*
 * Runs rooms 44 to 58 end to end. Each test starts its room, puts the door's components on scene
 * objects and links them through public fields before the first frame. It then replays a session:
 * select an item with Scene.Use, call a handler directly or drag a UI item, and advance time with
 * Scene.Run so animations can finish. Wrong items or an early order are checked to leave the door
 * closed before the right sequence opens the next room. Items that a puzzle must reveal are made
 * with their colliders off, so a collider that is enabled later shows the step worked.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class Rooms44To58Tests
{
	/// <summary>
	/// Makes an item the player cannot click yet; the tests expect a later puzzle step to turn its
	/// collider back on.
	/// </summary>
	static PickedItem Untouchable(string name)
	{
		PickedItem item = Scene.Item(name);
		item.GetComponent<Collider>().enabled = false;
		return item;
	}

	static void At(Component c, float x, float y) { c.transform.localPosition = new Vector3(x, y, 0); }

	/// <summary>
	/// The inventory's current selection, read to check that a failed use leaves the chosen item in
	/// hand.
	/// </summary>
	static PickedItem Active { get { return Scene.Manager.GetInventoryController().GetActiveItem(); } }

	[Fact]
	public void Room44OpensWhenTheAxeFellsTheTreeAndBreaksTheStone()
	{
		RoomController room = Scene.Start(44);
		Door044Tree tree = Scene.Add<Door044Tree>("Tree");
		tree.controller = room;
		// The tree sits at x = -1.1 so that the slide drag below starts on it.
		At(tree, -1.1f, 0);
		Door044SlideTree slide = tree.gameObject.AddComponent<Door044SlideTree>();
		slide.uiItem = tree.gameObject.AddComponent<tk2dUIItem>();
		slide.controller = room;
		// Sliding stays off until the axe has felled the tree; the test asserts it is enabled
		// after the third hit.
		slide.enabled = false;
		Door044Stone stone = Scene.Add<Door044Stone>("Stone");
		stone.controller = room;
		stone.tree = tree.gameObject;
		stone.car = Scene.Object("Car");
		stone.switchLevelRegion = Scene.Object("SwitchLevelRegion");
		slide.stoneController = stone;
		PickedItem stick = Scene.Item("Stick"), axe = Scene.Item("Axe");
		Scene.Frame();
		// The stick on the stone leaves the stone in place; only the axe, once the tree has been
		// slid away, breaks it.
		Scene.Use(stick);
		stone.HitStone();
		Scene.Run(1);
		Assert.True(stone.gameObject.activeSelf);
		Scene.Use(axe);
		// Three axe hits, each followed by 0.6 s, fell the tree, enable the slide and set state 4.
		for (int i = 0; i < 3; i++)
		{
			tree.HitTree();
			Scene.Run(0.6f);
		}
		Assert.True(slide.enabled);
		Assert.Equal(4, Scene.State);
		// Dragging the felled tree from x = -1.1 to -2 pushes it aside, and it is inactive a
		// second later.
		Scene.Drag(slide.uiItem, new Vector2(-1.1f, 0), new Vector2(-2f, 0));
		Scene.Run(1);
		Assert.False(tree.gameObject.activeSelf);
		axe.Click();
		stone.HitStone();
		Scene.AssertOpened(45);
	}

	[Fact]
	public void Room45OpensWhenTheStoneStrikesTheChainTwice()
	{
		RoomController room = Scene.Start(45);
		tk2dUIDragItem drag = Scene.Control<tk2dUIDragItem>("Stone");
		Door045Stone stone = drag.gameObject.AddComponent<Door045Stone>();
		// The stone's down and release handlers are hooked to the drag item's events by hand.
		drag.uiItem.OnDown += stone.OnDown;
		drag.uiItem.OnRelease += stone.OnRelease;
		stone.controller = room;
		stone.chain = Scene.Object("Chain");
		// The chain hangs at y = 1 and the stone rests at y = -2; each drag lifts the stone to y =
		// 0.5 and lets go there.
		At(stone.chain.transform, 0, 1);
		At(stone, 0, -2);
		Scene.Frame();
		Vector2 down = new Vector2(0, -2), up = new Vector2(0, 0.5f);
		// one blow, then let go: the stone falls back and the chain holds
		Scene.Drag(drag.uiItem, down, up, up);
		Scene.AssertClosed();
		Assert.Equal(-2f, stone.transform.localPosition.y, 3);
		// A second identical blow breaks the chain and opens room 46.
		Scene.Drag(drag.uiItem, down, up, up);
		Scene.AssertOpened(46);
		Assert.False(stone.chain.activeSelf);
	}

	[Fact]
	public void Room46OpensWhenTheClothFromBehindTheBoxesCoversTheDog()
	{
		RoomController room = Scene.Start(46);
		Door046SlideBoxes boxes = Scene.Control<Door046SlideBoxes>("Boxes");
		boxes.controller = room;
		// The boxes start at x = -1.4; dragging them to -3.2 uncovers the cloth, and a second
		// later its collider is on.
		At(boxes, -1.4f, 0);
		PickedItem cloth = Untouchable("ClothItem");
		boxes.cloth = cloth.gameObject;
		Door046Dog dog = Scene.Add<Door046Dog>("Dog");
		dog.controller = room;
		dog.clothDog = Scene.Hidden("ClothDog");
		dog.switchLevelRegion = Scene.Object("SwitchLevelRegion");
		Scene.Frame();
		// Before the cloth has been found, hiding the dog does nothing and the dog stays active.
		dog.HideDog();
		Assert.True(dog.gameObject.activeSelf);
		Scene.Drag(boxes.uiItem, new Vector2(-1.4f, 0), new Vector2(-3.2f, 0));
		Scene.Run(1);
		Assert.True(cloth.GetComponent<Collider>().enabled);
		Scene.Use(cloth);
		dog.HideDog();
		Assert.True(dog.clothDog.activeSelf);
		Scene.AssertOpened(47);
	}

	[Fact]
	public void Room47OpensWhenTheHammerFromTheTailgateBreaksTheHole()
	{
		RoomController room = Scene.Start(47);
		Door047SlideStone slide = Scene.Control<Door047SlideStone>("StoneItem");
		slide.controller = room;
		At(slide, 2, 0);
		// The sliding stone also carries a PickedItem, disabled at first, which the test selects
		// once the slide has moved it.
		PickedItem stone = slide.gameObject.AddComponent<PickedItem>();
		stone.controller = room;
		stone.enabled = false;
		PickedItem hummer = Untouchable("HummerItem");
		Door047Hummer hummerSprite = hummer.gameObject.AddComponent<Door047Hummer>();
		Door047Tailgate tailgate = Scene.Add<Door047Tailgate>("Tailgate");
		tailgate.controller = room;
		tailgate.hummerItem = hummer.gameObject;
		Door047Hole hole = Scene.Add<Door047Hole>("Hole");
		hole.controller = room;
		hole.switchLevelRegion = Scene.Object("SwitchLevelRegion");
		Scene.Frame();
		Scene.Drag(slide.uiItem, new Vector2(2, 0), new Vector2(1.2f, 0));
		Scene.Run(1);
		// The stone cannot break the hole; it is expected to stay the active item.
		Scene.Use(stone);
		hole.HitHole();
		Scene.Run(1);
		Assert.Same(stone, Active);
		// Hitting the tailgate reveals the hammer, whose collider is on a second later.
		tailgate.HitTailgate();
		Scene.Run(1);
		Assert.True(hummer.GetComponent<Collider>().enabled);
		Scene.Use(hummer);
		// The hammer's release handler is called by hand after it is selected and before the hole
		// is hit.
		hummerSprite.OnUp();
		hole.HitHole();
		Scene.AssertOpened(48);
	}

	[Fact]
	public void Room55OpensWhenTheDogsGetThePlateAndTheOpenedJar()
	{
		RoomController room = Scene.Start(55);
		Door055Dogs dogs = Scene.Add<Door055Dogs>("Dogs");
		dogs.controller = room;
		dogs.plate = Scene.Hidden("Plate");
		dogs.switchLevelRegion = Scene.Object("SwitchLevelRegion");
		PickedItem knife = Untouchable("Knife"), jar = Untouchable("Jar");
		// The jar's PickedItem starts disabled; giving the plate to the dogs is expected to turn
		// its collider on.
		jar.enabled = false;
		Door055Jar lid = jar.gameObject.AddComponent<Door055Jar>();
		lid.controller = room;
		dogs.knife = knife.gameObject;
		dogs.jar = jar.gameObject;
		PickedItem plate = Scene.Item("PlateItem");
		Door055PlateItem plateSprite = plate.gameObject.AddComponent<Door055PlateItem>();
		Scene.Frame();
		Scene.Use(plate);
		plateSprite.OnUp();
		// The plate comes first: it shows the plate on the floor and makes the jar clickable.
		dogs.AddedPlate();
		Assert.True(dogs.plate.activeSelf);
		Assert.True(jar.GetComponent<Collider>().enabled);
		Scene.Use(knife);
		// The knife alone does not satisfy the dogs and stays selected.
		dogs.AddedPlate();
		Assert.Same(knife, Active);
		// a tap on the jar: down, a frame, then the click
		lid.OnDown();
		Scene.Frame();
		lid.OpenJar();
		// Opening the jar uses up the knife.
		Assert.False(knife.gameObject.activeSelf);
		jar.Click();
		// Only the opened jar, given after the plate, opens room 56.
		dogs.AddedPlate();
		Scene.AssertOpened(56);
	}

	[Fact]
	public void Room56OpensWhenTheCorkIsPutBackAfterFuellingAndTheCoverShut()
	{
		RoomController room = Scene.Start(56);
		Door056Cover cover = Scene.Add<Door056Cover>("Cover");
		cover.controller = room;
		cover.cork = Scene.Hidden("Cork");
		// The cork's place at (1.55, 0.7) is where the nozzle is dragged below.
		At(cover.cork.transform, 1.55f, 0.7f);
		cover.light = Scene.Object("Light");
		cover.switchLevelRegion = Scene.Object("SwitchLevelRegion");
		PickedItem corkItem = Scene.Item("CorkItem", false);
		Door056Cork cork = corkItem.gameObject.AddComponent<Door056Cork>();
		cork.controller = room;
		Door056Nozzle nozzle = Scene.Control<Door056Nozzle>("Nozzle");
		At(nozzle, -1, -1.5f);
		nozzle.controller = room;
		nozzle.cork = cover.cork;
		nozzle.light = cover.light;
		nozzle.cover = cover.gameObject;
		nozzle.corkItem = corkItem.gameObject;
		cork.nozzle = nozzle.gameObject;
		Scene.Frame();
		cover.Cover();
		// Taking the cork is expected to put its item in state 2 a second later.
		cork.TakeCork();
		Scene.Run(1);
		Assert.Equal(2, corkItem.currentState);
		// The nozzle goes from its rest at (-1, -1.5) to the cork's place; 3.5 s later the light's
		// red channel is 0.
		Scene.Drag(nozzle.uiItem, new Vector2(-1, -1.5f), new Vector2(1.5f, 0.7f));
		Scene.Run(3.5f);
		Assert.Equal(0f, cover.light.GetComponent<tk2dSprite>().color.r);
		// shutting the cover before the cork is back does nothing
		cover.Cover();
		Assert.Equal(0, Scene.Manager.GetDoorState());
		corkItem.Click();
		// After the cork is clicked, the first close puts it back in place and the second opens
		// room 57.
		cover.Cover();
		Assert.True(cover.cork.activeSelf);
		cover.Cover();
		Scene.AssertOpened(57);
	}

	[Fact]
	public void Room57OpensWhenTheWheelIsChangedOnTheJackAndTheCarLowered()
	{
		RoomController room = Scene.Start(57);
		Door057Jack jack = Scene.Add<Door057Jack>("Jack");
		jack.controller = room;
		jack.GetComponent<Renderer>().enabled = false;
		jack.carWrapper = Scene.Object("CarWrapper");
		jack.switchLevelRegion = Scene.Object("SwitchLevelRegion");
		PickedItem jackItem = Scene.Item("JackItem"), key = Untouchable("KeyItem"), wheelItem = Untouchable("WheelItem");
		jack.keyItem = key.gameObject;
		Door057Wheel wheel = Scene.Add<Door057Wheel>("Wheel");
		wheel.controller = room;
		wheel.jack = jack.gameObject;
		wheel.wheelItem = wheelItem.gameObject;
		wheel.cover = Scene.Hidden("Cover");
		wheel.GetComponent<tk2dSprite>().collection = new List<string> { "car", "cover", "jack", "wheel" };
		Scene.Frame();
		Scene.Use(jackItem);
		// Two jack presses with the jack item selected raise the car; half a second later the key
		// can be clicked.
		jack.PressJack();
		jack.PressJack();
		Scene.Run(0.5f);
		Assert.True(key.GetComponent<Collider>().enabled);
		Scene.Use(key);
		// The key on the wheel takes it off and shows the cover.
		wheel.PressWhell();
		Assert.True(wheel.cover.activeSelf);
		// the key on the hub with no wheel on it does nothing
		key.Click();
		wheel.PressWhell();
		Assert.Same(key, Active);
		// Fitting the wheel item hides the cover; only then does the key tighten it, and the key
		// is used up.
		Scene.Use(wheelItem);
		wheel.PressWhell();
		Assert.False(wheel.cover.activeSelf);
		key.Click();
		wheel.PressWhell();
		Assert.False(key.gameObject.activeSelf);
		// A last press lowers the jack and opens room 58.
		jack.PressJack();
		Scene.AssertOpened(58);
	}

	[Fact]
	public void Room58OpensWhenTheScrapForcesTheCarDoor()
	{
		RoomController room = Scene.Start(58);
		Door058Glass glass = Scene.Add<Door058Glass>("Glass");
		glass.controller = room;
		Door058OpenCarDoor carDoor = Scene.Add<Door058OpenCarDoor>("CarDoor");
		carDoor.controller = room;
		carDoor.bottomCarDoor = Scene.Hidden("BottomCarDoor");
		carDoor.switchLevelRegion = Scene.Object("SwitchLevelRegion");
		PickedItem bug = Scene.Item("Bug"), scrap = Scene.Item("Scrap");
		Scene.Frame();
		Scene.Use(bug);
		// With the bug selected the car door stays shut; the bug is used up on the glass instead.
		carDoor.OpenCarDoor();
		Assert.True(carDoor.gameObject.activeSelf);
		glass.CrashGlass();
		Assert.False(bug.gameObject.activeSelf);
		Scene.Use(scrap);
		carDoor.OpenCarDoor();
		Assert.True(carDoor.bottomCarDoor.activeSelf);
		Scene.AssertOpened(59);
	}
}
